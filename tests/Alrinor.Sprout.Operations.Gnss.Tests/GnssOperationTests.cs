using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Operations.Contracts;
using Xunit;

namespace Alrinor.Sprout.Operations.Gnss.Tests
{
    public sealed class GnssOperationTests : IDisposable
    {
        readonly Operations.Tests.Workspace workspace = new Operations.Tests.Workspace();

        public void Dispose() => this.workspace.Dispose();

        [Fact]
        public void ABaselineProcessingRunOnTheProjectEndsWithoutAResultWhenTheEngineCannotProcess()
        {
            var project = this.workspace.Project;
            var settings = new GNSSSettings { ProcessingParameters = new GNSSProcessingParameters(), ProcessingConfiguration = new GNSSProcessingConfiguration() };
            var operation = new ProcessGNSSBaselineOperation(settings, new Lazy<ITransformationSetProvider>(() => project.TransformationSetProvider));
            IOperation done = null;

            project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);

            Assert.Null(done.Exception);
            Assert.Null(operation.ProcessingResult);
            using (var unit = project.Catalog.BeginRead())
            {
                Assert.Empty(unit.Get<GNSSProcessingResult>());
            }
        }
    }
}
