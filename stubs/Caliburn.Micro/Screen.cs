// Stands in for Caliburn.Micro: a view model with a lifecycle (initialize, activate, deactivate, close).
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Caliburn.Micro
{
    public class Screen : ViewAware, IScreen, IChild
    {
        private string displayName;
        private bool isActive;
        private object parent;

        public Screen()
        {
            displayName = GetType().FullName;
        }

        public event EventHandler<ActivationEventArgs> Activated;

        public event EventHandler<DeactivationEventArgs> AttemptingDeactivation;

        public event EventHandler<DeactivationEventArgs> Deactivated;

        public virtual object Parent
        {
            get => parent;
            set { parent = value; NotifyOfPropertyChange("Parent"); }
        }

        public virtual string DisplayName
        {
            get => displayName;
            set { displayName = value; NotifyOfPropertyChange("DisplayName"); }
        }

        private string displayImageKey;

        /// <summary>The key of the image shown beside the display name.</summary>
        public virtual string DisplayImageKey
        {
            get => displayImageKey;
            set { displayImageKey = value; NotifyOfPropertyChange("DisplayImageKey"); }
        }

        public bool IsActive
        {
            get => isActive;
            private set { isActive = value; NotifyOfPropertyChange("IsActive"); }
        }

        public bool IsInitialized { get; private set; }

        void IActivate.Activate()
        {
            if (IsActive)
                return;
            var initialized = false;
            if (!IsInitialized)
            {
                IsInitialized = initialized = true;
                OnInitialize();
            }
            IsActive = true;
            OnActivate();
            Activated?.Invoke(this, new ActivationEventArgs { WasInitialized = initialized });
        }

        void IDeactivate.Deactivate(bool close)
        {
            if (!IsActive && !(close && IsInitialized))
                return;
            AttemptingDeactivation?.Invoke(this, new DeactivationEventArgs { WasClosed = close });
            IsActive = false;
            OnDeactivate(close);
            // Closing leaves the cached views in place, whereas Caliburn.Micro clears them when a
            // screen closes.
            Deactivated?.Invoke(this, new DeactivationEventArgs { WasClosed = close });
        }

        public virtual void CanClose(Action<bool> callback)
        {
            callback(true);
        }

        public virtual void TryClose()
        {
            TryClose(null);
        }

        public virtual void TryClose(bool? dialogResult = null)
        {
            if (Parent is IConductor conductor)
            {
                conductor.CloseItem(this);
                return;
            }
            var view = GetView();
            // Without a Window view the screen deactivates itself as closed; Caliburn.Micro
            // instead tries a Close method or IsOpen property on the view and otherwise only logs.
            if (view == null || !TryCloseWindow(view, dialogResult))
                ((IDeactivate)this).Deactivate(true);
        }

        // Kept apart so that a screen without a view never loads the WPF assemblies.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TryCloseWindow(object view, bool? dialogResult)
        {
            if (!(view is Window window))
                return false;
            if (dialogResult != null)
                window.DialogResult = dialogResult;
            window.Close();
            return true;
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnActivate()
        {
        }

        protected virtual void OnDeactivate(bool close)
        {
        }
    }
}
