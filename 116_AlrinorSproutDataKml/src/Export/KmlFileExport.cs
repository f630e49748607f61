/*
 * Builds a KML tree on the inherited Kml root in one of three ways: a collapsed document whose
 * network link keeps reloading a camera file, a full export, or a single placemark carrying only a
 * LookAt viewpoint for a virtual camera. Each of the three public builders replaces Kml.Feature
 * when it finishes, so the last one to complete decides the output. Export first stores the
 * context, its caches and code table in fields and then calls the folder builders in a fixed
 * order. It nests their folders under the library folder, adds the library and source folders to
 * the document and adds a logo overlay. Two static helpers turn vertices into local-grid positions
 * or into WGS84 vectors in degrees.
 */
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using SharpKml.Base;
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Folder = SharpKml.Dom.Folder;

namespace Alrinor.Sprout.Data.Kml.Export
{
    internal partial class KmlFileExport : KmlFile
    {
        /// <summary>
        /// Shared by all instances; ExportVirtualCamera writes a warning and stops whenever a
        /// position cannot be resolved.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetLogger(nameof(KmlFileExport));

        private readonly IDictionary<string, Style> listStyles = new Dictionary<string, Style>();

        /// <summary>
        /// Export directory; Export combines it with the images folder name to locate the logo for
        /// the screen overlay.
        /// </summary>
        private readonly string path;

        private readonly IDictionary<string, Style> styles = new Dictionary<string, Style>();

        private object areaSchema;

        private DataContext dataContext;

        private object dataSourceSchema;

        private Document document;

        private object entityRepresentationProvider;

        private object gnssBaselineSchema;

        private Folder gnssChains;

        private object gnssInstrumentSetupSchema;

        private Folder gnssProcessesBaselines;

        private Folder library;

        private Folder linesAndAreas;

        private object lineSchema;

        private int nonLibrarySurfaceIndex;

        private Folder points;

        private object queryCache;

        private Folder source;

        private Folder surfaces;

        private object surfaceSchema;

        private object technicalPointSchema;

        private object tpsInstrumentSetupSchema;

        private object tpsMeasurementSchema;

        /// <summary>
        /// Only an empty Kml root is created here; content appears once one of the public builders
        /// runs.
        /// </summary>
        public KmlFileExport(string path)
        {
            this.Kml = new SharpKml.Dom.Kml();

            this.path = path;
        }

        public CodeLookupTable CodeLookupTable { get; set; }

        /// <summary>
        /// The resulting document is collapsed and holds one network link that flies the view to
        /// the linked file and reloads it every second.
        /// </summary>
        public void CreateSyncronizationFile(string syncronizationCameraExportFile)
        {
            // An empty name is rejected with the same exception type as null.
            if (string.IsNullOrEmpty(syncronizationCameraExportFile))
            {
                throw new ArgumentNullException(nameof(syncronizationCameraExportFile));
            }

            this.document = new Document { Name = Alrinor.Sprout.Data.Kml.Properties.Resources.Folder_Export_Default, Open = false };

            this.document.StyleUrl = this.GetOrCreateListStyleUri(Alrinor.Sprout.Data.Kml.Properties.Resources.Style_ScreenOverlay);

            var networkLink = new NetworkLink { FlyToView = true };

            // The name must form a valid relative URI, otherwise the Uri constructor throws
            // UriFormatException.
            networkLink.Link = new Link
            {
                Href = new Uri(syncronizationCameraExportFile, UriKind.Relative),
                RefreshMode = SharpKml.Dom.RefreshMode.OnInterval,
                RefreshInterval = 1,
            };

            this.document.AddFeature(networkLink);

            this.Kml.Feature = this.document;
        }

        /// <summary>
        /// All context-derived fields and the code table are assigned before any Create* call, so
        /// they are in place before the folders are built.
        /// </summary>
        public void Export(DataContext context, ref ExportResult exportResult)
        {
            this.dataContext = context ?? throw new ArgumentNullException(nameof(context));

            this.entityRepresentationProvider = context.EntityRepresentationProvider;

            this.queryCache = context.QueryCache;

            this.document = new Document { Open = true };

            this.document.StyleUrl = this.GetOrCreateListStyleUri(Alrinor.Sprout.Data.Kml.Properties.Resources.Style_ScreenOverlay);

            this.library = this.CreateFolder(Alrinor.Sprout.Data.Kml.Properties.Resources.Folder_Library, Alrinor.Sprout.Data.Kml.Properties.Resources.Style_Library);

            this.library.Open = true;

            this.source = this.CreateFolder(Alrinor.Sprout.Data.Kml.Properties.Resources.Folder_Source, Alrinor.Sprout.Data.Kml.Properties.Resources.Style_Source);

            this.source.Open = true;

            this.CodeLookupTable = context.CodeLookupTable;

            // The code table is optional; when the context supplies none, initialization is
            // skipped and export continues.
            this.CodeLookupTable?.Initialize();

            this.CreatePoints();

            this.library.AddFeature(this.points);

            this.CreateLinesAndAreas();

            this.library.AddFeature(this.linesAndAreas);

            this.CreateSurfaces();

            this.library.AddFeature(this.surfaces);

            this.CreateGNSSProcessedBaselines();

            this.library.AddFeature(this.gnssProcessesBaselines);

            this.CreateGNSSChains();

            this.TryAddFeature(this.library, this.gnssChains);

            this.CreateDataSource();

            this.TryAddFeature(this.document, this.library);

            this.TryAddFeature(this.document, this.source);

            // Folder and file name come from resources and are combined with the export directory.
            var imageFolder = Path.Combine(this.path, Alrinor.Sprout.Data.Kml.Properties.Resources.Folder_Images);

            var logoFile = Path.Combine(imageFolder, Alrinor.Sprout.Data.Kml.Properties.Resources.Filename_Logo);

            // MakeRelativeUri treats a base without a trailing slash as a file, so for a folder
            // C:\out\images and a file C:\out\images\logo.png the Href becomes images/logo.png,
            // relative to the export directory.
            var screenOverlay = new ScreenOverlay
            {
                Icon = string.IsNullOrEmpty(logoFile) ? null : new Icon { Href = new Uri(imageFolder).MakeRelativeUri(new Uri(logoFile)) },
            };

            screenOverlay.StyleUrl = this.GetOrCreateListStyleUri(Alrinor.Sprout.Data.Kml.Properties.Resources.Style_ScreenOverlay);

            // The logo is 300 by 50 pixels; its top-left corner (origin 0,1) is pinned at 1% from
            // the left and 1% from the top of the screen.
            screenOverlay.Size = new SizeVector { X = 300, Y = 50, XUnits = Unit.Pixel, YUnits = Unit.Pixel };

            screenOverlay.Screen = new ScreenVector { X = 0.01, Y = 0.99, XUnits = Unit.Fraction, YUnits = Unit.Fraction };

            screenOverlay.Origin = new OverlayVector { X = 0, Y = 1, XUnits = Unit.Fraction, YUnits = Unit.Fraction };

            screenOverlay.RotationOrigin = new RotationVector { X = 0, Y = 0, XUnits = Unit.Fraction, YUnits = Unit.Fraction };

            this.document.AddFeature(screenOverlay);

            this.Kml.Feature = this.document;

            // A null result still leaves the finished KML in place; only the HasData flag is
            // skipped.
            if (exportResult == null)
            {
                return;
            }

            // HasData is set once any of these folders holds a feature; processed baselines alone
            // do not count, and the flag is never set back to false here.
            if ((this.points != null && this.points.Features.Any())
                || (this.linesAndAreas != null && this.linesAndAreas.Features.Any())
                || (this.surfaces != null && this.surfaces.Features.Any())
                || (this.gnssChains != null && this.gnssChains.Features.Any())
                || (this.source != null && this.source.Features.Any()))
            {
                exportResult.HasData = true;
            }
        }

        /// <summary>
        /// Camera and look-at coordinates are treated as local-CRS points and converted to WGS84;
        /// if either conversion or the geometry step fails, a warning is logged and Kml.Feature
        /// keeps its previous value.
        /// </summary>
        public void ExportVirtualCamera(DataCameraModel cameraModel, DataContext context)
        {
            if (cameraModel == null)
            {
                throw new ArgumentNullException(nameof(cameraModel));
            }

            var cameraPoint = new Position(cameraModel.Position, Alrinor.Sprout.Geometry.Contracts.DimensionKind.Dimension3);

            cameraPoint.CRS = CoordinateReferenceSystem.Local;

            var cameraPosition = new ExtendedPosition(new TechnicalPoint { Position = cameraPoint }, context?.DataSource, context?.TransformationSetProvider);

            if (cameraPosition.WGS84EllipsoidalPosition == null)
            {
                Logger.Warn(Alrinor.Sprout.Data.Kml.Properties.Resources.ExceptionHeading_MissingCamera, cameraModel.Position);

                return;
            }

            var lookAtPoint = new Position(cameraModel.LookAt, Alrinor.Sprout.Geometry.Contracts.DimensionKind.Dimension3);

            lookAtPoint.CRS = CoordinateReferenceSystem.Local;

            var lookAtPosition = new ExtendedPosition(new TechnicalPoint { Position = lookAtPoint }, context?.DataSource, context?.TransformationSetProvider);

            IPosition lookAtWGSPosition = lookAtPosition.WGS84EllipsoidalPosition;

            if (lookAtWGSPosition == null)
            {
                Logger.Warn(Alrinor.Sprout.Data.Kml.Properties.Resources.ExceptionHeading_MissingLookAt, cameraModel.LookAt);

                return;
            }

            // The call gets the look-at position first and the camera second and fills distance,
            // bearing and the third angle through ref.
            double distance = 0, bearing = 0, elevation = 0;

            if (!Numerics.ComputeAzimuthDistanceZenith(lookAtWGSPosition, cameraPosition.WGS84EllipsoidalPosition, ref distance, ref bearing, ref elevation))
            {
                Logger.Warn(Alrinor.Sprout.Data.Kml.Properties.Resources.ExceptionHeading_LookAtInconsistent);

                return;
            }

            // When the camera is offset horizontally from the target, the bearing is turned by
            // half a turn (for example 0.5 rad becomes 0.5 + π); when it stands exactly above the
            // target, the bearing is undefined, so the camera's X rotation supplies the heading
            // offset instead.
            if (!cameraModel.LookAt.X.IsEqual(cameraModel.Position.X) || !cameraModel.LookAt.Y.IsEqual(cameraModel.Position.Y))
            {
                bearing = bearing.AddAngle(System.Math.PI);
            }
            else if (!cameraModel.Rotation.X.IsZero())
            {
                bearing = bearing.AddAngle(cameraModel.Rotation.X);
            }

            // Altitude is fixed at 0, the third computed angle becomes the tilt, and the computed
            // distance becomes the range from the look-at point.
            var lookAt = new LookAt
            {
                Latitude = lookAtWGSPosition.Latitude.ToAngleInUnit(AngularUnit.Degree),
                Longitude = lookAtWGSPosition.Longitude.ToAngleInUnit(AngularUnit.Degree),
                Altitude = 0,
                Heading = bearing.ToAngleInUnit(AngularUnit.Degree),
                Tilt = elevation.ToAngleInUnit(AngularUnit.Degree),
                Range = distance,
            };

            // Any earlier document is replaced by a bare placemark that holds only this viewpoint.
            this.Kml.Feature = new Placemark { Viewpoint = lookAt };
        }

        /// <summary>
        /// Dispatches on the vertex's runtime type in this order: technical point, IPosition,
        /// Point3; any other type, including null, yields null.
        /// </summary>
        private static IPosition GetLocalGridPosition(OrdinateProvider dataSource, ITransformationSetProvider transformationSetProvider, ICoordinateReferenceSystem crs, object vertex)
        {
            var technicalPoint = vertex as ITechnicalPoint;

            if (technicalPoint != null)
            {
                IPosition pointPosition = technicalPoint.Position;

                // A technical point already on the local grid is returned as is, without a
                // transformation.
                if (pointPosition.IsLocalGrid())
                {
                    return pointPosition;
                }

                return transformationSetProvider.TransformToLocalGrid(technicalPoint).StripExtendedPosition;
            }

            var position = vertex as IPosition;

            if (position != null)
            {
                return transformationSetProvider.TransformToLocalGrid(dataSource, position).StripExtendedPosition;
            }

            // A Point3 has no CRS of its own, so it is wrapped in a Position and given the crs
            // argument before it is transformed with the data source.
            var point3 = vertex as Point3;

            if (point3 == null)
            {
                return null;
            }

            var localPosition = new Position(point3);

            localPosition.CRS = crs;

            return transformationSetProvider.TransformToLocalGrid(dataSource, localPosition).StripExtendedPosition;
        }

        /// <summary>
        /// Returns latitude and longitude in degrees plus height; conversion to WGS84 runs only
        /// when the point is not already ellipsoidal WGS84, and null comes back when that
        /// conversion yields no position.
        /// </summary>
        private static Vector GetVector(DataContext dataContext, ITechnicalPoint technicalPoint)
        {
            IPosition position = technicalPoint.Position;

            if (!position.IsWGS84Ellipsoidal())
            {
                position = new ExtendedPosition(technicalPoint, dataContext?.DataSource, dataContext?.TransformationSetProvider).WGS84EllipsoidalPosition;
            }

            if (position == null)
            {
                return null;
            }

            return new Vector(position.Latitude.ToAngleInUnit(AngularUnit.Degree), position.Longitude.ToAngleInUnit(AngularUnit.Degree), position.Height);
        }
    }
}
