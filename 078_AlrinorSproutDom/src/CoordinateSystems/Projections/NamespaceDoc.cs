/*
 * Declares an empty internal class in the projections namespace, with no members.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	internal class NamespaceDoc
	{
	}
}
