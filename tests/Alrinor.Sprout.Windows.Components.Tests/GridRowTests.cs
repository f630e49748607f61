using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Tests
{
    public sealed class GridRowTests : IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// A GNSS setup without a technical point still gets its grid row, whose coordinates are empty (NaN).
        /// </summary>
        [Fact]
        public void GnssSetupRow_WithoutTechnicalPoint_HasNoCoordinates()
        {
            var setup = new GNSSInstrumentSetupEntity();

            var row = new GNSSInstrumentSetupEntityGridViewModel(new DomainItemViewModelContext(this.workspace.Document), setup, EntityRepresentation.Undefined, string.Empty, DateTime.Now);

            Assert.True(double.IsNaN(row.FirstOrdinate));
            Assert.True(double.IsNaN(row.Latitude));
        }
    }
}
