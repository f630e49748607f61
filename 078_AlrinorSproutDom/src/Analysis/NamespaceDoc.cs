/*
 * Declares an empty internal class, with no members or behaviour, in this namespace.
 */
namespace Alrinor.Sprout.Dom.Analysis
{
    internal class NamespaceDoc { }
}
