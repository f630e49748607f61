// Stands in for Caliburn.Micro: base of the conductors, a screen that activates and deactivates child items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Caliburn.Micro
{
    public abstract class ConductorBase<T> : Screen, IConductor, IParent<T> where T : class
    {
        public abstract IEnumerable<T> GetChildren();

        public abstract void ActivateItem(T item);

        public abstract void DeactivateItem(T item, bool close);

        IEnumerable IParent.GetChildren() => GetChildren();

        void IConductor.ActivateItem(object item) => ActivateItem((T)item);

        void IConductor.DeactivateItem(object item, bool close) => DeactivateItem((T)item, close);

        protected virtual T EnsureItem(T newItem)
        {
            if (newItem is IChild child && child.Parent != this)
                child.Parent = this;
            return newItem;
        }

        /// <summary>
        /// This is empty here; Caliburn.Micro raises its ActivationProcessed event from this
        /// method.
        /// </summary>
        protected virtual void OnActivationProcessed(T item, bool success)
        {
        }

        protected static void TryActivate(object item) => (item as IActivate)?.Activate();

        protected static void TryDeactivate(object item, bool close) => (item as IDeactivate)?.Deactivate(close);

        protected static void CanCloseItem(object item, Action<bool> callback)
        {
            if (item is IGuardClose guard)
                guard.CanClose(callback);
            else
                callback(true);
        }

        /// <summary>
        /// The callback runs right after the loop, so a guard that answers later is not counted;
        /// Caliburn.Micro's DefaultCloseStrategy waits for each answer.
        /// </summary>
        protected static void CanCloseAll(IEnumerable<T> items, Action<bool> callback)
        {
            var all = true;
            foreach (var item in items.ToList())
                CanCloseItem(item, result => all &= result);
            callback(all);
        }
    }
}
