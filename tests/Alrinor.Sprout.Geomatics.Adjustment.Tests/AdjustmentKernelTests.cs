/*
 * Checks that AdjustmentKernel.ComputeNetwork filters its station list before adjusting, and
 * records a failure when no solution comes back. Stations are added straight to kernel.Data after
 * SetTPSLocalGridParameters has run. The single measurement links station A, as instrument setup,
 * to station B, as target.
 */
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Adjustment.Tests
{
    public class AdjustmentKernelTests
    {
        /// <summary>
        /// Builds a fixed 3D control station, and every station gets the same position. A null id
        /// leaves AbstractPoint null, and that is what makes such a station unusable.
        /// </summary>
        private static TechnicalPoint Station(string id, ICoordinateReferenceSystem crs)
        {
            return new TechnicalPoint
            {
                PointRole = PointRole.ControlFixed3D,
                AbstractPoint = id == null ? null : new AbstractPoint(id),
                Position = new Position(crs, 1000, 2000, 100, DimensionKind.XYZ),
            };
        }

        [Fact]
        public void ComputeNetwork_DropsUnusableStationsAndReportsTheEngineFailure()
        {
            var kernel = new AdjustmentKernel();
            kernel.SetTPSLocalGridParameters();
            // A and B use the local grid set up by the kernel's parameters, and they are the only
            // stations expected to remain.
            TechnicalPoint a = Station("A", CoordinateReferenceSystem.LocalGrid), b = Station("B", CoordinateReferenceSystem.LocalGrid);
            kernel.Data.Stations.Add(a);
            kernel.Data.Stations.Add(Station(null, CoordinateReferenceSystem.LocalGrid));
            // This station has the same numbers as the others but lies in WGS84Cartesian, so it
            // differs from them only by datum.
            kernel.Data.Stations.Add(Station("W", CoordinateReferenceSystem.WGS84Cartesian));
            kernel.Data.Stations.Add(b);
            kernel.Data.Measurements.Add(new TPSMeasurement { Source = new TPSInstrumentSetup { TechnicalPoint = a }, Target = new TPSTarget { TechnicalPoint = b }, SlopeDistance = 10.0 });

            kernel.ComputeNetwork();

            // Stations without a point id or in another datum are dropped before the engine runs.
            Assert.Equal(new[] { "A", "B" }, kernel.Data.Stations.Select(s => s.AbstractPoint.PointId));
            // The engine stand-in gives no solution, which the kernel reports as a failed computation.
            Assert.False(kernel.ComputationSuccessful);
            // Assert.Single also fails if more than one error is reported, not only when there is
            // none.
            Assert.Equal(AdjustmentErrorReason.ComputationFailed, Assert.Single(kernel.AdjustmentErrors).AdjustmentErrorReason);
        }
    }
}
