/*
 * Shows WPF toast windows on a separate dispatcher, stacked upward from the bottom-right corner of
 * the work area, and reports how each one ended. ShowAsync queues a step on toastDispatcher that
 * builds a view model and window and shows it. It then awaits a completion that the window's
 * Closed handler fills in. Once the window loads, SetWindowPosition places it above the newest
 * toast, closing the oldest when room runs out. The lifetime timer closes expired toasts as timed
 * out. RearrangeToast restacks the remaining windows whenever one closes or resizes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Alrinor.Sprout.Windows.Notifications.Properties;
using NLog;
using static System.Windows.DependencyProperty;

namespace Alrinor.Sprout.Windows.Notifications.Legacy
{
    internal sealed partial class LegacyToastManager
    {
        public static double ToastMaxHeight => Settings.Legacy_ToastMaxHeight;

        /// <summary>
        /// Holds the final Top a window is moving to, because during a Top animation the Top
        /// property only reports an in-between value. It is null until an animation or a resize
        /// sets it.
        /// </summary>
        private static readonly DependencyProperty DesiredTopProperty =
            RegisterAttached(nameof(DesiredTopProperty),
                typeof(double?),
                typeof(LegacyToastManager),
                new FrameworkPropertyMetadata(null));

        private static readonly Lazy<LegacyToastManager> InstanceField = new Lazy<LegacyToastManager>(() => new LegacyToastManager());

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private static readonly Settings Settings = Settings.Default;

        public static LegacyToastManager Instance => InstanceField.Value;

        /// <summary>
        /// Maps an activator type's GUID to its callback. A later Register for the same GUID
        /// replaces the earlier one.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Action<string, Dictionary<string, string>>> activationActions;
        private readonly DispatcherTimer checkLifeTimeTimer;
        /// <summary>
        /// Kept in show order, so index 0 is the oldest toast and sits lowest on screen.
        /// </summary>
        private readonly List<LegacyToastView> toastWindows;
        /// <summary>
        /// True during a timer sweep so that each Closed handler skips its own restack; the sweep
        /// restacks once at the end.
        /// </summary>
        private bool lifeTimeCheckRunning;
        private Dispatcher toastDispatcher;

        /// <summary>
        /// Stacks windows from the work-area bottom upward in list order. For example, with bottom
        /// 1040, margin 10 and heights 100 and 80, the tops become 930 and 840.
        /// </summary>
        public void RearrangeToast()
        {
            if (toastWindows.Count == 0)
            {
                return;
            }

            var workArea = SystemParameters.WorkArea;
            var y = workArea.Bottom - Settings.Legacy_ToastMargin;

            foreach (var window in toastWindows)
            {
                var y1 = y - window.Height;

                // The animated path records its target in DesiredTopProperty so that
                // SetWindowPosition can measure space from where the window will end up.
                if (Settings.Legacy_UseRearrangeAnimation)
                {
                    var animation = new DoubleAnimation(window.Top, y1, Duration.Automatic);
                    window.BeginAnimation(Window.TopProperty, animation);
                    window.SetValue(DesiredTopProperty, y1);
                }
                else
                {
                    window.Top = y1;
                }

                y = y1 - Settings.Legacy_ToastMargin;
            }
        }

        public void Register<T>(Action<string, Dictionary<string, string>> activation) where T : NotificationActivatorCallback
        {
            // Types whose GUID is empty are never registered, so they can never be activated.
            if (typeof(T).GUID != Guid.Empty)
            {
                activationActions[typeof(T).GUID] = activation;
            }
        }

        public async Task<ToastResult> ShowAsync(ToastRequest request)
        {
            TaskCompletionSource<ToastResult> completion = null;

            // Runs on toastDispatcher, because the window and view model must be created on that
            // thread. It reaches completion through the closure, so completion has to be assigned
            // before this is queued.
            void completeLoad()
            {
                try
                {
                    LegacyToastViewModel viewModel;

                    Logger.Debug($"Prepare LegacyToastView.");
                    // With a title, the lines are title, body and the second body-list entry.
                    // Without one, they are body and the second entry. A null or too-short list
                    // gives an empty string.
                    if (!string.IsNullOrEmpty(request.ToastTitle))
                    {
                        viewModel = new LegacyToastViewModel
                        {
                            Line1 = request.ToastTitle,
                            Line2 = request.ToastBody,
                            Line3 = request.ToastBodyList?.Skip(1).FirstOrDefault() ?? string.Empty,
                        };

                        var now = DateTime.Now;
                        // Lifetime is always five seconds from now; request.ExpirationTime only
                        // rejects requests that have already expired.
                        viewModel.ExpirationTime = now.AddSeconds(5);
                    }
                    else
                    {
                        viewModel = new LegacyToastViewModel
                        {
                            Line1 = request.ToastBody,
                            Line2 = request.ToastBodyList?.Skip(1).FirstOrDefault() ?? string.Empty,
                        };
                        var now = DateTime.Now;
                        viewModel.ExpirationTime = now.AddSeconds(5);
                    }

                    Logger.Debug($"Set up delegates.");
                    var view = new LegacyToastView()
                    {
                        Width = Settings.Default.Legacy_ToastWidth,
                        Opacity = Settings.Default.Legacy_FadeIn ? 0 : 1
                    };

                    view.Loaded += (e, a) =>
                    {
                        SetWindowPosition(view);
                    };
                    view.DataContext = viewModel;

                    if (!string.IsNullOrEmpty(request.ToastLogoFilePath)
                        && ImageLoader.Instance.TryLoadImageSource(request.ToastLogoFilePath, out var image))
                    {
                        viewModel.Icon = image;
                    }

                    view.Closed += (e, a) =>
                    {
                        // This is what lets the caller's await in ShowAsync finish, with
                        // Activated, TimedOut or whatever result the view model holds.
                        completion.SetResult(viewModel.Result);

                        if (viewModel.Result == ToastResult.Activated && request.ActivatorId != Guid.Empty)
                        {
                            if (activationActions.TryGetValue(request.ActivatorId, out var action))
                            {
                                // The activation callback runs on the thread pool, so the toast
                                // thread does not wait on it. It receives an empty string and a
                                // null dictionary.
                                Task.Factory.StartNew(() =>
                                {
                                    action.Invoke(string.Empty, null);
                                });
                            }
                        }

                        toastWindows.Remove(view);

                        if (!lifeTimeCheckRunning)
                        {
                            RearrangeToast();
                        }
                    };

                    toastWindows.Add(view);
                    Logger.Debug($"Prepare timer for life check.");
                    view.Show();
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    // Any failure while building or showing the window makes ShowAsync return
                    // Invalid instead of hanging.
                    completion.TrySetResult(ToastResult.Invalid);
                }
            }

            if (request == null)
            {
                // A null request throws before anything is queued.
                throw new ArgumentNullException(nameof(toastDispatcher));
            }

            var expirationTime = request.ExpirationTime;
            if (expirationTime.HasValue && expirationTime.Value < DateTime.Now)
            {
                Logger.Warn("toast failed");
                return ToastResult.Invalid;
            }

            completion = new TaskCompletionSource<ToastResult>();

            // Awaiting the dispatcher operation only waits until the window is shown; the next
            // await waits until it closes.
            await toastDispatcher.BeginInvoke(new Action(completeLoad));

            return await completion.Task;
        }

        private void OnCheckLifeTimeTimer(object sender, EventArgs e)
        {
            lifeTimeCheckRunning = true;

            if (!toastWindows.Any())
            {
                lifeTimeCheckRunning = false;
                return;
            }

            bool needsRearrange = false;
            // Iterates over a snapshot because Close fires Closed, which removes the window from
            // toastWindows.
            var toastArray = toastWindows.ToArray();

            for (var i = 0; i < toastArray.Length; i++)
            {
                var toastWindow = toastArray[i];
                var toastModel = (LegacyToastViewModel)toastWindow.DataContext;

                if (toastModel.ExpirationTime < DateTime.Now)
                {
                    toastModel.Result = ToastResult.TimedOut;
                    toastWindow.Close();
                    needsRearrange = true;
                }
            }

            lifeTimeCheckRunning = false;

            if (needsRearrange)
            {
                RearrangeToast();
            }
        }

        /// <summary>
        /// Runs when a window loads. With other toasts present, it aligns with the oldest one's
        /// Left and goes one margin above the newest one's Top. Otherwise it sits at the
        /// bottom-right corner, inset by the margin.
        /// </summary>
        private void SetWindowPosition(LegacyToastView view)
        {
            var workArea = SystemParameters.WorkArea;
            double top;
            double left;
            double availableHeight;
            var y = toastWindows.Except(new[] { view }).ToList();

            if (y.Count > 0)
            {
                var last = y.Last();
                left = toastWindows[0].Left;
                var desiredTop = (double?)last.GetValue(DesiredTopProperty);
                // Space available is the newest toast's target top, so a toast still mid-animation
                // counts from its final position.
                availableHeight = desiredTop ?? y.Last().Top - Settings.Legacy_ToastMargin;
                top = y.Last().Top - Settings.Legacy_ToastMargin;
            }
            else
            {
                left = workArea.Right - Settings.Legacy_ToastMargin - Settings.Legacy_ToastWidth;
                availableHeight = workArea.Height - 2 * Settings.Legacy_ToastMargin;
                top = workArea.Bottom - Settings.Legacy_ToastMargin;
            }

            // Example: the newest toast's target top is 150, the new toast is 140 high and the
            // margin is 10. Since 150 < 160, the oldest toast is closed and the position is
            // computed again.
            if (availableHeight < view.ActualHeight + Settings.Legacy_ToastMargin * 2)
            {
                y[0].Close();
                SetWindowPosition(view);
                return;
            }

            view.Left = left;
            view.Top = top - view.Height;

            view.SizeChanged += (e, a) =>
            {
                var window = (Window)e;
                // Moves the window up by the height change so its bottom edge stays in place, then
                // restacks the rest.
                window.Top -= a.NewSize.Height - a.PreviousSize.Height;
                window.SetValue(DesiredTopProperty, window.Top);
                RearrangeToast();
            };

            if (Settings.Legacy_FadeIn)
            {
                var opacityTransition = new DoubleAnimation(0, 1, Duration.Automatic);
                view.BeginAnimation(UIElement.OpacityProperty, opacityTransition);
            }
        }

        private void OnApplicationExit(object sender, ExitEventArgs e)
        {
            // Null-conditional calls let exit run even if the dispatcher or timer was never
            // created.
            toastDispatcher?.InvokeShutdown();
            checkLifeTimeTimer?.Stop();
        }

        private void RunToastDispatcher()
        {
            // Blocks the calling thread in the dispatcher loop until InvokeShutdown. Until this
            // runs, toastDispatcher is null, and ShowAsync cannot queue work.
            toastDispatcher = Dispatcher.CurrentDispatcher;
            Dispatcher.Run();
        }
    }
}
