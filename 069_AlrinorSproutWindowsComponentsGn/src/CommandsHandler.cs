/*
 * Creates SmartNet virtual reference stations (VRS) for the GNSS tracks selected in a document and
 * imports the downloaded data back into that document. CanCreateGNSSVRS gates the command: it
 * checks the selection and whether a data provider is logged in, connected and subscribed.
 * CreateGNSSVRS then hands the work to a background task. That task walks the candidate providers.
 * For each provider that connects, it builds either one VRS per track or one per merged occupation
 * window, using an averaged setup position and an observation rate snapped to the allowed VRS
 * rates. Creations run in parallel and import their file on success, and error texts are gathered
 * into one dialog after the busy ticket is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    /// <summary>
    /// Has only static members. The two internal methods are the command entry points, and every
    /// other member is part of the pipeline they drive.
    /// </summary>
    internal abstract class CommandsHandler
    {
        /// <summary>
        /// Provider names used as keys into SmartNetConnectionManager. When a command names no
        /// provider, both of these are tried, default first.
        /// </summary>
        private const string DefaultGnssDataProvider = "Default GNSS data provider";
        private const string AlternativeGnssDataProvider = "Grab data found in *.job files";
        /// <summary>
        /// Joins the VRS name prefix and a track's point id in per-track mode, so prefix "VRS" and
        /// point "P1" give "VRS_P1".
        /// </summary>
        private const string UniqueNameSeparator = "_";
        /// <summary>
        /// Key under which the busy ticket for the whole create-and-download run is registered.
        /// </summary>
        private const string CreateVRSTicketKey = "CreateGNSSVirtualReferenceStation";

        /// <summary>
        /// Command predicate. It returns false without parameters of the expected type, without a
        /// document, or without a selected GNSS track. An explicitly named provider is checked on
        /// its own; otherwise the command is enabled if either built-in provider can download
        /// SmartNet data.
        /// </summary>
        internal static bool CanCreateGNSSVRS(object arg)
        {
            var param = arg as CreateGNSSVRSCommandParameters;
            if(param == null)
                return false;

            if(param.DocumentContext == null)
                return false;

            if(!param.DocumentContext.SelectionManager.IsTypeSelected<IGNSSTrack>())
                return false;

            var dataProvider = param.GNSSDataProvider;
            if(!string.IsNullOrEmpty(dataProvider))
                return GnssDataProviderAllowsDownloadOfSmartNetData(dataProvider);

            if(GnssDataProviderAllowsDownloadOfSmartNetData(DefaultGnssDataProvider))
                return true;

            return GnssDataProviderAllowsDownloadOfSmartNetData(AlternativeGnssDataProvider);
        }

        /// <summary>
        /// Returns at once while the work runs on the thread pool, and faults are logged by the
        /// continuation rather than thrown here. Parameters of the wrong type throw before any task
        /// starts.
        /// </summary>
        internal static void CreateGNSSVRS(object obj)
        {
            var param = obj as CreateGNSSVRSCommandParameters;
            if(param == null)
                throw new ArgumentNullException(nameof(obj));

            // Create and download VRS data asynchronously.
            Task.Run(() => CreateAndDownloadGNSSVRS(param)).ContinueWithErrorLogging();
        }

        /// <summary>
        /// The parameter is typed object but is cast to string, so a non-string argument fails the
        /// cast. The result is true only when a client context exists, its login did not fail, a
        /// connection succeeds and the client reports a virtual RINEX subscription.
        /// </summary>
        private static bool GnssDataProviderAllowsDownloadOfSmartNetData(object gnssDataProvider)
        {
            if(string.IsNullOrEmpty((string)gnssDataProvider))
                return false;

            if(SmartNetConnectionManager.Instance.TryGetSmartNetClientContext((string)gnssDataProvider, out var context))
            {
                // A recorded failed login rules the provider out without any connection attempt.
                if(context.LoginResult == false)
                    return false;

                if(SmartNetConnectionManager.Instance.TryConnect((string)gnssDataProvider))
                    return context.SmartNetClient.HasVRinexSubscription();
            }

            return false;
        }

        /// <summary>
        /// A non-zero rate in the settings is returned unchanged. Otherwise the smallest track
        /// logging rate is raised to at least the second allowed VRS rate, then snapped to the
        /// nearest allowed rate, with ties going up. For example, with allowed rates of 1000 and
        /// 5000 ms and a minimum logging rate of 2000 ms, rounding down gives 1000 (distance 1000)
        /// and rounding up gives 5000 (distance 3000), so 1000 is returned. When the settings rate
        /// is zero, observationRates needs at least one value for Min.
        /// </summary>
        private static int CoerceObservationRate(IGNSSVRSSettings settings, IEnumerable<int> observationRates)
        {
            if(settings.ObservationSamplingRateMsec != 0)
                return settings.ObservationSamplingRateMsec;

            var allowedObservationRates = GnssSettingsAdvancedViewModel.VRSSamplingRates;

            var userRate = System.Math.Max(observationRates.Min(), allowedObservationRates[1]);

            // Both bounds include equality, so a rate that is already allowed has zero distance on
            // both sides and is returned as is.
            var roundDown = allowedObservationRates.Where(c => c <= userRate).Max();
            var roundUp = allowedObservationRates.Where(c => c >= userRate).Min();

            var differenceDown = userRate - roundDown;
            var differenceUp = roundUp - userRate;

            if(differenceUp <= differenceDown)
                return roundUp;

            return roundDown;
        }

        /// <summary>
        /// Combined mode uses one VRS position computed from all tracks together but creates one
        /// VRS per merged time window. It returns null when there are no tracks or nothing failed,
        /// and an error text otherwise.
        /// </summary>
        private static async Task<string> CreateAndDownloadCombinedGNSSVRS(IDocumentContext documentContext,
                                                                           string gnssDataProvider,
                                                                           IList<IGNSSTrack> tracks,
                                                                           IGNSSVRSSettings settings)
        {
            // Returning here also keeps GroupAndMergeIntervals from running with no tracks, where
            // it would still emit a default pair.
            if(tracks.Count == 0)
                return null;

            var paramInfo = GetGNSSVRSParametersInfo(documentContext, tracks, settings);
            // Without a usable WGS84 position no request can be sent, so the whole combined run
            // ends with this message.
            if(paramInfo.PositionEllipsoidal == null)
                return Resources.GNSSVRS_CannotCalculateAveragePosition;

            // Groups intervals if they are close enough to each other.
            var groupedIntervals = GroupAndMergeIntervals(tracks, TimeSpan.FromMinutes(30));

            // Calculate unique names for each grouped interval to avoid name collisions.
            var uniqueNames = GetNextUniqueNamesForTimeIntervals(documentContext,
                                                                 settings.VRSStationName,
                                                                 groupedIntervals);

            // Create a new SmartNET VRS for each pair of time intervals and import it in parallel.
            var asyncResults = await Task.WhenAll(
                                   groupedIntervals.Select(
                                       c => CreateGNSSVRSAndImport(documentContext,
                                                                   gnssDataProvider,
                                                                   uniqueNames[c],
                                                                   c.Item1,
                                                                   c.Item2,
                                                                   paramInfo.PositionEllipsoidal,
                                                                   paramInfo.ObservationRate)));

            // WhenAll waits for every window's create-and-import, so one failure does not stop the
            // others; the results are reduced to one message afterwards.
            return GetErrorOrDefault(asyncResults);
        }

        /// <summary>
        /// Chooses per-track or combined creation from the MultipleVRS setting. Both paths return
        /// null on success or an error text.
        /// </summary>
        private static async Task<string> CreateAndDownloadGNSSVirtualRinexData(IDocumentContext documentContext,
                                                                                string gnssDataProvider,
                                                                                IGNSSVRSSettings settings,
                                                                                IList<IGNSSTrack> tracks)
        {
            if(settings.MultipleVRS)
                return await CreateAndDownloadMultipleGNSSVRS(documentContext, gnssDataProvider, tracks, settings);

            return await CreateAndDownloadCombinedGNSSVRS(documentContext, gnssDataProvider, tracks, settings);
        }

        /// <summary>
        /// This is started from Task.Run, so its exceptions are observed by the caller's
        /// continuation.
        /// </summary>
        private static async Task CreateAndDownloadGNSSVRS(object parameter)
        {
            // Collects one line of error text per provider run. The text is shown only after the
            // using block ends, so the busy ticket is released before the dialog appears.
            var errorList = new StringBuilder();

            using(var ticket = BusyManager.Instance.GetTicket(typeof(CommandsHandler),
                                                              CreateVRSTicketKey,
                                                              Resources.GNSSVRS_CreatingVRS))
            {
                var param = parameter as CreateGNSSVRSCommandParameters;
                // Without a project perspective the run ends silently, with no dialog.
                var project = param.DocumentContext?.Perspective as ProjectPerspective;
                if(project == null)
                    return;

                var settings = GetGNSSSettings(project);
                // The selected tracks are captured once and reused for every provider.
                var tracks = param.DocumentContext.SelectionManager.SelectedEntities.OfType<IGNSSTrack>().ToList();
                // With no provider named, both built-in providers are tried in turn. Each one that
                // connects runs a full creation, and errors from each are collected.
                var dataProviders = new List<string> {DefaultGnssDataProvider, AlternativeGnssDataProvider};
                if(!string.IsNullOrEmpty(param.GNSSDataProvider))
                    dataProviders = new List<string> {param.GNSSDataProvider};

                foreach(var currentDataProvider in dataProviders)
                {
                    // Providers that cannot connect are skipped and add nothing to the error list.
                    if(!SmartNetConnectionManager.Instance.TryConnect(currentDataProvider))
                        continue;

                    var result = await CreateAndDownloadGNSSVirtualRinexData(param.DocumentContext,
                                                                             currentDataProvider,
                                                                             settings,
                                                                             tracks);

                    if(!string.IsNullOrEmpty(result))
                        errorList.AppendLine(result);
                }
            }

            if(errorList.Length > 0)
                TaskDialog.ShowError(errorList.ToString());
        }

        /// <summary>
        /// Per-track mode gives each selected track its own averaged position, its own occupation
        /// window and a name built from its point id. It returns null if every creation succeeds,
        /// otherwise an error text.
        /// </summary>
        private static async Task<string> CreateAndDownloadMultipleGNSSVRS(IDocumentContext documentContext,
                                                                           string gnssDataProvider,
                                                                           IList<IGNSSTrack> gnssTracks,
                                                                           IGNSSVRSSettings settings)
        {
            ServiceResult<ISmartNetFileInfo>[] asyncResults;

            // Calculate unique names for each VRS.
            var uniqueNames = GetNextUniqueNamesForTracks(documentContext,
                                                          settings.VRSStationName,
                                                          gnssTracks);

            // Create a new SmartNET VRS and import it for each GNSS track in parallel.
            var tasks = gnssTracks.Select(CreateVRSAndImportFunc);
            // Select is lazy, so WhenAll enumerates it here. The local function runs once per
            // track at this point, and all requests overlap.
            asyncResults = await Task.WhenAll(tasks);

            return GetErrorOrDefault(asyncResults);

            // Captures documentContext, settings and uniqueNames. A track without a usable
            // position yields an already completed failed result instead of a request, so
            // GetErrorOrDefault counts it like any other failure.
            Task<ServiceResult<ISmartNetFileInfo>> CreateVRSAndImportFunc(IGNSSTrack gnssTrack)
            {
                var paramInfo = GetGNSSVRSParametersInfo(documentContext, new[] {gnssTrack}, settings);
                if(paramInfo.PositionEllipsoidal == null)
                    return Task.FromResult(new ServiceResult<ISmartNetFileInfo>(null,
                                                                                Resources
                                                                                    .GNSSVRS_CannotCalculateAveragePosition));

                var uniqueName = uniqueNames[gnssTrack];
                var startOfOccupation = gnssTrack.StartOfOccupation;
                var endOfOccupation = gnssTrack.EndOfOccupation();
                return CreateGNSSVRSAndImport(documentContext,
                                              gnssDataProvider,
                                              uniqueName,
                                              startOfOccupation,
                                              endOfOccupation,
                                              paramInfo.PositionEllipsoidal,
                                              paramInfo.ObservationRate);
            }
        }

        /// <summary>
        /// Asks the provider's SmartNet client to create a VRS at the given position and time span.
        /// If creation reports no errors, it downloads and imports the resulting file under the
        /// same name. Only the creation result is returned; the import is awaited but its outcome
        /// is not part of the result.
        /// </summary>
        private static async Task<ServiceResult<ISmartNetFileInfo>> CreateGNSSVRSAndImport(IDocumentContext documentContext,
                                                                                           string gnssDataProvider,
                                                                                           string name,
                                                                                           GPSTime startTime,
                                                                                           GPSTime endTime,
                                                                                           IPosition position,
                                                                                           int observationRate)
        {
            ServiceResult<ISmartNetFileInfo> result;
            var cts = new CancellationTokenSource();

            // When the provider has no client context, a result is built directly without
            // contacting any service.
            if(SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(gnssDataProvider,
                                                                              out var smartNetClientContext))
            {
                // X is passed as latitude and Y as longitude, both in decimal degrees, and a NaN
                // height is sent as 0.
                var createResult = await smartNetClientContext.SmartNetClient.CreateVirtualReferenceStation(startTime,
                                                                                                             endTime,
                                                                                                             position
                                                                                                                .X
                                                                                                                .ToLatitudeInUnit(AngularUnit
                                                                                                                                .DecimalDegrees),
                                                                                                             position
                                                                                                                .Y
                                                                                                                .ToLongitudeInUnit(AngularUnit
                                                                                                                                .DecimalDegrees),
                                                                                                             double
                                                                                                                .IsNaN(position
                                                                                                                            .Z)
                                                                                                                 ? 0d
                                                                                                                 : position
                                                                                                                     .Z,
                                                                                                             name,
                                                                                                             observationRate,
                                                                                                             cts.Token);

                result = createResult;
            }
            else
            {
                return new ServiceResult<ISmartNetFileInfo>(null, true, null);
            }

            if(!result.HasErrors)
            {
                // Reached only when creation succeeded. The created file info becomes the single
                // item to fetch, and the start time is passed as a UTC DateTime along with the
                // station name.
                var importCts = new CancellationTokenSource();

                await ServiceProvider
                      .Current
                      .GetExport<IGNSSRemoteFilesProvider>()
                      .Value
                      .GetAndImport(documentContext,
                                    gnssDataProvider,
                                    new List<ISmartNetFileInfo> {result.Result},
                                    name,
                                    startTime.ToDateTime(DateTimeKind.Utc),
                                    importCts.Token);
            }

            return await Task.FromResult(result);
        }

        /// <summary>
        /// Reduces the parallel results to one message: null when none failed, otherwise the
        /// message of the first failed result in array order, or a generic text if that message is
        /// empty. For example, results [ok, failed with "", failed with "timeout"] return the
        /// generic text, because only the first failure's message is read.
        /// </summary>
        private static string GetErrorOrDefault(ServiceResult<ISmartNetFileInfo>[] results)
        {
            if(!results.Any(r => r.HasErrors))
                return null;

            var errors =
                results.Where(r => r.HasErrors).Select(c => c.ErrorMessage).FirstOrDefault();

            if(!string.IsNullOrEmpty(errors))
                return errors;

            return Resources.GNSSVRS_CreateFailed_MultipleErrorsMessage;
        }

        /// <summary>
        /// Falls back in three steps. With no perspective it returns the default VRS settings.
        /// Otherwise it takes the project's Current settings, or its Default settings when Current
        /// is null. If the chosen project settings carry no VRS settings, it returns the defaults
        /// again.
        /// </summary>
        private static IGNSSVRSSettings GetGNSSSettings(ProjectPerspective perspective)
        {
            if(perspective == null)
                return (IGNSSVRSSettings)GNSSVRSSettings.Default;

            var projectGNSSSettings = perspective.ProjectSettings.Current ??
                                      perspective.ProjectSettings.Default;

            return (IGNSSVRSSettings)(projectGNSSSettings.GNSSVRSSettings ??
                                      GNSSVRSSettings.Default);
        }

        /// <summary>
        /// Builds the VRS inputs from tracks. The position is a WGS84 ellipsoidal point averaged
        /// over the tracks' setup points. The observation rate comes from the settings or from the
        /// tracks' logging rates. The position is null when it cannot be determined, and callers
        /// turn that into an error.
        /// </summary>
        private static (IPosition PositionEllipsoidal, int ObservationRate) GetGNSSVRSParametersInfo(IDocumentContext documentContext,
                                                                                                     IEnumerable<IGNSSTrack>
                                                                                                         gnssTracks,
                                                                                                     IGNSSVRSSettings settings)
        {
            var allIntervals = new List<IGNSSInterval>();

            ExtendedPosition positionEllipsoidal = null;
            var technicals = new List<ITechnicalPoint>();

            foreach(var track in gnssTracks)
            {
                // Logging rates of every interval of every track feed the observation rate,
                // whether or not the track contributes a position.
                allIntervals.AddRange(documentContext.QueryCache.GNSSTrackToGNSSIntervals[track]);

                var tmp = new List<ITechnicalPoint>();
                foreach(var setup in documentContext.QueryCache.GNSSTrackToGNSSInstrumentSetups[track])
                {
                    var technical = setup.TechnicalPoint;
                    // Prefers the setup's technical point and falls back to its setup technical
                    // point when the first is missing or lacks XY. Setups with neither are
                    // ignored.
                    if(technical == null || !technical.Position.HasXY())
                        technical = setup.SetupTechnicalPoint;

                    // Each point is wrapped as a setup point tagged with the track's data source,
                    // so averaging can convert it from its own source.
                    if(technical != null && technical.Position.HasXY())
                        tmp.Add(new VirtualTechnicalPoint
                                {
                                    DataSource = track.DataSource,
                                    Position = technical.Position,
                                    PointRole = PointRole.Setup
                                });
                }

                // A track's initial position counts only when the track has no usable setup point.
                // It is first converted to WGS84 ellipsoidal through the document perspective, and
                // if that result has no XY the track contributes nothing.
                if(tmp.Count == 0 && track.InitialPosition != null)
                {
                    var initialPosition = new ExtendedPosition(track.InitialPosition,
                                                               track.DataSource,
                                                               documentContext.Perspective);
                    if(initialPosition.WGS84EllipsoidalPosition != null &&
                       initialPosition.WGS84EllipsoidalPosition.HasXY())
                        technicals.Add(new VirtualTechnicalPoint
                                       {
                                           DataSource = track.DataSource,
                                           Position = initialPosition.WGS84EllipsoidalPosition,
                                           PointRole = PointRole.Setup
                                       });
                }
                else
                    technicals.AddRange(tmp);
            }

            // ReSharper disable once JoinDeclarationAndInitializer
            IPosition averagePositionEllipsoidal;
            DateTime averageDateTime;
            IDataSource dataSource;
            TechnicalPointFlags stats;
            IList<IAveragePoint> individualPoints;

            // A single point is used without averaging, and zero points leave the position null.
            if(technicals.Count == 1)
            {
                var extendedAvg = new ExtendedTechnicalPoint(technicals[0], documentContext.Perspective);
                if(extendedAvg.Position.WGS84EllipsoidalPosition.HasXY())
                    positionEllipsoidal = extendedAvg.Position;
            }
            else if(technicals.Count > 1)
            {
                // The averaging object is disposed after use. If the calculation fails, the
                // position stays null.
                using(var pointAveraging = GetPointAveraging(documentContext))
                {
                    if(pointAveraging != null &&
                       pointAveraging.CalculateAveragePosition(technicals,
                                                               out averagePositionEllipsoidal,
                                                               out averageDateTime,
                                                               out dataSource,
                                                               out stats,
                                                               out individualPoints))
                        positionEllipsoidal = new ExtendedPosition(averagePositionEllipsoidal,
                                                                   dataSource,
                                                                   documentContext.Perspective);
                }
            }

            var observationRate =
                CoerceObservationRate(settings,
                                      allIntervals.Select(c => (int)c.LoggingRate.TotalMilliseconds));

            // This final XY check covers every branch above, so callers only need to test for
            // null.
            return (positionEllipsoidal?.WGS84EllipsoidalPosition?.HasXY() == true
                        ? positionEllipsoidal.WGS84EllipsoidalPosition
                        : null, observationRate);
        }

        /// <summary>
        /// Names each merged window from the same prefix, avoiding every point id of the existing
        /// instrument setups. Keys are the window tuples boxed as object, and value-tuple equality
        /// lets the caller look them up with its own copies.
        /// </summary>
        private static Dictionary<object, string> GetNextUniqueNamesForTimeIntervals(IDocumentContext context,
                                                                                     string namePrefix,
                                                                                     IEnumerable<(GPSTime Item1,
                                                                                         GPSTime Item2)>
                                                                                         enumerable)
        {
            var existingNames = context.QueryCache.GNSSInstrumentSetups.Select(s => s.PointId()).ToHashSet();
            var result = new Dictionary<object, string>();

            foreach(var intervalPair in enumerable)
            {
                var name = NumberedNameBuilder.GetThisOrNextName(namePrefix, existingNames);
                result.Add(intervalPair, name);
                // Adding each issued name to the set keeps later windows in the same call from
                // receiving it again.
                existingNames.Add(name);
            }

            return result;
        }

        /// <summary>
        /// Each track's base name is the prefix, the separator and the point id of its first setup,
        /// or the track name when it has no setup. A number is appended only if the name is taken.
        /// Every issued name joins the set, so two tracks with the same point id still get
        /// different names.
        /// </summary>
        private static Dictionary<IGNSSTrack, string> GetNextUniqueNamesForTracks(IDocumentContext context,
                                                                                  string namePrefix,
                                                                                  IList<IGNSSTrack> tracks)
        {
            var result = new Dictionary<IGNSSTrack, string>();
            var existingNames = context.QueryCache.GNSSInstrumentSetups.Select(s => s.PointId()).ToHashSet();

            foreach(var track in tracks)
            {
                var setup = context.QueryCache.GNSSTrackToGNSSInstrumentSetups[track].FirstOrDefault();
                var pointId = setup?.PointId() ?? track.Name;
                var name = NumberedNameBuilder.AppendNumberIfNameExits(namePrefix + UniqueNameSeparator + pointId,
                                                                       existingNames);

                result.Add(track, name);
                existingNames.Add(name);
            }

            return result;
        }

        /// <summary>
        /// The caller owns and disposes the returned object. With a transformation set provider,
        /// points are converted from their own data source into whatever CRS the averaging asks
        /// for. Without one, the evaluator argument is null and no conversion delegate is set.
        /// </summary>
        private static PointAveraging GetPointAveraging(IDocumentContext documentContext)
        {
            var transformationSetProvider = ((IPerspective)documentContext.Perspective).TransformationSetProvider;

            var result = new PointAveraging(transformationSetProvider?.MasterTransformationSetEvaluator,
                                            double.MaxValue,
                                            double.MaxValue,
                                            false);

            if(transformationSetProvider != null)
            {
                result.CoordinateConversion = (crs, point) =>
                                              {
                                                  var tp = point.TechnicalPoint;
                                                  return transformationSetProvider
                                                      .Convert(tp.DataSource, tp.Position).ToCRS(crs);
                                              };
            }

            return result;
        }

        /// <summary>
        /// Sorts occupation windows by start and drops windows that end within the current one. A
        /// window is merged into the current one when it starts before the current end plus the
        /// tolerance. With 30 minutes, 10:00–11:00 and 11:20–12:00 merge into 10:00–12:00 because
        /// 11:20 is before 11:30, while 12:40–13:00 starts after 12:30 and stays separate. The
        /// output is in start order with no repeats.
        /// </summary>
        private static List<(GPSTime Item1, GPSTime Item2)> GroupAndMergeIntervals(IEnumerable<IGNSSTrack> tracks,
                                                                                   TimeSpan mergeTolerance)
        {
            var intervals = tracks.Select(i => (i.StartOfOccupation, i.EndOfOccupation())).OrderBy(i => i.Item1)
                                  .ToList();

            var result = new List<(GPSTime Item1, GPSTime Item2)>();

            // The first window seeds the result. The loop meets it again and skips it, because its
            // end does not pass itself.
            var previous = intervals.FirstOrDefault();
            result.Add(previous);

            foreach(var current in intervals)
            {
                // Windows that end no later than the current end lie inside it and are dropped.
                if(current.Item2 <= previous.Item2)
                    continue;

                if(current.Item1 < previous.Item2 + mergeTolerance)
                {
                    var combinedInterval = (previous.Item1, current.Item2);
                    // Replaces the last entry so the growing window stays a single item.
                    result.RemoveAt(result.Count - 1);
                    result.Add(combinedInterval);
                    previous = combinedInterval;
                }
                else
                {
                    result.Add(current);
                    previous = current;
                }
            }

            return result;
        }
    }
}
