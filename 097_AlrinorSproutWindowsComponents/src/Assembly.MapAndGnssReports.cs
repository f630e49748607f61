namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    public abstract partial class Assembly
    {
        /// <summary>
        /// Opens the comparison map report.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private static void OpenComparisonMapReport(object obj)
        {
            var commandParameters = (FeaturesReportParameters)obj;

            IEnumerable<IFeature> featuresEnumerable = commandParameters.Features();

            List<IFeature> featList = featuresEnumerable != null
                                          ? featuresEnumerable.Where(item => item != null).ToList()
                                          : null;

            // Null-valued features are already dropped, so OfType only filters by type; an empty
            // selection short-circuits to null and triggers the fallback below.
            List<IComparisonMap> featuresList = featList != null && featList.Count != 0
                                                    ? featList.OfType<IComparisonMap>().ToList()
                                                    : null;

            // Falls back to every comparison map in the query cache when the selection is null,
            // empty, or holds no comparison maps, so the report never starts from an empty list.
            if (featuresList == null || featuresList.Count == 0)
            {
                featuresList = new List<IComparisonMap>(commandParameters.DocumentContext.QueryCache.ComparisonMaps);
            }

#if OTHER_DOMAIN_VERSION
            IProjectDocumentProvider currentProjectDocument = ServiceLocator.Current.GetExport<IProjectDocumentProvider>().Value;

            Alrinor.Sprout.Graphics.Xna.Contracts.ICamera camera = currentProjectDocument == null ? null : currentProjectDocument.ShapeManager.Camera;
            DataCameraModel dataCameraModel;

            if (camera != null)
            {
                // Only reached when the camera is non-null, which also implies the project
                // document provider returned a document.
                Alrinor.Sprout.Graphics.Xna.Contracts.XnaDrawTransformation drawTransformation = currentProjectDocument.ShapeManager.DrawTransformation;
                var lookAtVector = new Alrinor.Sprout.Math.Vector3D(camera.LookAt.X, camera.LookAt.Y, camera.LookAt.Z);
                // The 3D view may work in a transformed draw space; reversing maps the camera
                // points back into data coordinates for the report.
                drawTransformation.Reverse(ref lookAtVector);

                var position = new Alrinor.Sprout.Math.Vector3D(camera.Position.X, camera.Position.Y, camera.Position.Z);
                drawTransformation.Reverse(ref position);

                dataCameraModel = new DataCameraModel
                {
                    IsPerspectiveView = camera.ProjectionType == Alrinor.Sprout.Graphics.Xna.Contracts.ProjectionType.Perspective,
                    LookAt = lookAtVector,
                    Position = position,
                    Scale = camera.Scale,
                    Orientation = camera.Orientation,
                    IsUserCoordinateSystem = true
                };
            }
            else
            {
                // Without an open project view the report gets no camera model.
                dataCameraModel = null;
            }
#else
            // The project view's camera is not handed to the report here, so it gets no camera model.
            DataCameraModel dataCameraModel = null;
#endif

            commandParameters.ShowReport(ReportFactory.GetComparisonMapReportParameters(featuresList, dataCameraModel));
        }

        /// <summary>
        /// Opens the coordinate system report.
        /// </summary>
        /// <param name="arg">The arg.</param>
        private static void OpenCoordinateSystemReport(object arg)
        {
            var parameters = (TransformationSetsReportParameters)arg;

            // The report needs a perspective; without one nothing is shown.
            if (!parameters.TryGetPerspective(out IPerspective perspective))
            {
                return;
            }

            IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> coordinateSystemsEnumerable = parameters.TransformationSets();
            List<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> coordinateSystems = coordinateSystemsEnumerable == null
                                          ? null
                                          : coordinateSystemsEnumerable.ToList();

            // Unlike the feature reports, there is no project-wide fallback: an empty or null
            // selection shows no report.
            if (coordinateSystems == null || coordinateSystems.Count == 0)
            {
                return;
            }

            // The last argument tells the report whether it is built in a project perspective
            // rather than another document context.
            parameters.ShowReport(ReportFactory.GetCoordinateSystemsReportParameters(coordinateSystems, parameters.DocumentContext.UnitSettings.Current, parameters.DocumentContext is ProjectPerspective));
        }

        /// <summary>
        /// Opens the cut fill map report.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private static void OpenCutFillMapReport(object obj)
        {
            // Collecting cut/fill maps and building the report can take time, so the wait cursor
            // stays until the dispatcher is idle again.
            WaitCursor.ShowWaitUntilIdle();

            var commandParameters = (FeaturesReportParameters)obj;

            IEnumerable<IFeature> featuresEnumerable = commandParameters.Features();

            List<IFeature> featList = featuresEnumerable != null
                                          ? featuresEnumerable.Where(item => item != null).ToList()
                                          : null;

            List<ICutFillMap> cutFillMaps = featList != null && featList.Count != 0
                                                ? featList.OfType<ICutFillMap>().ToList()
                                                : null;

            // Same fallback as the comparison map report: a selection with no cut/fill maps
            // reports all cached cut/fill maps.
            if (cutFillMaps == null || cutFillMaps.Count == 0)
            {
                cutFillMaps = new List<ICutFillMap>(commandParameters.DocumentContext.QueryCache.CutFillMaps);
            }

            commandParameters.ShowReport(ReportFactory.GetCutFillMapReportParameters(cutFillMaps));
        }

        /// <summary>
        /// Opens the data source report.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private static void OpenDataSourceReport(object obj)
        {
            var commandParameters = (DataSourceReportParameters)obj;

            // Data source reports are opened only in a project perspective.
            if (!commandParameters.TryGetPerspective(out ProjectPerspective projectPerspective))
            {
                return;
            }

            IQueryCache cache = commandParameters.DocumentContext.QueryCache;

            // One report is opened per selected data source, so selecting three used sources opens
            // three reports.
            foreach (var dataSource in commandParameters.DataSources())
            {
                if (dataSource == null)
                {
                    continue;
                }

                // A data source is reported only if at least one cached object of these kinds
                // references it; unreferenced sources are skipped silently.
                if (cache.TransformationSets.Any(_ => _.DataSource == dataSource)
                 || cache.TPSInstrumentSetups.Any(_ => _.DataSource == dataSource)
                 || cache.GNSSInstrumentSetups.Any(_ => _.DataSource == dataSource)
                 || cache.GNSSTracks.Any(_ => _.DataSource == dataSource)
                 || cache.TPSTraverseApplications.Any(_ => _.DataSource == dataSource)
                 || cache.LibraryTechnicalPoints.Any(_ => _.DataSource == dataSource)
                 || cache.LibraryLines.Any(_ => _.DataSource == dataSource)
                 || cache.LibraryAreas.Any(_ => _.DataSource == dataSource)
                 || cache.LibrarySurfaces.Any(_ => _.DataSource == dataSource)
                 || cache.LevelLineApplications.Any(_ => _.DataSource == dataSource)
                 || cache.LevelMeasureApplications.Any(_ => _.DataSource == dataSource)
                )
                {
                    commandParameters.ShowReport(ReportFactory.GetDataSourceReportParameters(dataSource));
                }
            }
        }

        /// <summary>
        /// Opens the flight report.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private static void OpenFlightReport(object obj)
        {
            var commandParameters = (FlightReportParameters)obj;

            Alrinor.Sprout.Dom.Imaging.IImageGroup imageGroup = commandParameters.ImageGroup?.GetObject();

            // Without a flight image group there is nothing to report.
            if (imageGroup == null)
            {
                return;
            }

            commandParameters.ShowReport(ReportFactory.GetFlightReportParameters(imageGroup, commandParameters.DocumentContext.UnitSettings.Current));
        }

        /// <summary>
        /// Opens the GNSS baseline report.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private static void OpenGNSSBaselineReport(object obj)
        {
            var commandParameters = (MeasurementsReportParameters)obj;
            var measurements = commandParameters.Measurements();

            // Measurements of other kinds are ignored; a null measurement sequence leaves the list
            // null.
            List<Alrinor.Sprout.Dom.Gnss.IGNSSBaseline> baselines =
                measurements?.OfType<Alrinor.Sprout.Dom.Gnss.IGNSSBaseline>().Where(b => b != null).ToList();

            // An empty list is passed as null, leaving the choice of what to show for no selection
            // to the report factory.
            commandParameters.ShowReport(ReportFactory.GetGNSSBaselinesReportParameters(baselines != null && baselines.Count > 0 ? baselines : null));
        }

        /// <summary>
        /// Opens the GNSS interval report.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private static void OpenGNSSIntervalReport(object obj)
        {
            var commandParameters = (GNSSIntervalsReportParameters)obj;

            var intervalsList = commandParameters.GNSSIntervals()?.ToList();

            // As with baselines, an empty or missing interval selection is passed as null rather
            // than as an empty list.
            commandParameters.ShowReport(ReportFactory.GetGNSSIntervalReportParameters(intervalsList != null && intervalsList.Count > 0 ? intervalsList : null));
        }
    }
}
