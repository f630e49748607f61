using System;
using Alrinor.Sprout.Dom;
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

        /// <summary>
        /// When a point row's point gets a position without quality, the row shows the qualities of a fresh row for that
        /// point, not those read for the earlier position.
        /// </summary>
        [Fact]
        public void PointRow_PositionWithoutQuality_DropsTheEarlierQualities()
        {
            var context = new DomainItemViewModelContext(this.workspace.Document);
            var point = this.workspace.Point("P1", 100, 200, 10);
            point.Position = new Position(CoordinateReferenceSystem.LocalGrid, 100, 200, 10) { Quality = new Quality { MeanError = 2, Q11 = 1, Q22 = 3, Q33 = 4 } };
            var row = new PointGridViewModel(context, point);
            Assert.Equal(4, row.Quality2D, 9);

            point.Position = new Position(CoordinateReferenceSystem.LocalGrid, 100, 200, 10);
            row.UpdateTechnicalPoint(point);

            var fresh = new PointGridViewModel(context, point);
            Assert.Equal(fresh.Quality1D, row.Quality1D);
            Assert.Equal(fresh.Quality2D, row.Quality2D);
            Assert.Equal(fresh.Quality3D, row.Quality3D);
        }
    }
}
