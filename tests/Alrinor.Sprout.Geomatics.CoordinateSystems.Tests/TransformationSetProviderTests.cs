/*
 * Converts a WGS84 ellipsoidal position through a TransformationSetProvider whose only set is a
 * master set with its own ellipsoid and no datum transformation. The local ellipsoidal result is
 * then converted back to the input CRS. The expected Cartesian values come from the position's own
 * WGS84 conversion, so the provider must agree with it to four decimals.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Xunit;

public class TransformationSetProviderTests
{
    [Fact]
    public void MasterSetConvertsAPositionToWGS84AndLocalSystemsAndBack()
    {
        var set = new TransformationSet
        {
            Name = "Bessel, no datum shift",
            Ellipsoid = new Ellipsoid { SemiMajorAxis = 6377397.155, Flattening = 1.0 / 299.1528128 }
        };
        // The set is made master before it is handed to the provider, which receives only this
        // set.
        set.MakeMaster();
        // Angles are given in radians, and the Position constructor takes latitude and longitude
        // in that form. Later, back.X and back.Y hold latitude and longitude.
        double lat = 47.0 * Math.PI / 180.0, lon = 8.0 * Math.PI / 180.0;
        IPosition input = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84), lat, lon, 500.0);

        using (var provider = new TransformationSetProvider(new List<ITransformationSet> { set }))
        {
            ICoordinateTransformationResult result = provider.Convert(null, input);

            IPosition expected = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84), lat, lon, 500.0);
            Assert.True(expected.ConvertWGS84EllipsoidalToCartesian());
            Assert.Equal(expected.X, result.WGS84CartesianX, 4);
            Assert.Equal(expected.Y, result.WGS84CartesianY, 4);
            Assert.Equal(expected.Z, result.WGS84CartesianZ, 4);
            // Without a datum transformation the local Cartesian frame is the WGS84 one.
            Assert.Equal(expected.X, result.CartesianX, 4);
            // The same Cartesian point gives a different latitude on a different ellipsoid, so
            // equality to six places would mean the local ellipsoid was never applied.
            Assert.NotEqual(lat, result.Latitude, 6);

            IPosition back;
            // The round trip through the evaluator must restore latitude and longitude to ten
            // decimals and height to four.
            Assert.True(provider.GetTransformationSetEvaluator().ConvertCoordinates(result.LocalEllipsoidalPosition, input.CRS, out back));
            Assert.Equal(lat, back.X, 10);
            Assert.Equal(lon, back.Y, 10);
            Assert.Equal(500.0, back.Z, 4);
        }
    }
}
