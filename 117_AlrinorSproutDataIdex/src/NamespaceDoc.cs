/*
 * Declares an empty class in the Alrinor.Sprout.Data.Idex namespace with no members.
 */
namespace Alrinor.Sprout.Data.Idex
{
	internal class NamespaceDoc
	{
	}
}
