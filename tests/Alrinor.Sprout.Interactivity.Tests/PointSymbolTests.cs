/*
 * Checks which cell of the point symbol sheet StyledShapeFactory uses for each point role, and how
 * it formats distance labels.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Interactivity.Tests
{
    public class PointSymbolTests
    {
        // Reaches the factory's protected cell lookup; never constructed.
        private sealed class Probe : StyledShapeFactory
        {
            private Probe() : base(null, null) { }

            /// <summary>
            /// Exposes the protected static GetPointSymbolSourceRectangle, which needs no instance.
            /// </summary>
            public static Rectangle2 Cell(PointRole role) => GetPointSymbolSourceRectangle(role);
        }

        [Fact]
        public void Each_role_draws_its_own_12_pixel_cell_of_the_symbol_sheet()
        {
            // All cells are 12 by 12 on the sheet's top row, so an x of 36 is the fourth cell and
            // 240 the twenty-first.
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
            // AdjustedTraverse gets the Measured cell at x = 0 rather than one of its own.
            Assert.Equal(Probe.Cell(PointRole.Measured), Probe.Cell(PointRole.AdjustedTraverse));
        }

        [Fact]
        public void Distance_labels_keep_the_integer_zeros_of_a_whole_distance()
        {
            var units = new UnitSettings { DistanceUnit = LinearUnit.Meter, DistanceUnitPrecision = 0 };
            // Only the unit settings getter and the two flag getters are supplied; the getter
            // returns the same units object, so changing its precision below takes effect on the
            // next call.
            var context = new ShapeManagerContext(null, null, null, null, null, null, null, null, null, null, () => units, null, null, null, () => false, () => false);
            Assert.Equal("100", StyledShapeFactory.ToFormattedDistance(context, 100.0, false));
            units.DistanceUnitPrecision = 3;
            // Even at three decimals, a whole 25 is written without a decimal part.
            Assert.Equal("25", StyledShapeFactory.ToFormattedDistance(context, 25.0, false));
        }
    }
}
