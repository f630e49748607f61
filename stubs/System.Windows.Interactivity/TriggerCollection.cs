// Stands in for System.Windows.Interactivity.TriggerCollection: the triggers attached to one object.
namespace System.Windows.Interactivity
{
    public sealed class TriggerCollection : AttachableCollection<TriggerBase>
    {
    }
}
