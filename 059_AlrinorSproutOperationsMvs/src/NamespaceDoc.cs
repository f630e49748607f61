/*
 * Holds an empty internal class inside the MVS operations namespace.
 */
namespace Alrinor.Sprout.Operations.Mvs
{
	internal class NamespaceDoc
	{
	}
}
