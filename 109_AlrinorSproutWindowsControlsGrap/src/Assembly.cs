/*
 * Wires the graphical view module into the host: Initialize registers render, control-factory and
 * screenshot exports with the service provider, caches the shared event aggregator, registers
 * named UI commands and adds this assembly to Caliburn.Micro's lookup. Every command handler works
 * by publishing an event-args object (pan, zoom, look-at, move-camera or zoom-to) on that
 * aggregator, so Initialize must run before any handler can do anything. The look-at and zoom-to
 * handlers first resolve the command parameter through Trackball, trying Identifyable before
 * IObjectReference. A nested, lazily created singleton exports the active project to a
 * KML-extension file in a temporary folder and starts an external program on it.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
        #region using

        using System;
        using System.Diagnostics;
        using System.IO;
        using System.Linq;

        using Caliburn.Micro;

        using Alrinor.Sprout.Core.Modularity;
        using Alrinor.Sprout.Data;
        using Alrinor.Sprout.Dom;
        using Alrinor.Sprout.Dom.Project;
        using Alrinor.Sprout.Geometry;
        using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
        using Alrinor.Sprout.Graphics.Xna.Contracts;
        using Alrinor.Sprout.Interactivity;
        using Alrinor.Sprout.ComponentModel;
        using Alrinor.Sprout.Math;
        using Alrinor.Sprout.Model;
        using Alrinor.Sprout.Telemetry;
        using Alrinor.Sprout.Telemetry.Contracts;
        using Alrinor.Sprout.Utility;
        using Alrinor.Sprout.Windows;
        using Alrinor.Sprout.Windows.Components;
        using Alrinor.Sprout.Windows.Components.Contracts;
        using Alrinor.Sprout.Windows.Controls.GraphicalView.Properties;
        using Alrinor.Sprout.Windows.UserControls.TaskDialog;
        using Alrinor.Sprout.Workspace;
        using Alrinor.Sprout.Workspace.Cache;
        using Alrinor.Sprout.Workspace.Project;
        using Alrinor.Sprout.Workspace.Session;

        #endregion

        /// <summary>
        /// Holds only static members and is never instantiated; because its name hides
        /// System.Reflection.Assembly inside this namespace, typeof(Assembly) below means this
        /// class.
        /// </summary>
        public abstract class Assembly
        {
            /// <summary>
            /// Set once in Initialize from the service provider and read by every handler, so
            /// handlers depend on Initialize having completed.
            /// </summary>
            private static IEventAggregator eventAggregator;

            public static void Initialize()
            {
                // register complex types, export services ...
                ServiceProvider.Current.RegisterExport<IGraphicsRenderImageExport>(new GraphicsRenderImageProvider());
                // The fully qualified name states exactly which IGraphicsControlFactory interface
                // the factory is registered under.
                ServiceProvider.Current.RegisterExport<Alrinor.Sprout.Interactivity.IGraphicsControlFactory>(new GraphicsControlFactory());
                ServiceProvider.Current.RegisterExport<ICameraScreenshotProvider>(new CameraScreenshotProvider());

                // Fetched after the exports are registered and before any command is created, so
                // no command registered here can run with a null aggregator.
                eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
                RegisterCommands();
                RegisterViewModels();
            }

            public static void Uninitialize()
            {
            }

            /// <summary>
            /// Enables LookAt only when Trackball yields a position; an object that is both
            /// Identifyable and IObjectReference is resolved through the Identifyable overload
            /// only, and any other type, or null, gives false.
            /// </summary>
            private static bool CanLookAt(object obj)
            {
                Vector3D? positionToLookAt = null;

                var ident = obj as Identifyable;
                if (ident != null)
                {
                    positionToLookAt = Trackball.GetLookAtPosition(ident);
                }
                else
                {
                    var objRef = obj as IObjectReference;
                    if (objRef != null)
                    {
                        positionToLookAt = Trackball.GetLookAtPosition(objRef);
                    }
                }

                return positionToLookAt.HasValue;
            }

            /// <summary>
            /// Enables ZoomTo only when a box is resolved and its IsNaN is false; the resolution
            /// order matches CanLookAt.
            /// </summary>
            private static bool CanZoomTo(object obj)
            {
                AxisAlignedBox? aab = null;

                var ident = obj as Identifyable;
                if (ident != null)
                {
                    aab = Trackball.GetAxisAlignedBox(ident);
                }
                else
                {
                    var objRef = obj as IObjectReference;
                    if (objRef != null)
                    {
                        aab = Trackball.GetAxisAlignedBox(objRef);
                    }
                }

                // A null result here means the parameter was neither supported type or Trackball
                // returned no box.
                if (!aab.HasValue)
                {
                    return false;
                }

                AxisAlignedBox cc = aab.Value;

                return !cc.IsNaN;
            }

            /// <summary>
            /// Uses the same resolution order as CanLookAt; if nothing resolves, nothing is
            /// published, so an unsupported parameter is a silent no-op.
            /// </summary>
            private static void LookAt(object obj)
            {
                Vector3D? positionToLookAt = null;

                var ident = obj as Identifyable;
                if (ident != null)
                {
                    positionToLookAt = Trackball.GetLookAtPosition(ident);
                }
                else
                {
                    var objRef = obj as IObjectReference;
                    if (objRef != null)
                    {
                        positionToLookAt = Trackball.GetLookAtPosition(objRef);
                    }
                }

                if (positionToLookAt.HasValue)
                {
                    eventAggregator.Publish(new LookAtEventArgs(positionToLookAt.Value));
                }
            }

            /// <summary>
            /// Unlike LookAt, only Identifyable parameters are handled; an IObjectReference
            /// publishes nothing. The resolved look-at position becomes the MoveCameraEventArgs
            /// payload.
            /// </summary>
            private static void MoveCamera(object obj)
            {
                Vector3D? positionToLookAt = null;

                var ident = obj as Identifyable;
                if (ident != null)
                {
                    positionToLookAt = Trackball.GetLookAtPosition(ident);
                    if (positionToLookAt.HasValue)
                    {
                        eventAggregator.Publish(new MoveCameraEventArgs(positionToLookAt.Value));
                    }
                }
            }

            /// <summary>
            /// The four pan handlers ignore their parameter and publish fixed steps of 5: left (5,
            /// 0), right (-5, 0), top (0, 5), bottom (0, -5); the subscriber decides how these
            /// signs map to screen movement.
            /// </summary>
            private static void PanBottom(object obj)
            {
                eventAggregator.Publish(new PanChangeRequestEventArgs(0, -5));
            }

            private static void PanLeft(object obj)
            {
                eventAggregator.Publish(new PanChangeRequestEventArgs(5, 0));
            }

            private static void PanRight(object obj)
            {
                eventAggregator.Publish(new PanChangeRequestEventArgs(-5, 0));
            }

            private static void PanTop(object obj)
            {
                eventAggregator.Publish(new PanChangeRequestEventArgs(0, 5));
            }

            /// <summary>
            /// Commands are registered by their UICommands names; actions that ignore their
            /// parameter use DelegateCommand, while LookAt, MoveCamera, ZoomTo and the viewer sync
            /// go through ProjectCommandEnforcer, with LookAt and ZoomTo also passing a can-execute
            /// predicate.
            /// </summary>
            private static void RegisterCommands()
            {
                DelegateCommand.CreateAndRegister(UICommands.ZoomOut_Name, ZoomOut);
                DelegateCommand.CreateAndRegister(UICommands.ZoomIn_Name, ZoomIn);
                DelegateCommand.CreateAndRegister(UICommands.PanLeft_Name, PanLeft);
                DelegateCommand.CreateAndRegister(UICommands.PanRight_Name, PanRight);
                DelegateCommand.CreateAndRegister(UICommands.PanTop_Name, PanTop);
                DelegateCommand.CreateAndRegister(UICommands.PanBottom_Name, PanBottom);

                ProjectCommandEnforcer.CreateAndRegister(UICommands.LookAt_Name, LookAt, CanLookAt);
                ProjectCommandEnforcer.CreateAndRegister(UICommands.MoveCamera_Name, MoveCamera);
                ProjectCommandEnforcer.CreateAndRegister(UICommands.ZoomTo_Name, ZoomTo, CanZoomTo);
                DelegateCommand.CreateAndRegister(UICommands.ResetZoom_Name, ResetZoom);
                // The lambda discards the command parameter because the singleton reads the active
                // project itself.
                ProjectCommandEnforcer.CreateAndRegister(UICommands.SynchronizeViewGoogleEarth_Name, obj => GoogleEarthSyncronization.Instance.OpenGoogleEarth());
            }

            private static void RegisterViewModels()
            {
                // typeof(Assembly) is this class, so this adds the module's own assembly for
                // Caliburn.Micro to search when locating views and view models.
                AssemblySource.Instance.Add(typeof(Assembly).Assembly);
            }

            /// <summary>
            /// Uses the boolean-only constructor, unlike ZoomIn and ZoomOut, which pass a signed
            /// step together with false.
            /// </summary>
            private static void ResetZoom(object obj)
            {
                eventAggregator.Publish(new ZoomChangeRequestEventArgs(true));
            }

            /// <summary>
            /// Zoom moves one unit per command: +1 here and -1 in ZoomOut.
            /// </summary>
            private static void ZoomIn(object obj)
            {
                eventAggregator.Publish(new ZoomChangeRequestEventArgs(1, false));
            }

            private static void ZoomOut(object obj)
            {
                eventAggregator.Publish(new ZoomChangeRequestEventArgs(-1, false));
            }

            /// <summary>
            /// Resolves the box in the same order as CanZoomTo; a parameter that resolves to
            /// nothing returns without publishing.
            /// </summary>
            private static void ZoomTo(object obj)
            {
                AxisAlignedBox? boundingBoxToZoomTo = null;

                var ident = obj as Identifyable;
                if (ident != null)
                {
                    boundingBoxToZoomTo = Trackball.GetAxisAlignedBox(ident);
                }
                else
                {
                    var objRef = obj as IObjectReference;
                    if (objRef != null)
                    {
                        boundingBoxToZoomTo = Trackball.GetAxisAlignedBox(objRef);
                    }
                }

                if (!boundingBoxToZoomTo.HasValue)
                {
                    return;
                }

                // AxisAlignedBox is a value type (it is used as a nullable), so the Z edits below
                // change only this local copy, not anything Trackball holds.
                AxisAlignedBox boundingBox = boundingBoxToZoomTo.Value;

                // unprojected coordinates can produce an infinite z height, which cannot be seen
                if (double.IsInfinity(boundingBox.Extend.Z))
                {
                    // Replaces only the Z range with that of the shape manager's overall box and
                    // keeps the object's X and Y; e.g. an object box with an infinite Z extent and
                    // a shape-manager Z range of 10 to 40 is zoomed to with Z from 10 to 40.
                    var shapeManager = ProjectDisplayManager.ShapeManager;
                    AxisAlignedBox shapeManagerBoundingBox = shapeManager.BoundingBox;
                    boundingBox.Min.Z = shapeManagerBoundingBox.Min.Z;
                    boundingBox.Max.Z = shapeManagerBoundingBox.Max.Z;
                }

                eventAggregator.Publish(new ZoomToEventArgs(boundingBox));
            }

            /// <summary>
            /// Singleton class for Google Earth syncronizastion
            /// </summary>
            private sealed class GoogleEarthSyncronization
            {
                /// <summary>
                /// Busy ticket key used while the project is checked
                /// </summary>
                private const string CheckBusyTicketKey = "<unreadable>";

                /// <summary>
                /// Busy ticket key used while the project is exported
                /// </summary>
                private const string ExportBusyTicketKey = "<unreadable>";

                /// <summary>
                /// Delimiter put around the KML file path in the process arguments
                /// </summary>
                private const string ArgumentDelimiter = "<unreadable>";

                /// <summary>
                /// Telemetry feature name
                /// </summary>
                private const string TelemetryFeatureName = "<unreadable>";

                /// <summary>
                /// Telemetry feature action
                /// </summary>
                private const string TelemetryFeatureAction = "<unreadable>";

                /// <summary>
                /// Instance of class
                /// </summary>
                private static readonly Lazy<GoogleEarthSyncronization> InstanceField;

                /// <summary>
                /// The lock object for GoogleEarth
                /// </summary>
                private readonly object lockGoogleEarth;

                /// <summary>
                /// Temporary directory for Google Earth
                /// </summary>
                private object temporaryGoogleEarthCacheDirectory;

                /// <summary>
                /// Initializes static members of the <see cref="GoogleEarthSyncronization"/> class.
                /// </summary>
                static GoogleEarthSyncronization()
                {
                    // Singleton object lazy initialization
                    InstanceField = new Lazy<GoogleEarthSyncronization>(() => new GoogleEarthSyncronization());
                }

                /// <summary>
                /// Initializes a new instance of the <see cref="GoogleEarthSyncronization"/> class.
                /// </summary>
                private GoogleEarthSyncronization()
                {
                    // The lock object is per instance, and only one instance exists, so it
                    // serializes every OpenGoogleEarth call across threads.
                    this.lockGoogleEarth = new object();
                }

                /// <summary>
                /// Gets the instance of class
                /// </summary>
                public static GoogleEarthSyncronization Instance
                {
                    get
                    {
                        // Lazy<T> created with only a factory uses thread-safe
                        // execution-and-publication mode, so the private constructor runs once
                        // even under concurrent first access.
                        return InstanceField.Value;
                    }
                }

                /// <summary>
                /// Open Google Earth for the specified perspective
                /// </summary>
                public void OpenGoogleEarth()
                {
                    // Lock process
                    lock (this.lockGoogleEarth)
                    {
                        // With no active session the null-conditional chain yields null, and with
                        // no active project the call returns without showing any dialog.
                        ProjectPerspective activePerspective = SessionManager.Instance.ActiveSession?.ProjectManager.ActiveProject;
                        if (activePerspective == null)
                        {
                            return;
                        }

                        // Picks the first registered export whose supported file types have a
                        // primary extension equal to the KML extension resource; if none matches,
                        // the call returns silently.
                        IDataExport dataExport = ServiceProvider.Current.GetExports<IDataExport>().Select(i => i.Value).FirstOrDefault(i => i.SupportedFileTypes.Any(s => s.PrimaryFileExtensionEquals(Resources.Kml_File_Extension)));
                        if (dataExport == null)
                        {
                            return;
                        }

                        TaskDialogKind? taskDialogKind = null;
                        string messageToShow = null;
                        string googleEarthFileName = null;

                        // The check runs under a busy ticket that is disposed when this using
                        // block ends, so any dialog below appears after the busy indicator is
                        // released.
                        using (BusyManager.Instance.GetTicket(typeof(GoogleEarthSyncronization), CheckBusyTicketKey, Resources.ViewData_GoogleEarth_BusyIndicator_Text))
                        {
                            // The project qualifies if any transformation set has owners, any
                            // technical point has a WGS84 position (a null Position counts as
                            // false through == true), or a master transformation set exists; only
                            // then is the executable path looked up.
                            if (activePerspective.TransformationSetProvider.TransformationSets.Any(transformationSet => transformationSet.HasOwners())
                                || activePerspective.QueryCache.TechnicalPoints.Any(tp => tp.Position?.IsWGS84() == true)
                                || activePerspective.TransformationSetProvider.Master != null)
                            {
                                googleEarthFileName = SynchronizeViewConfiguration.GetGoogleEarthExePath();
                                // A null or empty path becomes an error dialog instead of an
                                // export.
                                if (string.IsNullOrEmpty(googleEarthFileName))
                                {
                                    taskDialogKind = TaskDialogKind.Error;
                                    messageToShow = Resources.ViewData_GoogleEarth_Message_InstalationLocationNotFound;
                                }
                            }
                            else
                            {
                                taskDialogKind = TaskDialogKind.Info;
                                messageToShow = Resources.ViewData_GoogleEarth_Message_InvalidData;
                            }
                        }

                        // When both a kind and a message were set, the matching dialog is shown
                        // and the method returns before any export work.
                        if (taskDialogKind.HasValue && !string.IsNullOrEmpty(messageToShow))
                        {
                            if (taskDialogKind.Value == TaskDialogKind.Error)
                            {
                                TaskDialog.ShowError(messageToShow);
                                return;
                            }

                            if (taskDialogKind.Value == TaskDialogKind.Info)
                            {
                                TaskDialog.ShowInfo(messageToShow);
                                return;
                            }
                        }

                        // Export runs under a second busy ticket with its own key, still inside
                        // the lock.
                        using (BusyManager.Instance.GetTicket(typeof(GoogleEarthSyncronization), ExportBusyTicketKey, Resources.ViewData_GoogleEarth_BusyIndicator_Text))
                        {
                            var dataContext = DataContextFactory.FromProject(activePerspective);
                            // Clears the context's CreateExportAuditLogEntry flag for this
                            // temporary export.
                            dataContext.CreateExportAuditLogEntry = false;

                            // The project name, after FileUtils replaces file-name-invalid
                            // characters with '_', names both the temporary folder and the
                            // exported file; e.g. a project named Site 1 is exported into the temp
                            // path combined with Site 1, as Site 1 followed by the extension
                            // resource.
                            string projectFileName = FileUtils.ReplaceInvalidFileNameChars(dataContext.ProjectMetadata.Name, '_');
                            string cacheDirectory = Path.Combine(Path.GetTempPath(), projectFileName);

                            // The folder from the previous call is deleted recursively; when the
                            // project name is unchanged it is the same folder, which is then
                            // recreated empty, so only the latest export remains.
                            if (!string.IsNullOrEmpty((string)this.temporaryGoogleEarthCacheDirectory) && Directory.Exists((string)this.temporaryGoogleEarthCacheDirectory))
                            {
                                Directory.Delete((string)this.temporaryGoogleEarthCacheDirectory, true);
                            }

                            // Stored before the export runs, so even when the export throws, the
                            // next call still deletes this folder.
                            this.temporaryGoogleEarthCacheDirectory = cacheDirectory;
                            if (!Directory.Exists(cacheDirectory))
                            {
                                Directory.CreateDirectory(cacheDirectory);
                            }

                            // The viewer's path is rebuilt from the same folder and file name the
                            // export was given.
                            dataExport.ExportCatalog(projectFileName + Resources.Kml_File_Extension, cacheDirectory, dataContext);
                            string kmlFilePath = Path.Combine(cacheDirectory, projectFileName + Resources.Kml_File_Extension);

                            // With UseShellExecute false, FileName must be the executable path
                            // itself, and the KML path goes on the command line enclosed by
                            // ArgumentDelimiter on both sides.
                            var startInfo = new ProcessStartInfo();
                            startInfo.FileName = googleEarthFileName;
                            startInfo.Arguments = ArgumentDelimiter + kmlFilePath + ArgumentDelimiter;
                            startInfo.UseShellExecute = false;

                            // Telemetry is recorded before the process starts, so a launch that
                            // throws is still counted.
                            TelemetryClient.Instance.TrackFeature(TelemetryFeatureName, TelemetryFeatureAction, null, null);
                            // The returned Process is neither kept nor awaited; the lock is
                            // released right after the launch.
                            Process.Start(startInfo);
                        }
                    }
                }
            }
        }
}
