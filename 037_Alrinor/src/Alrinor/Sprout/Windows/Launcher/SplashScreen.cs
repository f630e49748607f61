using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows;
using NLog;

namespace Alrinor.Sprout.Windows.Launcher
{
    /// <summary>
    ///     This SplashScreen Window is loaded for the initial startup of the Sprout Components Framework.
    ///     It listens to the Sprout bootstrapper to create a visual element from the module loading process.
    ///     The Close function uses the Dispatcher attached in the constructor to close the window
    ///     and to shut that Dispatcher down afterwards.
    /// </summary>
    public partial class SplashScreen : IHandle<SplashScreenProgressEventArgs>, IHandle, IHandle<WindowChangeAppearanceEventArgs>
    {
        /// <summary>
        /// Reference to Logger
        /// </summary>
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Bootstrapper reporting the module loading process.
        /// </summary>
        private readonly SproutBootstrapper bootstrapper;
        private readonly Dispatcher windowDispatcher;
        private readonly object progressLock = new object();
        private int progressNumberOfSteps;
        private int progressCurrentStep;
        private static SplashScreen currentSplashScreen;

        internal SplashScreen(SplashScreenViewModel viewModel, SproutBootstrapper bootstrapper)
        {
            // Only one splash screen may exist at a time
            if (GetInstance() != null)
            {
                // A second instance while one is registered is rejected; the slot is freed only
                // when the window unloads.
                throw new InvalidOperationException();
            }

            // Synchronization code is used for all splashScreen methods so we need to save the
            // synchronization context so we can use the same synchronization context for this 
            // thread
            windowDispatcher = Dispatcher.CurrentDispatcher;
            // Operations posted through the synchronization context on this thread then run on the
            // window's dispatcher.
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(windowDispatcher));

            this.bootstrapper = bootstrapper;
            // Subscription to the event aggregator is delayed until the composition layer
            // initializes, as the export is resolved only then.
            this.bootstrapper.CompositionLayerInitializing += this.OnCompositionLayerInitializing;
            this.bootstrapper.SproutModuleInitialized += this.OnModuleInitialized;

            InitializeComponent();

            //Bind a mouse event so we can drag the window without chromes
            MouseLeftButtonDown += (e, l) => this.DragMove();

            // Unloading detaches every handler so the bootstrapper and aggregator no longer
            // reference this window.
            Unloaded += this.OnUnloaded;

            //Bind the data context
            DataContext = viewModel;

            // Registered last, so a constructor that throws leaves no instance behind.
            SetInstance(this);
        }

        internal static SplashScreen GetInstance()
        {
            return currentSplashScreen;
        }

        private static void SetInstance(SplashScreen value)
        {
            currentSplashScreen = value;
        }

        public void Close()
        {
            // Once shutdown has started, later calls return here without queuing a second close or
            // shutdown.
            if (windowDispatcher.HasShutdownStarted)
            {
                return;
            }

            windowDispatcher.BeginInvoke(new System.Action(base.Close));
            // Background priority is lower than the queued Close, so the window closes before the
            // dispatcher stops and Dispatcher.Run in Show returns.
            windowDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);

            // progressNumberOfSteps counts modules reported initialized by the bootstrapper; the
            // close warns if it differs from the base step count the view model defines.
            if (progressNumberOfSteps != SplashScreenViewModel.BaseProgressSteps)
            {
                Logger.Warn("Dispatcher Closing while loading process, remaining steps: ", progressNumberOfSteps);
            }
            // progressCurrentStep sums the step sizes received through the event aggregator,
            // checked against the view model's extra step count.
            if (progressCurrentStep != SplashScreenViewModel.ExtraProgressSteps)
            {
                Logger.Warn("Attempt closing SplashScreen, progress not completed, remaining steps: ", progressCurrentStep);
            }
        }

        public void Show()
        {
            Show(this);
            // Runs this thread's message loop and blocks until Close starts the dispatcher
            // shutdown.
            Dispatcher.Run();
        }

        /// <summary>
        /// Calls the base Window Show() method
        /// </summary>
        /// <param name="wm"></param>
        private static void Show(Window wm)
        {
            wm.Show();
        }

        /// <summary>
        /// Update the progress bar
        /// </summary>
        /// <param name="steps">The number of steps in the progress bar to increment</param>
        public void StepProgressBar(int steps)
        {
            ProgressBar progressBar;
            // We don't want more than 1 person to access the progress bar reference at a time.
            lock (progressLock)
            {
                // Only the reference is read under the lock; OnUnloaded clears it under the same
                // lock so late queued steps find null and do nothing.
                progressBar = loadingProgressBar;
            }
            if (progressBar == null)
                return;
            // Example: a bar at 3 that receives a step of 2 shows 5.
            progressBar.Value += steps;
        }

        #region Message handlers

        /// <summary>
        /// Update the output window when there is a progress from a module.
        /// </summary>
        /// <param name="message"></param>
        void IHandle<SplashScreenProgressEventArgs>.Handle(SplashScreenProgressEventArgs message)
        {
            // Messages may arrive off the window thread, so the bar is updated through the
            // dispatcher, while the running total is updated at once on the calling thread.
            windowDispatcher.BeginInvoke(new System.Action(() => this.StepProgressBar(message.ProgressStep)));
            progressCurrentStep += message.ProgressStep;
        }

        /// <summary>
        /// Changes the appearance of the ProgressWindow window (f.ex. hide, show).
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<WindowChangeAppearanceEventArgs>.Handle(WindowChangeAppearanceEventArgs message)
        {
            // Invoke blocks the sender until the appearance change is applied on the window
            // thread.
            windowDispatcher.Invoke(() =>
                {
                    switch (message.Appearance)
                    {
                        case WindowAppearance.Visible:
                            this.Visibility = Visibility.Visible;
                            break;
                        case WindowAppearance.Hidden:
                            this.Visibility = Visibility.Hidden;
                            break;
                        case WindowAppearance.Collapsed:
                            this.Visibility = Visibility.Collapsed;
                            break;
                        case WindowAppearance.Normal:
                            WindowState = WindowState.Normal;
                            break;
                        case WindowAppearance.Minimized:
                            this.WindowState = WindowState.Minimized;
                            break;
                        // None and unknown values leave the window unchanged.
                        case WindowAppearance.None:
                            break;
                        case WindowAppearance.Maximized:
                            WindowState = WindowState.Maximized;
                            break;
                        default:
                            break;
                    }
                });
        }

        #endregion

        /// <summary>
        /// Remove the splashScreen window when finish
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        private void OnUnloaded(object e, RoutedEventArgs l)
        {
            // Unsubscribe mirrors the Subscribe in OnCompositionLayerInitializing.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Unsubscribe(this);
            this.bootstrapper.SproutModuleInitialized -= this.OnModuleInitialized;
            this.bootstrapper.CompositionLayerInitializing -= this.OnCompositionLayerInitializing;

            lock (progressLock)
            {
                loadingProgressBar = null;
            }

            // Clearing the instance allows a new splash screen to be constructed.
            SetInstance(null);
        }

        private void OnCompositionLayerInitializing(object e, CompositionLayerEventArgs l)
        {
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
        }

        private void OnModuleInitialized(object e, SproutModuleEventArgs l)
        {
            // Each initialized module advances the bar by one step on the window thread.
            this.windowDispatcher.BeginInvoke(new System.Action(() => StepProgressBar(1)));
            ++this.progressNumberOfSteps;
        }
    }
}
