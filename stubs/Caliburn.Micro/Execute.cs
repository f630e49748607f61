// Stands in for Caliburn.Micro: runs actions on the UI dispatcher, or inline when there is none.
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    public static class Execute
    {
        private static Dispatcher dispatcher;
        private static bool? inDesignMode;

        public static bool InDesignMode
        {
            get
            {
                if (inDesignMode == null)
                {
                    try
                    {
                        inDesignMode = ReadDesignMode();
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        // No WPF on this runtime (Mono): there is no designer either.
                        inDesignMode = false;
                    }
                }
                return inDesignMode.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ReadDesignMode() => DesignerProperties.GetIsInDesignMode(new DependencyObject());

        public static bool HasShutdownStarted => dispatcher != null && ShutdownStarted();

        public static Window ActiveWindow
        {
            get
            {
                var app = Application.Current;
                return app?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? app?.MainWindow;
            }
        }

        public static void InitializeWithDispatcher()
        {
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        public static bool CheckAccess() => dispatcher == null || DispatcherCheckAccess();

        /// <summary>
        /// An exception from a call sent to the dispatcher comes back as Dispatcher.Invoke throws
        /// it; Caliburn.Micro's XAML platform provider wraps it in a TargetInvocationException.
        /// </summary>
        public static void OnUIThread(this Action action)
        {
            if (CheckAccess())
                action();
            else
                Invoke(action);
        }

        public static void BeginOnUIThread(this Action action)
        {
            if (dispatcher == null)
                action();
            else
                BeginInvoke(action, DispatcherPriority.Normal);
        }

        public static void BeginOnUIThread(this Action action, DispatcherPriority priority)
        {
            if (dispatcher == null)
                action();
            else
                BeginInvoke(action, priority);
        }

        public static Task OnUIThreadAsync(this Action action)
        {
            if (CheckAccess())
            {
                action();
                return Task.FromResult(0);
            }
            return InvokeAsync(action);
        }

        public static void DeferOnUIThread(this Action action)
        {
            LazyOnUIThread(action, DispatcherPriority.Background);
        }

        public static void LazyOnUIThread(this Action action, DispatcherPriority priority = DispatcherPriority.Background)
        {
            if (dispatcher == null)
                action();
            else
                BeginInvoke(action, priority);
        }

        // The dispatcher calls are kept apart so that, with no dispatcher set (tests under Mono,
        // whose WindowsBase lacks these overloads), they are never compiled.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ShutdownStarted() => dispatcher.HasShutdownStarted;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool DispatcherCheckAccess() => dispatcher.CheckAccess();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Invoke(Action action) => dispatcher.Invoke(action);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void BeginInvoke(Action action, DispatcherPriority priority) => dispatcher.BeginInvoke(action, priority);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Task InvokeAsync(Action action) => dispatcher.InvokeAsync(action).Task;
    }
}
