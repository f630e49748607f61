namespace Alrinor.Sprout.Windows.Components.Gnss
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;

    /// <summary>
    /// Members the Assembly pieces call and no readable piece holds (written from their callers).
    /// </summary>
    public abstract partial class Assembly
    {
        /// <summary>
        /// The add-calibration command can run when the request names an agency and a correction kind,
        /// the two values AddGNSSAntennaCalibration applies.
        /// </summary>
        private static bool CanHandleGNSSAntennaCalibrationParameters(GNSSAntennaCalibrationParameters parameters)
        {
            return parameters.Agency != null && parameters.AntennaCorrectionKind != default(AntennaCorrectionKind);
        }

        /// <summary>
        /// The processing results of the chain's positions taken at the parameters' timestamps, in chain order.
        /// </summary>
        private static List<IGNSSProcessingMeasurementResult> RefreshGNSSProcessingMeasurementResults(IGNSSChain chain, ref GNSSChainPositionsParameters parameters)
        {
            var timestamps = parameters.Timestamps;
            return chain.Positions.Where(position => timestamps.Contains(position.DateTime)).Select(position => position.GNSSProcessingResult).ToList();
        }

        /// <summary>
        /// Zooms the active timeline to the given entity (nothing without an active timeline).
        /// </summary>
        private static void ZoomInGNSSTo(object obj)
        {
            TimelineGovernor.Instance.ActiveTimeLine?.ZoomTo((Alrinor.Sprout.Model.IEntity)obj);
        }

        /// <summary>
        /// The operations that bring the cached reference stations of one SmartNet data provider in line with
        /// that provider's site list: known stations (by StationId) are modified, keeping the local favourite
        /// flag, new ones created, and cached ones the list no longer holds deleted. Without a client context
        /// for the provider nothing changes; when reconnecting fails, no site list exists and nothing changes either.
        /// </summary>
        private static IEnumerable<Operation> UpdateSmartNetSiteList(object documentContext, string gnssDataProvider)
        {
            var operations = new List<Operation>();
            if (!SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(gnssDataProvider, out var context))
            {
                return operations;
            }

            var cachedStations = ((IDocumentContext)documentContext).QueryCache.GNSSReferenceStations
                .Where(station => station.DataProvider == gnssDataProvider).ToList();
            context.SmartNetClient.Logout();
            if (!SmartNetConnectionManager.Instance.TryConnect(gnssDataProvider))
            {
                return operations;
            }

            var sites = (context.SmartNetClient.GetSites().Result ?? new List<GNSSReferenceStation>())
                .GroupBy(station => station.StationId).Select(group => group.First()).ToList();
            foreach (var site in sites)
            {
                var cachedStation = cachedStations.SingleOrDefault(station => string.Equals(site.StationId, station.StationId));
                if (cachedStation != null)
                {
                    site.IsFavourite = cachedStation.IsFavourite;
                }

                operations.Add(cachedStation != null ? Operation.Factory.NewModifyOperation(cachedStation, site) : Operation.Factory.NewCreateOperation(site));
            }

            operations.AddRange(cachedStations
                .Where(station => !sites.Any(site => string.Equals(site.StationId, station.StationId)))
                .Select(station => Operation.Factory.NewDeleteOperation(station)));
            return operations;
        }

        /// <summary>
        /// Brings the cached stations in line with the SmartNet site list (InitGNSSChainPosition, Assembly.ChainPositions, is the
        /// update it runs), holding a busy ticket and blocking until it ends; failures are logged. The as-cast makes
        /// any other parameter null, which throws.
        /// </summary>
        private static void UpdateSmartNetStations(object obj)
        {
            var param = obj as GenericCommandParameters;
            if (param == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            using (BusyManager.Instance.GetTicket(typeof(Assembly), CommandNames.UpdateSmartNetStations, Properties.Resources.GNSSDownload_UpdatingStationList))
            {
                // WaitAny: the logging continuation ends cancelled when the update succeeds, which Wait would throw.
                Task.WaitAny(Task.Run(() => InitGNSSChainPosition(param)).ContinueWithErrorLogging());
            }
        }

        /// <summary>
        /// As UpdateSmartNetStations for the on-premise site list (ClearGNSSChainPositions, Assembly.ChainPositions), waiting
        /// without freezing the UI thread; failures are logged, not rethrown.
        /// </summary>
        private static void UpdateSmartNetOnPremiseStations(object obj)
        {
            var param = obj as GenericCommandParameters;
            if (param == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            using (BusyManager.Instance.GetTicket(typeof(Assembly), CommandNames.UpdateSmartNetOnPremiseStations, Properties.Resources.GNSSDownload_UpdatingStationList))
            {
                Task.Run(() => ClearGNSSChainPositions(param)).ContinueWithErrorLogging().NonBlockingWait();
            }
        }
    }
}
