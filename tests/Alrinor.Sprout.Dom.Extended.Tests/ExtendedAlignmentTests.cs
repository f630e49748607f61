using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class ExtendedAlignmentTests
    {
        // An alignment without a 3D part, read lazily, shows its real length once the background
        // computations have finished. They run one after the other on an exclusive scheduler, so
        // queuing a few empty tasks behind them waits for all of them.
        [Fact]
        public async Task LazilyReadPlanAlignment_GetsItsRealLength()
        {
            var alignment = new Alignment
            {
                CRS = new CoordinateReferenceSystem { GeodeticDatum = GeodeticDatumKind.Local, CoordinateSystem = CoordinateSystemKind.Grid },
                Horizontal = new HorizontalAlignment { Shape = new Polyline(new[] { new Point3(0, 0, 0), new Point3(30, 40, 0) }) },
            };
            var extended = new ExtendedAlignment(alignment, (ITransformationSetProvider)null);
            var scheduler = new ConcurrentExclusiveSchedulerPair().ExclusiveScheduler;

            var first = await Task.Factory.StartNew(() => extended.Length, CancellationToken.None, TaskCreationOptions.None, scheduler);
            for (var i = 0; i < 3; i++)
            {
                await Task.Factory.StartNew(() => { }, CancellationToken.None, TaskCreationOptions.None, scheduler);
            }

            Assert.True(double.IsNaN(first));
            Assert.Equal(50.0, extended.Length, 6);
        }
    }
}
