/*
 * Declares an internal class with no members beyond an empty constructor.
 */
namespace Alrinor.Sprout.Web
{
    internal class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}
