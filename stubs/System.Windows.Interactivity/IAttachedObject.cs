// Stands in for System.Windows.Interactivity.IAttachedObject: an object that is attached to one dependency object at a time.
namespace System.Windows.Interactivity
{
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }

        void Attach(DependencyObject dependencyObject);

        void Detach();
    }
}
