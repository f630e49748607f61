// Stands in for Caliburn.Micro: the screen lifecycle contracts (display name, activation, closing, views, parents).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public interface IHaveDisplayName
    {
        string DisplayName { get; set; }
    }

    public interface IActivate
    {
        bool IsActive { get; }

        void Activate();

        event EventHandler<ActivationEventArgs> Activated;
    }

    public interface IDeactivate
    {
        event EventHandler<DeactivationEventArgs> AttemptingDeactivation;

        void Deactivate(bool close);

        event EventHandler<DeactivationEventArgs> Deactivated;
    }

    public interface IClose
    {
        void TryClose(bool? dialogResult = null);
    }

    public interface IGuardClose : IClose
    {
        void CanClose(Action<bool> callback);
    }

    public interface IChild
    {
        object Parent { get; set; }
    }

    public interface IParent
    {
        IEnumerable GetChildren();
    }

    public interface IParent<out T> : IParent
    {
        new IEnumerable<T> GetChildren();
    }

    public interface IViewAware
    {
        void AttachView(object view, object context = null);

        object GetView(object context = null);

        event EventHandler<ViewAttachedEventArgs> ViewAttached;
    }

    public interface IScreen : IHaveDisplayName, IActivate, IDeactivate, IGuardClose, IClose, INotifyPropertyChangedEx
    {
    }

    public interface IHaveActiveItem
    {
        object ActiveItem { get; set; }
    }

    /// <summary>
    /// Unlike Caliburn.Micro's IConductor, this one declares no ActivationProcessed event.
    /// </summary>
    public interface IConductor : IParent, INotifyPropertyChangedEx
    {
        void ActivateItem(object item);

        void DeactivateItem(object item, bool close);
    }

    public interface IConductActiveItem : IConductor, IHaveActiveItem
    {
    }

    public class ActivationEventArgs : EventArgs
    {
        public bool WasInitialized { get; set; }
    }

    public class DeactivationEventArgs : EventArgs
    {
        public bool WasClosed { get; set; }
    }

    public class ViewAttachedEventArgs : EventArgs
    {
        public object View { get; set; }

        public object Context { get; set; }
    }
}
