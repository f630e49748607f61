// Stands in for Caliburn.Micro: a conductor with one active item.
namespace Caliburn.Micro
{
    public abstract class ConductorBaseWithActiveItem<T> : ConductorBase<T>, IConductActiveItem where T : class
    {
        private T activeItem;

        public T ActiveItem
        {
            get => activeItem;
            set => ActivateItem(value);
        }

        object IHaveActiveItem.ActiveItem
        {
            get => ActiveItem;
            set => ActiveItem = (T)value;
        }

        protected virtual void ChangeActiveItem(T newItem, bool closePrevious)
        {
            TryDeactivate(activeItem, closePrevious);
            newItem = EnsureItem(newItem);
            if (IsActive)
                TryActivate(newItem);
            activeItem = newItem;
            NotifyOfPropertyChange("ActiveItem");
            OnActivationProcessed(activeItem, true);
        }
    }
}
