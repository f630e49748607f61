using System;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Workspace.Project;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class ExtendedPositionTests
    {
        // A local position stored with an ellipsoidal height keeps that height when a WGS84
        // height is set on it.
        [Fact]
        public void LocalEllipsoidalHeight_IsNotOverwrittenByAWgs84Height()
        {
            var crs = new CoordinateReferenceSystem { GeodeticDatum = GeodeticDatumKind.Local, CoordinateSystem = CoordinateSystemKind.Grid, HeightKind = HeightKind.Ellipsoidal };
            var position = new Position(crs, 1000, 2000, 100);
            var extended = new ExtendedPosition(position, (OrdinateProvider)null, (ITransformationSetProvider)null);

            Assert.Throws<InvalidOperationException>(() => extended.WGS84EllipsoidalHeight = 50);
            Assert.Equal(100, position.Z);
        }
    }
}
