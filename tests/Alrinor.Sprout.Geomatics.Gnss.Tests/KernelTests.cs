/*
 * Checks how GNSSKernel pairs residual epochs when forming single and double differences, and that
 * Process with empty inputs throws GNSSKernelException. The expected lists are built from separate
 * residual objects, so the assertions rely on residuals being equal by time and value.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Geomatics.Gnss.Tests
{
    public class KernelTests
    {
        /// <summary>
        /// Builds a residual at the given second of GPS week 2100.
        /// </summary>
        private static GNSSResidual R(double seconds, double value) => new GNSSResidual(new GPSTime(2100, seconds), value);

        [Fact]
        public void Residual_differences_pair_epochs_within_five_milliseconds()
        {
            var id = new GNSSSatelliteId(SatelliteSystem.GPS, 3);
            var minuend = new Dictionary<GNSSSatelliteId, List<GNSSResidual>> { { id, new List<GNSSResidual> { R(0, 1), R(1, 2), R(2, 3) } } };
            var subtrahend = new Dictionary<GNSSSatelliteId, List<GNSSResidual>> { { id, new List<GNSSResidual> { R(1.003, 0.5), R(2, 1) } } };

            // Epoch 1 pairs with 1.003, which is 3 ms away, giving 2 − 0.5 = 1.5 stamped with the
            // minuend time. Epoch 2 gives 3 − 1 = 2, and epoch 0 has no partner, so it is dropped.
            var differences = new GNSSKernel().CalculateResidualDifferences(minuend, subtrahend)[id];

            Assert.Equal(new[] { R(1, 1.5), R(2, 2) }, differences);
        }

        [Fact]
        public void Residual_differences_leave_out_an_epoch_whose_next_partner_is_seconds_later()
        {
            var id = new GNSSSatelliteId(SatelliteSystem.GPS, 3);
            var minuend = new Dictionary<GNSSSatelliteId, List<GNSSResidual>> { { id, new List<GNSSResidual> { R(1, 2), R(3, 3) } } };
            var subtrahend = new Dictionary<GNSSSatelliteId, List<GNSSResidual>> { { id, new List<GNSSResidual> { R(0, 0.5), R(3, 1) } } };

            // The next subtrahend epoch after epoch 1 is 3, two seconds away, so only epoch 3
            // remains, giving 3 − 1 = 2.
            var differences = new GNSSKernel().CalculateResidualDifferences(minuend, subtrahend)[id];

            Assert.Equal(new[] { R(3, 2) }, differences);
        }

        [Fact]
        public void Double_differences_leave_out_an_epoch_whose_next_reference_epoch_is_seconds_later()
        {
            var reference = new GNSSSatelliteId(SatelliteSystem.GPS, 3);
            var other = new GNSSSatelliteId(SatelliteSystem.GPS, 5);
            var residuals = new Dictionary<GNSSSatelliteId, List<GNSSResidual>>
            {
                { reference, new List<GNSSResidual> { R(0, 1), R(3, 2) } },
                { other, new List<GNSSResidual> { R(1, 5), R(3, 7) } }
            };

            // The other satellite's epoch 1 has no nearby reference epoch, so it is left out. At
            // epoch 3 the result is 7 − 2 = 5, other minus reference, keyed by the other
            // satellite.
            var differences = new GNSSKernel().CalculateResidualDoubleDifferences(residuals, reference)[other];

            Assert.Equal(new[] { R(3, 5) }, differences);
        }

        [Fact]
        public void Processing_without_the_engine_fails_with_a_kernel_exception()
        {
            var none = new IGNSSInstrumentSetup[0];

            Assert.Throws<GNSSKernelException>(() => new GNSSKernel().Process(new GNSSProcessingParameters(), none, none, none, none, none, new IGNSSAntenna[0], new IGNSSMessageGroup[0]));
        }
    }
}
