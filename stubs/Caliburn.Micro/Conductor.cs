// Stands in for Caliburn.Micro: conductor of a single item; activating another item closes the current one.
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public partial class Conductor<T> : ConductorBaseWithActiveItem<T> where T : class
    {
        public override IEnumerable<T> GetChildren()
        {
            return ActiveItem == null ? new T[0] : new[] { ActiveItem };
        }

        public override void ActivateItem(T item)
        {
            if (item != null && item.Equals(ActiveItem))
            {
                if (IsActive)
                    TryActivate(item);
                OnActivationProcessed(item, true);
                return;
            }
            CanCloseItem(ActiveItem, canClose =>
            {
                if (canClose)
                    ChangeActiveItem(item, true);
                else
                    OnActivationProcessed(item, false);
            });
        }

        public override void DeactivateItem(T item, bool close)
        {
            if (item == null || !item.Equals(ActiveItem))
                return;
            // With close false the item stays ActiveItem and is only deactivated; Caliburn.Micro
            // asks the guard even then and, if allowed, sets ActiveItem to null.
            if (!close)
                TryDeactivate(item, false);
            else
                CanCloseItem(item, canClose => { if (canClose) ChangeActiveItem(default(T), true); });
        }

        public override void CanClose(System.Action<bool> callback) => CanCloseItem(ActiveItem, callback);

        protected override void OnActivate() => TryActivate(ActiveItem);

        protected override void OnDeactivate(bool close) => TryDeactivate(ActiveItem, close);
    }
}
