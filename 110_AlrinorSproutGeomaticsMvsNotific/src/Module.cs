/*
 * Runs as a single-instance background process that listens for job messages from a server and
 * shows a Windows toast when an MVS processing job completes or fails. Initialize registers the
 * toast activation callback and the persistence and transport exports, makes sure the application
 * registry key exists, and builds the listener and a watcher on that key. Execute returns at once
 * when the process came from a toast activation or another instance holds the named mutex;
 * otherwise it starts listening, starts the watcher and blocks in the dispatcher loop. A change
 * under the application key arms a 5-second timer that stops and restarts the listener, so new
 * host settings are read again. Uninitialize detaches and disposes the watcher, stops and disposes
 * the listener, and unregisters the COM activator type.
 */
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Mvs.Notifications.Properties;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Remoting.Rpcrt4;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Notifications;
using Microsoft.Win32;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Alrinor.Sprout.Geomatics.Mvs.Notifications
{
    [SproutMainModule("Alrinor.Sprout.Geomatics.Mvs.Notifications", 1)]
    internal sealed class Module : ISproutMainModule
    {
        /// <summary>
        /// Guards icon file creation in EnsureIcon so that only one thread writes a given file.
        /// </summary>
        private static readonly object EnsureIconSyncRoot = new object();
        /// <summary>
        /// Its string form names the mutex in Execute, so every process started with this module
        /// shares one mutex name.
        /// </summary>
        private static readonly Guid InstanceId = new Guid(Constants.InstanceId);
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// One-shot restart timer armed by OnRegistryKeyChanged and replaced on each change;
        /// StopListen disposes it and sets it to null.
        /// </summary>
        private Timer deferredRestartTimer;

        /// <summary>
        /// Listener for jobs messages from server.
        /// </summary>
        private Listener listener;

        private RegistryWatcher registryWatcher;

        /// <summary>
        /// <see cref="ISproutMainModule.Execute" />.
        /// </summary>
        public void Execute()
        {
            // A process started by a toast activation returns here without taking the mutex or
            // starting the listener.
            if (ToastManager.IsApplicationToastActivated())
            {
                Logger.Info("Execute() - Shutting down the process because the process was activated...");

                return;
            }

            bool createdNew;

            // The mutex is created without initial ownership; createdNew is true only when no
            // other process already had a mutex of this name open. The using block keeps it open
            // through Dispatcher.Run, so later starts see createdNew as false.
            using (var mutex = new Mutex(false, InstanceId.ToString(), out createdNew))
            {
                if (!createdNew)
                {
                    Logger.Debug("Execute() - Shutting down the process because another instance is already running...");

                    return;
                }

                // The listener starts before the watcher, so a registry change can only trigger a
                // restart once listening has begun.
                this.StartListen();

                this.registryWatcher.Start();

                // Blocks this thread in the WPF message loop until the dispatcher is shut down,
                // which keeps the mutex held for the whole run.
                Dispatcher.Run();
            }
        }

        /// <summary>
        /// <see cref="ISproutMainModule.Initialize" />.
        /// </summary>
        public void Initialize()
        {
            ToastManager.Register<NotificationActivator>(OnToastActivated);

            ((IServiceLocator)ServiceProvider.Current).RegisterExport<IPersistenceProvider>(new Dom.Persistence.KeyValue.PersistenceProvider());
            ((IServiceLocator)ServiceProvider.Current).RegisterExport<ITransportChannelFactory>(new RpcTransportChannelFactory());

            // Opens HKEY_CURRENT_USER in the registry view that matches the process bitness.
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32))
            {
                // Opens the application key, or creates it when it is missing, so the watcher
                // below has a key to watch; the empty body is there because only the key's
                // existence matters.
                using (var subKey = baseKey.OpenSubKey(Product.Registry.Keys.Application, RegistryKeyPermissionCheck.ReadWriteSubTree) ?? baseKey.CreateSubKey(Product.Registry.Keys.Application, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                }
            }

            this.listener = new Listener();

            this.registryWatcher = new RegistryWatcher(RegistryHive.CurrentUser, Product.Registry.Keys.Application)
            {
                NotificationFilter = RegistryWatcherNotificationFilter.RegistryKeyChange
            };

            this.registryWatcher.RegistryKeyChanged += this.OnRegistryKeyChanged;
        }

        /// <summary>
        /// <see cref="ISproutMainModule.Uninitialize" />.
        /// </summary>
        public void Uninitialize()
        {
            // Guards against Uninitialize running when Initialize never assigned the watcher.
            if (this.registryWatcher != null)
            {
                this.registryWatcher.RegistryKeyChanged -= this.OnRegistryKeyChanged;

                this.registryWatcher.Dispose();
            }

            // Disposes any pending restart timer and stops the listener before the listener is
            // disposed.
            this.StopListen();

            this.listener?.Dispose();

            NotificationActivatorCallback.UnregisterComType();
        }

        /// <summary>
        /// Throws ArgumentNullException when the job or its status is null. It picks the failure
        /// icon for the Failed state and the completed icon for any other state, and reads the task
        /// type from the job arguments. The toast carries a title from GetTitle, two body lines
        /// with user and machine names, the icon as a file URI, the app id and the activator GUID.
        /// </summary>
        internal static async Task ShowToastInternal(IJob job)
        {
            string logo;

            if (job is null || job.Status is null)
            {
                throw new ArgumentNullException(Constants.Job);
            }
            else
            {
                logo = (job.Status.State == JobState.Failed) ? EnsureIcon(Resources.FailureToast, Constants.PngFileName) : EnsureIcon(Resources.CompletedToast, Constants.PngFileName);
            }

            var mvsProcessingTask = (MvsProcessingTask)job.Arguments[Constants.MvsProcessingTaskType];

            Logger.Debug(() => $"ShowToastInternal() - Preparing toast for {job.Id} ({mvsProcessingTask}, {job.Status.State})...");

            var request = new ToastRequest();

            request.ToastTitle = GetTitle(job.Status.State, mvsProcessingTask);
            request.ToastBodyList = new[] { Resources.User + ": " + job.UserName, Resources.Machine + ": " + job.MachineName };
            request.ToastLogoFilePath = new Uri(logo).AbsoluteUri;
            request.AppId = Constants.AppId;
            request.ActivatorId = typeof(NotificationActivator).GUID;
            // The toast expires 12 hours after the local time at which it was built.
            request.ExpirationTime = DateTime.Now.Add(TimeSpan.FromHours(12));

            Logger.Debug(() => $"ShowToastInternal() - Showing toast for {job.Id} ({mvsProcessingTask}, {job.Status.State})...");

            // The result is only logged; nothing here depends on it.
            var result = await ToastManager.ShowAsync(request);

            Logger.Info($"ShowToastInternal() - Processed with result: {result}");
        }

        /// <summary>
        /// Writes an embedded manifest resource to the icon folder once and returns the file's
        /// path. The first File.Exists check skips the lock when the file is already there. The
        /// second check, inside the lock, stops a thread that waited for the lock from writing the
        /// file again. The method returns null when the resource stream is not found.
        /// </summary>
        private static string EnsureIcon(object resourceName, object fileName)
        {
            var iconFolderPath = Product.Folders.IconFolderPath;

            Directory.CreateDirectory(iconFolderPath);

            var fullPath = Path.Combine(iconFolderPath, (string)fileName);

            if (File.Exists(fullPath))
            {
                return fullPath;
            }

            lock (EnsureIconSyncRoot)
            {
                if (File.Exists(fullPath))
                {
                    return fullPath;
                }

                // File.Create truncates any file at this path. The finally block closes the handle
                // on every exit path, including the early null return.
                var fileStream = File.Create(fullPath);

                try
                {
                    using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream((string)resourceName))
                    {
                        if (stream == null)
                        {
                            return null;
                        }
                        else
                        {
                            stream.CopyTo(fileStream);
                        }
                    }
                }
                finally
                {
                    fileStream.Dispose();
                }

                return fullPath;
            }
        }

        /// <summary>
        /// Only the Failed and Completed states paired with one of the four listed tasks have
        /// titles. For example, Completed with DenseReconstruction returns
        /// Resources.DenseReconstruction_Completed. Any other state or task is logged and gives an
        /// empty string.
        /// </summary>
        private static string GetTitle(JobState state, MvsProcessingTask mvsProcessingTask)
        {
            switch (state)
            {
                case JobState.Failed:

                    switch (mvsProcessingTask)
                    {
                        case MvsProcessingTask.SfM: return Resources.Orientation_Failed;
                        case MvsProcessingTask.DenseReconstruction: return Resources.DenseReconstruction_Failed;
                        case MvsProcessingTask.FilterDensePointCloud: return Resources.FilterDensePointCloud_Failed;
                        case MvsProcessingTask.CreateOrthophoto: return Resources.CreateOrthophoto_Failed;
                    }

                    break;

                case JobState.Completed:

                    switch (mvsProcessingTask)
                    {
                        case MvsProcessingTask.SfM: return Resources.Orientation_Completed;
                        case MvsProcessingTask.DenseReconstruction: return Resources.DenseReconstruction_Completed;
                        case MvsProcessingTask.FilterDensePointCloud: return Resources.FilterDensePointCloud_Completed;
                        case MvsProcessingTask.CreateOrthophoto: return Resources.CreateOrthophoto_Completed;
                    }

                    break;
            }

            Logger.Info("GetTitle() - Invalid titile data!");

            return string.Empty;
        }

        private static void OnJobDeleted(object sender, JobEventArgs jobEventArgs)
        {
            ShowToast(jobEventArgs.Job);
        }

        /// <summary>
        /// Passes every status change to ShowToast, which picks the icon and title from the job's
        /// state.
        /// </summary>
        private static void OnJobStatusChanged(object sender, JobEventArgs jobEventArgs)
        {
            ShowToast(jobEventArgs.Job);
        }

        /// <summary>
        /// Starts a new process from the current executable's path when a toast is activated.
        /// </summary>
        private static void OnToastActivated(string appUserModelId, Dictionary<string, string> arguments)
        {
            Logger.Info(Constants.ToastActivated);

            Process.Start(Process.GetCurrentProcess().MainModule.FileName);
        }

        /// <summary>
        /// Parses the ServiceHost registry value in the form url|port|user|encryptedPassword. Both
        /// outputs start as null and stay null when the value or its first field is empty. For
        /// example, "A|8080|B|C" gives A, then Constants.SchemeSeparator, then 8080 as the URL,
        /// plus a credential for user B built from encrypted password C.
        /// </summary>
        private static void ReadHostSettings(out string serviceHostUrl, out System.Net.NetworkCredential networkCredential)
        {
            serviceHostUrl = null;
            networkCredential = null;

            string data = RegistryUtils.GetValue(Constants.ServiceHost, Product.Registry.Keys.Application, string.Empty) as string;

            if (string.IsNullOrEmpty(data))
            {
                return;
            }

            var settings = data.Split(new[] { '|' });

            if (settings.Length == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(settings[0]))
            {
                return;
            }

            serviceHostUrl = settings[0]; // Scheme.
            var parsedValue = 0;

            if (settings.Length <= 1)
            {
                return;
            }

            // Port.
            if (!string.IsNullOrEmpty(settings[1]) && int.TryParse(settings[1], out parsedValue))
            {
                // The port is appended only when it parses as an integer; a non-numeric port
                // leaves the URL as the bare first field.
                serviceHostUrl = serviceHostUrl + Constants.SchemeSeparator + parsedValue;
            }

            if (settings.Length <= 2)
            {
                return;
            }

            // Username.
            if (string.IsNullOrEmpty(settings[2]))
            {
                return;
            }

            // User credentials.
            networkCredential = new NetworkCredentialInfo { User = settings[2], EncryptedPassword = (settings.Length > 3 && !string.IsNullOrEmpty(settings[3])) ? settings[3] : string.Empty }.GetNetworkCredential();
        }

        /// <summary>
        /// Lets the synchronous event handlers start the asynchronous toast without awaiting it;
        /// the job arrives as object and is cast to IJob.
        /// </summary>
        private static async void ShowToast(object job)
        {
            await ShowToastInternal((IJob)job);
        }

        /// <summary>
        /// Restarts the listener so that StartListen reads the host settings from the registry
        /// again. The 250 ms pause separates the stop from the new start.
        /// </summary>
        private void DeferredRefreshTimerTick(object stateInfo)
        {
            this.StopListen();

            Thread.Sleep(250);

            this.StartListen();
        }

        /// <summary>
        /// Disposing the previous timer before arming a new one means a burst of changes gives a
        /// single restart. For example, changes at 0 s and 3 s lead to one restart at about 8 s.
        /// </summary>
        private void OnRegistryKeyChanged(object sender, EventArgs eventArgs)
        {
            Logger.Info("OnRegistryKeyChanged() - Registered key is changed. Restarting to configure the changes...");

            this.deferredRestartTimer?.Dispose();

            this.deferredRestartTimer = new Timer(this.DeferredRefreshTimerTick, null, TimeSpan.FromSeconds(5), Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Reads the host settings on every start. When no URL is configured it logs
        /// Constants.Data, but it still passes the unmodified, possibly null, URL to the listener.
        /// </summary>
        private void StartListen()
        {
            ReadHostSettings(out var serviceHostUrl, out var networkCredential);

            listener.JobStatusChanged += OnJobStatusChanged;

            var data = string.IsNullOrEmpty(serviceHostUrl) ? Constants.Data : serviceHostUrl;

            Logger.Info("StartListen() - ServiceHostUrl - " + data);

            listener.Start(serviceHostUrl, networkCredential);
        }

        /// <summary>
        /// Stops the listener without disposing it, so StartListen can start it again after a
        /// registry change.
        /// </summary>
        private void StopListen()
        {
            this.deferredRestartTimer?.Dispose();

            this.deferredRestartTimer = null;

            if (this.listener != null)
            {
                this.listener.Stop();
            }
        }
    }
}
