using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    public class PointSymbolTests
    {
        // Reaches the factory's protected cell lookup; never constructed.
        private sealed class Probe : StyledShapeFactory
        {
            private Probe() : base(null, null) { }

            public static Rectangle2 Cell(PointRole role) => GetPointSymbolSourceRectangle(role);
        }

        [Fact]
        public void Each_role_draws_its_own_12_pixel_cell_of_the_symbol_sheet()
        {
            Assert.Equal(new Rectangle2(0.0, 0.0, 12.0, 12.0), Probe.Cell(PointRole.Measured));
            Assert.Equal(new Rectangle2(36.0, 0.0, 12.0, 12.0), Probe.Cell(PointRole.Base));
            Assert.Equal(new Rectangle2(96.0, 0.0, 12.0, 12.0), Probe.Cell(PointRole.TPSSetup));
            Assert.Equal(new Rectangle2(240.0, 0.0, 12.0, 12.0), Probe.Cell(PointRole.GNSSBaseStation));
        }

        [Fact]
        public void Selected_roles_reuse_their_cells_and_unknown_roles_fall_back_to_the_measured_cell()
        {
            Assert.Equal(Probe.Cell(PointRole.GNSSProposedBaseStation), Probe.Cell(PointRole.ProposedBaseStationSelected));
            Assert.Equal(Probe.Cell(PointRole.Origin), Probe.Cell(PointRole.OriginSelected));
            Assert.Equal(Probe.Cell(PointRole.Measured), Probe.Cell(PointRole.AdjustedTraverse));
        }
    }
}
