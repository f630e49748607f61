/*
 * Checks that a Helmert XY transformation with a height shift, applied to a local-grid point,
 * gives both the transformed position and its difference from the point's own position.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Operations.Tests
{
    public sealed class ExtensionsTests
    {
        [Fact]
        public void TheHelmertShiftOfALocalGridPointIsTheDifferenceOfItsTransformedAndItsOwnPosition()
        {
            var point = new TechnicalPoint { Position = new Position(CoordinateReferenceSystem.LocalGrid, 110, 100, 5) };
            var helmert = new HelmertXYH
            {
                RotationOrigin = new Vector2D(100, 100),
                Rotation = System.Math.PI / 2,
                Scale = 2,
                Shift = new Vector2D(1, 0),
                HeightShift = 0.5,
            };

            var difference = point.ComputePositionDifference(null, helmert, out var transformed);

            // (10, 0) about the origin, turned a quarter and doubled, is (0, 20); then shifted by (1, 0).
            Assert.Equal(101, transformed.X, 9);
            Assert.Equal(120, transformed.Y, 9);
            // The difference is the transformed position minus the point's own position: 101 − 110
            // = −9 and 120 − 100 = 20, and the height moves only by the 0.5 shift.
            Assert.Equal(-9, difference.DX, 9);
            Assert.Equal(20, difference.DY, 9);
            Assert.Equal(0.5, difference.DZ, 9);
        }
    }
}
