// Stands in for System.Windows.Interactivity.TriggerActionCollection: the actions a trigger runs.
namespace System.Windows.Interactivity
{
    public sealed class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
    }
}
