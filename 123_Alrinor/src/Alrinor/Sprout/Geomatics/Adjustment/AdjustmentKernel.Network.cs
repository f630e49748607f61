using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Geomatics.Adjustment
{
    /// <summary>
    /// Runs the kernel tasks on the native network engine.
    /// </summary>
    public sealed partial class AdjustmentKernel
    {
        // Engine tasks.
        private const int NetworkTask = 0;
        private const int LoopsTask = 1;
        private const int PreAnalysisTask = 2;

        /// <summary>
        /// Computes the network adjustment.
        /// </summary>
        public void ComputeNetwork()
        {
            this.Compute(NetworkTask);
        }

        /// <summary>
        /// Computes the misclosure loops of the network.
        /// </summary>
        public void ComputeLoops()
        {
            this.Compute(LoopsTask);
        }

        /// <summary>
        /// Computes the pre-analysis of the network.
        /// </summary>
        public void ComputePreAnalysis()
        {
            this.Compute(PreAnalysisTask);
        }

        /// <summary>
        /// Clears the previous outcome, drops unusable stations, hands the network to the engine
        /// and records a failed computation when the data or the engine cannot give a result.
        /// </summary>
        private unsafe void Compute(int task)
        {
            lock (ProcessSyncRoot)
            {
                this.computationSuccessful = false;
                this.result = new AdjustmentResult();
                this.adjustmentErrors.Clear();
                if (!this.CanCompute())
                {
                    this.AddComputationFailedError();
                    return;
                }

                this.PreProcessData();
                if (!this.CanCompute())
                {
                    this.AddComputationFailedError();
                    return;
                }

                CNetwork* network = CNetwork.Create();
                try
                {
                    this.PrepareData(network);
                    int code = CNetwork.Run(network, task);
                    Logger.Info("Adjustment engine finished task {0} on {1} stations and {2} observations with code {3}.", task, network->StationCount, network->ObservationCount, code);
                    this.computationSuccessful = code == 0;
                    if (!this.computationSuccessful)
                    {
                        this.AddComputationFailedError();
                    }
                }
                finally
                {
                    CNetwork.Destroy(network);
                }
            }
        }

        private unsafe void PrepareDataForGridSystem(CNetwork* network)
        {
            network->IsLocalGrid = true;
            this.AddNetwork(network);
        }

        private unsafe void PrepareDataForGeodeticSystem(CNetwork* network)
        {
            network->IsLocalGrid = false;
            this.AddNetwork(network);
        }

        /// <summary>
        /// Adds the stations in their list order and each measurement between two listed stations.
        /// </summary>
        private unsafe void AddNetwork(CNetwork* network)
        {
            var indices = new Dictionary<string, int>();
            foreach (ITechnicalPoint station in this.data.Stations)
            {
                indices[station.AbstractPoint.PointId] = indices.Count;
                CNetwork.AddStation(network, station.Position.X, station.Position.Y, station.Position.Z, station.PointRole.IsControlFixed());
            }

            if (this.data.Measurements == null)
            {
                return;
            }

            foreach (IMeasurement measurement in this.data.Measurements)
            {
                string from = measurement.SourceTechnicalPoint()?.AbstractPoint?.PointId;
                string to = measurement.TargetTechnicalPoint()?.AbstractPoint?.PointId;
                if (from != null && to != null && indices.TryGetValue(from, out int fromIndex) && indices.TryGetValue(to, out int toIndex))
                {
                    CNetwork.AddObservation(network, fromIndex, toIndex);
                }
            }
        }
    }
}
