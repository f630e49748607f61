/*
 * Checks that an image's local-grid affine shift puts east and north in the right slots when the
 * image's CRS is not the local grid. ShiftedGrid serves as the transformation set provider. Only
 * its Convert for a data source and position returns a result; the other conversion and evaluator
 * members throw.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Dom.Persistence.Tests
{
    public sealed class ImageTransformationTests
    {
        // Gives every position in the local grid 1000 further north and 2000 further east.
        sealed class ShiftedGrid : ITransformationSetProvider
        {
            public bool IsDisposed => false;
            public ITransformationSet Master => null;
            public ITransformationSetEvaluator MasterTransformationSetEvaluator => null;
            public IEnumerable<ITransformationSet> TransformationSets => new ITransformationSet[0];

            /// <summary>
            /// X gets +1000 and Y gets +2000. The height becomes NaN and the result is marked as XY
            /// only.
            /// </summary>
            public ICoordinateTransformationResult Convert(IDataSource dataSource, IPosition position)
                => new CoordinateTransformationResult(new Position(CoordinateReferenceSystem.LocalGrid, position.X + 1000, position.Y + 2000, double.NaN, DimensionKind.XY), null, false, false);

            public ICoordinateTransformationResult Convert(ITechnicalPoint technicalPoint) => throw new NotSupportedException();
            public IProjectionEvaluator GetProjectionEvaluator() => throw new NotSupportedException();
            public IProjectionEvaluator GetProjectionEvaluator(IDataSource dataSource) => throw new NotSupportedException();
            public IProjectionEvaluator GetProjectionEvaluator(IMeasurement measurement) => throw new NotSupportedException();
            public ITransformationSetEvaluator GetTransformationSetEvaluator() => throw new NotSupportedException();
            public ITransformationSetEvaluator GetTransformationSetEvaluator(IDataSource dataSource) => throw new NotSupportedException();
            public void Renew(IEnumerable<ITransformationSet> transformationSets) => throw new NotSupportedException();
            public void Dispose() { }
        }

        [Fact]
        public void TheLocalGridShiftOfAnImageInAnotherSystemKeepsEastAndNorthApart()
        {
            // A WGS84 Cartesian CRS forces the image positions through the provider's conversion.
            var image = new ImageTransformation { CRS = new CoordinateReferenceSystem(GeodeticDatumKind.WGS84, CoordinateSystemKind.Cartesian, HeightKind.Ellipsoidal) };

            // The image origin lies 10 east and 20 north.
            Assert.True(image.TryGetAffineParametersLocalGrid(new ShiftedGrid(), new Vector2D(10, 20), new Vector2D(0, 0), new Vector2D(1, -1), 0, out var shift, out _, out _));
            // East 10 + 2000 = 2010 comes first and north 20 + 1000 = 1020 second. Crossing the
            // axes would give (1020, 2010) instead.
            Assert.Equal(new Vector2D(2010, 1020), shift);
        }
    }
}
