// Stands in for System.Windows.Interactivity.BehaviorCollection: the behaviours attached to one object.
namespace System.Windows.Interactivity
{
    public sealed class BehaviorCollection : AttachableCollection<Behavior>
    {
    }
}
