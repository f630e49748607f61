/*
 * Declares an empty internal class in the Behaviors namespace; it has no members.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Windows.UserControls.Behaviors
{
	
	internal class NamespaceDoc
	{
	}
}
