// Stands in for System.Windows.Interactivity.TriggerBase and TriggerBase<T>: runs its actions when the trigger fires.
namespace System.Windows.Interactivity
{
    public abstract class TriggerBase : DependencyObject, IAttachedObject
    {
        private readonly TriggerActionCollection actions = new TriggerActionCollection();

        public DependencyObject AssociatedObject { get; private set; }

        public TriggerActionCollection Actions => this.actions;

        /// <summary>
        /// Unlike the library, this stub neither rejects a second host object nor checks the host's
        /// type. It just replaces AssociatedObject.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            this.AssociatedObject = dependencyObject;
            this.actions.Attach(dependencyObject);
            this.OnAttached();
        }

        public void Detach()
        {
            this.OnDetaching();
            this.actions.Detach();
            this.AssociatedObject = null;
        }

        /// <summary>
        /// This stub raises no PreviewInvoke event before running the actions, so nothing can
        /// cancel them as the library allows.
        /// </summary>
        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in this.actions)
            {
                action.CallInvoke(parameter);
            }
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class TriggerBase<T> : TriggerBase where T : DependencyObject
    {
        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}
