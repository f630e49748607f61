/*
 * Keeps an external Google Earth view in step with the application's 3D camera by exporting the
 * current camera to a KML file and launching Google Earth on that file. Camera changes, scene
 * loads and scene refreshes queue a Syncronize call on the UI thread, and a one-second timer
 * queues one more after camera movement stops. Syncronize exports only after a
 * SynchronizeGoogleEarthEventArgs message has turned isSyncronized on. It launches a process only
 * once that message has built startInfo while a project was active. Project messages keep
 * activeProject current for the export's data context, and the Google Earth process exiting
 * publishes a message that turns syncing off.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Threading;
    using Caliburn.Micro;
    using Core.Modularity;
    using Data;
    using Graphics.Xna;
    using Graphics.Xna.Contracts;
    using Interactivity;
    using Utility.Events;
    using Windows.Components;
    using Windows.Components.Scanning;
    using Workspace.Project;
    using Workspace.Session;
    using ProjectionType = Graphics.Xna.Contracts.ProjectionType;
    using Session = Workspace.Session.Session;

    public sealed class SynchronizeGoogleEarthView :
        IDisposable,
        IHandle<SceneLoadedEventArgs>,
        IHandle<Graphics.Xna.Contracts.CameraChangedEventArgs>,
        IHandle<SceneRefreshedEventArgs>,
        IHandle<Graphics.Xna.Contracts.SynchronizeGoogleEarthEventArgs>,
        IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        /// <summary>
        /// Null when no registered exporter handles the Google Earth file type; Syncronize then
        /// returns without exporting.
        /// </summary>
        private readonly ICameraExport cameraExporter;
        private readonly IEventAggregator eventAggregator;
        private readonly string temporaryGoogleEarthCacheDirectory;
        /// <summary>
        /// One-shot timer: OnCameraChanged restarts it and OnTimerTick stops it.
        /// </summary>
        private readonly DispatcherTimer timer;
        private ProjectPerspective activeProject;
        private ICamera camera;
        private bool disposed;
        /// <summary>
        /// Set by scene loaded and refreshed messages; stays null until the first of them arrives.
        /// </summary>
        private XnaDrawTransformation drawTransformation;
        /// <summary>
        /// The process being tracked; while it is set, Syncronize only rewrites the file and does
        /// not launch again.
        /// </summary>
        private Process googleEarthProcess;
        private bool isSyncronized;
        /// <summary>
        /// Built when syncing is enabled with an active project; while it is null, no process is
        /// ever started.
        /// </summary>
        private ProcessStartInfo startInfo;

        public SynchronizeGoogleEarthView(IEventAggregator eventAggregator,
            ICamera camera)
        {
            // Created before the argument checks, so the field is set even when the constructor
            // throws.
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(1000) };

            if (eventAggregator == null)
            {
                throw new ArgumentNullException(nameof(eventAggregator));
            }

            // Requires an active session; the session's project manager is the source of the
            // project activation messages.
            var session = (Session)SessionManager.Instance.ActiveSession;
            if (session == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.eventAggregator = eventAggregator;

            this.eventAggregator.Subscribe(this);
            // A second subscription on the project manager's own aggregator, which delivers the
            // project activated and deactivated listeners.
            session.ProjectManager.EventAggregator.Subscribe(this);

            activeProject = session.ProjectManager.ActiveProject;

            this.camera = camera;

            if (this.camera != null)
            {
                this.camera.CameraChanged += OnCameraChanged;
            }

            timer.Tick += OnTimerTick;

            var exports = ServiceProvider.Current.GetExports<IDataExport>()
                                         .Select(i => i.Value);
            // Takes the first export that is an ICameraExport and whose supported file types
            // include one with the Google Earth primary extension.
            var exportCapable =
                exports.FirstOrDefault(i => i is ICameraExport &&
                                            i.SupportedFileTypes.Any(s =>
                                                s.PrimaryFileExtensionEquals(
                                                    Strings.googleEarthFilter)));
            cameraExporter = exportCapable as ICameraExport;

            temporaryGoogleEarthCacheDirectory = SynchronizeViewConfiguration.SharedDataPath;
            // With no configured shared data path, the system temp folder is used as the base.
            if (string.IsNullOrEmpty(temporaryGoogleEarthCacheDirectory))
            {
                temporaryGoogleEarthCacheDirectory = Path.GetTempPath();
            }

            temporaryGoogleEarthCacheDirectory =
                Path.Combine(temporaryGoogleEarthCacheDirectory, "TemporaryMmfReservation", "sprout_gecache");
            // The directory must exist before the exporter writes into it; Dispose deletes it
            // again.
            if (!Directory.Exists(temporaryGoogleEarthCacheDirectory))
            {
                Directory.CreateDirectory(temporaryGoogleEarthCacheDirectory);
            }
        }

        /// <summary>
        ///     Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            isSyncronized = false;
            // Unsubscribes only from the main aggregator.
            eventAggregator.Unsubscribe(this);
            timer.Stop();
            timer.Tick -= OnTimerTick;

            if (camera != null)
            {
                camera.CameraChanged -= OnCameraChanged;
                camera = null;
            }

            if (!string.IsNullOrEmpty(temporaryGoogleEarthCacheDirectory) &&
                Directory.Exists(temporaryGoogleEarthCacheDirectory))
            {
                // Recursive delete, which also removes the exported KML file.
                Directory.Delete(temporaryGoogleEarthCacheDirectory, true);
            }

            if (googleEarthProcess != null)
            {
                // Detached before disposing so a later exit cannot publish a message from a
                // disposed instance.
                googleEarthProcess.Exited -= GoogleEarthProcessOnExited;
                googleEarthProcess.Dispose();
                googleEarthProcess = null;
            }

            disposed = true;
        }

        void IHandle<Graphics.Xna.Contracts.CameraChangedEventArgs>.Handle(
            Graphics.Xna.Contracts.CameraChangedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            ThrowIfDisposed();

            // Moves the CameraChanged subscription from the old camera to the new one so changes
            // are not tracked twice.
            if (camera != null)
            {
                camera.CameraChanged -= OnCameraChanged;
            }

            camera = message.Camera;

            camera.CameraChanged += OnCameraChanged;

            // Syncs right away for the new camera; this does nothing unless syncing is on.
            OnCameraChanged(this, EventArgs.Empty);
        }

        void IHandle<SceneLoadedEventArgs>.Handle(SceneLoadedEventArgs message)
        {
            if (message != null)
            {
                ThrowIfDisposed();

                if (camera != null)
                {
                    camera.CameraChanged -= OnCameraChanged;
                }

                camera = message.Camera;

                camera.CameraChanged += OnCameraChanged;

                // The new scene brings a new draw transformation, which CameraModel needs to build
                // the exported model.
                drawTransformation =
                    (XnaDrawTransformation) message.ShapeManager.DrawTransformation;

                // Queued asynchronously so the export and any process start run on the UI thread.
                Execute.OnUIThreadAsync(Syncronize);
            }
            else
            {
                throw new ArgumentNullException(nameof(message));
            }
        }

        void IHandle<SceneRefreshedEventArgs>.Handle(SceneRefreshedEventArgs message)
        {
            if (message != null)
            {
                ThrowIfDisposed();

                drawTransformation =
                    (XnaDrawTransformation) message.ShapeManager.DrawTransformation;

                Execute.OnUIThreadAsync(Syncronize);
            }
            else
            {
                throw new ArgumentNullException(nameof(message));
            }
        }

        /// <summary>
        /// Handles the given message.
        /// </summary>
        /// <param name="message">
        /// The message to be handled.
        /// </param>
        void IHandle<SynchronizeGoogleEarthEventArgs>.Handle(
            SynchronizeGoogleEarthEventArgs message)
        {
            // The flag is stored before any other check, so turning syncing off takes effect even
            // when no project is active.
            isSyncronized = message.IsSyncronized;

            if (!isSyncronized)
            {
                return;
            }

            // Without an active project startInfo stays as it was, so syncs can export but not
            // launch anything new.
            if (activeProject == null)
            {
                return;
            }

            // Same file name that Syncronize exports to, so the launched viewer opens the freshly
            // written camera.
            var filePath = Path.Combine(temporaryGoogleEarthCacheDirectory, "mmm.kml");
            startInfo = new ProcessStartInfo
            {
                FileName = SynchronizeViewConfiguration.GetGoogleEarthExePath(),
                Arguments = string.Concat(Strings.fileUriPrefix, filePath, Strings.fileUriPrefix),
                UseShellExecute = false,
                RedirectStandardInput = true
            };
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender,
            ProjectPostActivatedEventArgs message)
        {
            activeProject = message.Project;
        }

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender,
            ProjectDeactivatedEventArgs message)
        {
            activeProject = null;
        }

        /// <summary>
        /// Raised once the tracked process exits, because Syncronize enabled its events.
        /// </summary>
        private void GoogleEarthProcessOnExited(object sender, EventArgs eventArgs)
        {
            if (googleEarthProcess == null)
            {
                return;
            }

            googleEarthProcess.Dispose();
            googleEarthProcess = null;

            // Publishing false also reaches this instance's own handler, which clears
            // isSyncronized until syncing is enabled again.
            eventAggregator.Publish(new SynchronizeGoogleEarthEventArgs(false));
        }

        private void OnCameraChanged(object sender, EventArgs e)
        {
            if (!isSyncronized)
            {
                return;
            }

            // Disabling and then starting resets the one-second countdown. For example, changes at
            // 0 ms, 400 ms and 900 ms each sync at once, and the timer then fires one more sync at
            // about 1900 ms.
            timer.IsEnabled = false;
            Execute.OnUIThreadAsync(Syncronize);
            timer.Start();
        }

        private void Syncronize()
        {
            if (!isSyncronized)
            {
                return;
            }

            if (cameraExporter == null)
            {
                return;
            }

            if (camera == null)
            {
                return;
            }

            ICamera cameraToGetUse;
            // Cameras with another projection are wrapped in a PerspectiveCamera built from them,
            // so the exported model always comes from a perspective camera.
            if (camera.ProjectionType != ProjectionType.Perspective)
            {
                cameraToGetUse = new PerspectiveCamera(camera);
            }
            else
            {
                cameraToGetUse = camera;
            }

            var camearModel = cameraToGetUse.CameraModel(drawTransformation);

            // Rewrites mmm.kml on every call. The data context comes from the active project only
            // while that project is not disposed; otherwise null is passed.
            cameraExporter.ExportVirtualCamera("mmm.kml",
                temporaryGoogleEarthCacheDirectory,
                camearModel,
                activeProject != null &&
                !activeProject.IsDisposed
                    ? DataContextFactory.FromProject(activeProject)
                    : null);

            if (startInfo == null)
            {
                return;
            }

            if (googleEarthProcess != null)
            {
                return;
            }

            // If a googleearth process is already running, it is tracked instead of a new one, but
            // startInfo is still used to open the file.
            googleEarthProcess =
                Process.GetProcessesByName("googleearth").FirstOrDefault();

            if (googleEarthProcess == null)
            {
                googleEarthProcess = Process.Start(startInfo);
            }
            else
            {
                Process.Start(startInfo);
            }

            // Needed for Exited to be raised, which is what clears the tracked process and turns
            // syncing off.
            googleEarthProcess.EnableRaisingEvents = true;
            googleEarthProcess.Exited += GoogleEarthProcessOnExited;
        }

        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        private void OnTimerTick(object sender, EventArgs args)
        {
            // Stopping first makes the timer one-shot, so it fires once per burst of camera
            // changes.
            timer.Stop();

            Execute.OnUIThreadAsync(Syncronize);
        }
    }
}
