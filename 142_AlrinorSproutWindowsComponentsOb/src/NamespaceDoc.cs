/*
 * Declares an empty class with no members in the object inspector namespace.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    class NamespaceDoc
    {
    }
}
