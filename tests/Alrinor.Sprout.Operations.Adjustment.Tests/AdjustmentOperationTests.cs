/*
 * Runs adjustment operations through a fresh project's history and inspects both the feedback they
 * show and the AdjustmentResult entries left in the catalog: network, loops and pre-analysis runs
 * on an empty project, and clearing one of two latest network results. Feedback is captured by
 * registering a recording provider before each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Operations.Contracts;
using Xunit;

namespace Alrinor.Sprout.Operations.Adjustment.Tests
{
    public sealed class AdjustmentOperationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own workspace,
        /// disposed after it.
        /// </summary>
        readonly Operations.Tests.Workspace workspace = new Operations.Tests.Workspace();

        public void Dispose() => this.workspace.Dispose();

        [Fact]
        public void ANetworkAdjustmentOfAProjectWithoutMeasurementsReportsMissingObservationsAndStoresNoResult()
        {
            // Even with immediate storing switched on, an empty project yields one
            // MissingObservations error and nothing is stored.
            var error = this.Run(new ComputeNetworkOperation(new AdjustmentSettings { StoreResultsImmediately = true }, this.workspace.Project.TransformationSetProvider)).OfType<ComputeNetworkFeedback>().Single().AdjustmentErrors.Single();

            Assert.Equal(AdjustmentErrorReason.MissingObservations, error.AdjustmentErrorReason);
            Assert.Empty(this.StoredResults());
        }

        [Fact]
        public void LoopsOfAProjectWithoutStationsReportNoSelectedStationAndStoreNoResult()
        {
            var error = this.Run(new ComputeLoopsOperation(new AdjustmentSettings(), this.workspace.Project.TransformationSetProvider)).OfType<ComputeLoopsFeedback>().Single().AdjustmentErrors.Single();

            Assert.Equal(AdjustmentErrorReason.StationNotSelected, error.AdjustmentErrorReason);
            Assert.Empty(this.StoredResults());
        }

        [Fact]
        public void APreAnalysisOfAProjectWithoutMeasurementsReportsMissingDataAndStoresTheLatestPreAnalysis()
        {
            var error = this.Run(new ComputePreAnalysisOperation(new AdjustmentSettings(), this.workspace.Project.TransformationSetProvider)).OfType<ComputePreAnalysisFeedback>().Single().AdjustmentErrors.Single();

            Assert.Equal(AdjustmentErrorReason.MissingData, error.AdjustmentErrorReason);
            // Unlike the network run, the pre-analysis stores a result despite the error, tagged
            // with the latest pre-analysis text.
            Assert.Equal(Resources.ADJ_TEXT_LATEST_COMPUTE_PRE_ANALYSIS, this.StoredResults().Single().ResultKind);
        }

        [Fact]
        public void ClearingOneNetworkResultKeepsTheOtherResultLatest()
        {
            var cleared = new AdjustmentResult { Flags = AdjustmentResultFlags.Latest };
            var kept = new AdjustmentResult { Flags = AdjustmentResultFlags.Latest };
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(cleared);
                unit.Put(kept);
            }

            // Both results start flagged Latest; after clearing, only kept still carries the flag.
            this.Run(new ClearNetworkResultOperation(cleared));

            var latest = this.StoredResults().Where(r => r.Flags.HasFlag(AdjustmentResultFlags.Latest));
            Assert.Equal(kept.Id, Assert.Single(latest).Id);
        }

        /// <summary>Does the operation through the project's history and returns the feedback shown.</summary>
        List<Feedback> Run(Operation operation)
        {
            var shown = new RecordingFeedbackProvider();
            // The recorder is registered on every run through the shared ServiceProvider.Current,
            // so this operation's feedback lands in its list.
            Core.Modularity.ServiceProvider.Current.RegisterExport<IFeedbackProvider>(shown);
            IOperation done = null;

            // DoSync calls back with the finished operation; Always asks for that call in every
            // case, and its Exception must then be null.
            this.workspace.Project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);

            Assert.Null(done.Exception);
            return shown.Feedbacks;
        }

        List<AdjustmentResult> StoredResults()
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                // ToList reads everything before the read unit is disposed.
                return unit.Get<AdjustmentResult>().ToList();
            }
        }

        /// <summary>Keeps the feedback that an operation shows the user.</summary>
        sealed class RecordingFeedbackProvider : IFeedbackProvider
        {
            internal readonly List<Feedback> Feedbacks = new List<Feedback>();

            public void GetFeedback(OperationState state, IEnumerable<Feedback> feedbacks) => this.Feedbacks.AddRange(feedbacks);
        }
    }
}
