/*
 * An empty class with no members or behaviour of its own.
 */
using System.Runtime.CompilerServices;

namespace vc.cppcli.modopts
{
	internal class ThisPointer
	{
	}
}
