/*
 * An empty internal class in the Columns namespace; it declares no members.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    internal class NamespaceDoc
    {
    }
}
