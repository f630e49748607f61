// Stands in for Caliburn.Micro: a view model that remembers the views attached to it.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Caliburn.Micro
{
    public class ViewAware : PropertyChangedBase, IViewAware
    {
        private static readonly object DefaultContext = new object();

        // Named as 125's ScreenExtensions.CloseScreen reads the attached views by reflection.
        private readonly Dictionary<object, object> UNREADABLE_FIELD_NAME = new Dictionary<object, object>();

        public event EventHandler<ViewAttachedEventArgs> ViewAttached;

        public virtual void AttachView(object view, object context = null)
        {
            UNREADABLE_FIELD_NAME[context ?? DefaultContext] = view;
            OnViewAttached(view, context);
            if (view != null)
                CallOnLoaded(view);
            ViewAttached?.Invoke(this, new ViewAttachedEventArgs { View = view, Context = context });
        }

        public virtual object GetView(object context = null)
        {
            UNREADABLE_FIELD_NAME.TryGetValue(context ?? DefaultContext, out var view);
            return view;
        }

        // Kept apart so that attaching a non-WPF view never loads the WPF assemblies.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CallOnLoaded(object view)
        {
            if (!(view is FrameworkElement element))
                return;
            if (element.IsLoaded)
                OnViewLoaded(view);
            else
                element.Loaded += (s, e) => OnViewLoaded(view);
        }

        protected virtual void OnViewAttached(object view, object context)
        {
        }

        protected virtual void OnViewLoaded(object view)
        {
        }
    }
}
