/*
 * Declares an empty internal class, giving this namespace a member-less type.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator
{
    internal class NamespaceDoc
    {
    }
}
