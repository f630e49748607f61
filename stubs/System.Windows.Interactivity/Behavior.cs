// Stands in for System.Windows.Interactivity.Behavior: attachable behaviour with OnAttached/OnDetaching hooks.
namespace System.Windows.Interactivity
{
    /// <summary>
    /// This stub derives from DependencyObject, whereas the library's Behavior derives from
    /// Animatable, so it cannot be frozen or cloned as a freezable.
    /// </summary>
    public abstract class Behavior : DependencyObject, IAttachedObject
    {
        private readonly Type associatedType;

        internal Behavior(Type associatedType)
        {
            this.associatedType = associatedType;
        }

        protected Type AssociatedType => this.associatedType;

        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == this.AssociatedObject)
            {
                return;
            }

            if (this.AssociatedObject != null)
            {
                throw new InvalidOperationException("The behavior is already attached to another object.");
            }

            if (dependencyObject != null && !this.associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException($"The behavior needs an object of type {this.associatedType.Name}.");
            }

            this.AssociatedObject = dependencyObject;
            if (dependencyObject != null)
            {
                this.OnAttached();
            }
        }

        public void Detach()
        {
            if (this.AssociatedObject == null)
            {
                return;
            }

            this.OnDetaching();
            this.AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
