/*
 * Declares an empty internal class in the behaviors namespace, with no members.
 */
namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    internal class NamespaceDoc
    {
    }
}
