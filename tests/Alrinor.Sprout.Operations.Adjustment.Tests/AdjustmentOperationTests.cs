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
        readonly Operations.Tests.Workspace workspace = new Operations.Tests.Workspace();

        public void Dispose() => this.workspace.Dispose();

        [Fact]
        public void ANetworkAdjustmentOfAProjectWithoutMeasurementsReportsMissingObservationsAndStoresNoResult()
        {
            var project = this.workspace.Project;
            var shown = new RecordingFeedbackProvider();
            Core.Modularity.ServiceProvider.Current.RegisterExport<IFeedbackProvider>(shown);
            var operation = new ComputeNetworkOperation(new AdjustmentSettings { StoreResultsImmediately = true }, project.TransformationSetProvider);
            IOperation done = null;

            project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);

            Assert.Null(done.Exception);
            var error = shown.Feedbacks.OfType<ComputeNetworkFeedback>().Single().AdjustmentErrors.Single();
            Assert.Equal(AdjustmentErrorReason.MissingObservations, error.AdjustmentErrorReason);
            using (var unit = project.Catalog.BeginRead())
            {
                Assert.Empty(unit.Get<AdjustmentResult>());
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
