/*
 * Binds CopyPasteOperationBehavior to RadTreeView without adding or overriding any member.
 */
using Telerik.Windows.Controls;


namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class CopyPasteTreeOperationBehavior : CopyPasteOperationBehavior<RadTreeView>
    {
    }
}
