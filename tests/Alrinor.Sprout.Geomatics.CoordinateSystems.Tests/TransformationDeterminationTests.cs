using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math;
using Xunit;

public class TransformationDeterminationTests
{
    private static IControlPointPair Pair(double x, double y, double z, double u, double v, double w, ControlPointUsage usage = ControlPointUsage.Default)
    {
        return new ControlPointPair
        {
            SourcePoint = new ControlPoint { Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalCartesian), x, y, z) },
            DestinationPoint = new ControlPoint { Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalCartesian), u, v, w) },
            ControlPointUsage = usage,
        };
    }

    /// <summary>
    /// Four pairs related by a similarity (rotation 30 degrees, scale 2, shift) are fitted exactly, the check point's misfit
    /// shows in its residual only, and the stored parameters carry the source points through CreateTransform.
    /// </summary>
    [Fact]
    public void Helmert2DFitsASimilarityAndLeavesCheckPointsOut()
    {
        double angle = Math.PI / 6, c = 2 * Math.Cos(angle), s = 2 * Math.Sin(angle);
        Func<double, double, IControlPointPair> exact = (x, y) => Pair(x, y, 0, 100 + c * x - s * y, 50 + s * x + c * y, 0);
        var pairs = new List<IControlPointPair> { exact(0, 0), exact(10, 0), exact(10, 10), exact(0, 10), Pair(5, 5, 0, 0, 0, 0, ControlPointUsage.UseAsCheckPoint) };
        var helmert = new Helmert2D();

        Assert.True(new TransformationDetermination().TryDetermineHelmert2D(pairs, TransformationCalculationOptions.CalculateBackTransformation, helmert));

        Assert.Equal(angle, helmert.Rotation, 9);
        Assert.Equal(2, helmert.Scale, 9);
        Assert.Equal(0, helmert.Variance, 9);
        var matrix = helmert.CreateTransform();
        foreach (var pair in pairs.Take(4))
        {
            var p = Vector3D.Transform(new Vector3D(pair.SourcePoint.Position.X, pair.SourcePoint.Position.Y, 0), matrix);
            Assert.Equal(pair.DestinationPoint.Position.X, p.X, 6);
            Assert.Equal(pair.DestinationPoint.Position.Y, p.Y, 6);
            Assert.Equal(0, pair.DestinationResidual.X, 6);
        }

        // The check point (5,5) maps to (100 + 5c - 5s, 50 + 5s + 5c); its destination (0,0) is that far off.
        Assert.Equal(-(100 + 5 * c - 5 * s), pairs[4].DestinationResidual.X, 6);
    }

    /// <summary>Disturbed pairs give a positive variance; fewer than two used pairs refuse.</summary>
    [Fact]
    public void Helmert2DEstimatesTheVarianceAndRefusesTooFewPairs()
    {
        var pairs = new List<IControlPointPair> { Pair(0, 0, 0, 0.01, 0, 0), Pair(10, 0, 0, 10, 0, 0), Pair(10, 10, 0, 10, 10, 0), Pair(0, 10, 0, 0, 10, 0) };
        var helmert = new Helmert2D();
        Assert.True(new TransformationDetermination().TryDetermineHelmert2D(pairs, TransformationCalculationOptions.CalculateBackTransformation, helmert));
        Assert.True(helmert.Variance > 0);
        Assert.Equal(0, pairs.Sum(p => p.DestinationResidual.X), 9);

        pairs[1].ControlPointUsage = pairs[2].ControlPointUsage = pairs[3].ControlPointUsage = ControlPointUsage.Excluded;
        Assert.False(new TransformationDetermination().TryDetermineHelmert2D(pairs, TransformationCalculationOptions.CalculateBackTransformation, new Helmert2D()));
    }

    /// <summary>A sheared grid is fitted exactly by the affine solve (A for x', B for y', about the barycentre).</summary>
    [Fact]
    public void Affine2DFitsAShear()
    {
        Func<double, double, IControlPointPair> shear = (x, y) => Pair(x, y, 0, 1 + 2 * x + 0.5 * y, -3 + 0.1 * x + 3 * y, 0);
        var pairs = new List<IControlPointPair> { shear(0, 0), shear(10, 0), shear(10, 10), shear(0, 20) };
        var affine = new Affine2D();
        Assert.True(new TransformationDetermination().TryDetermineAffine2D(pairs, affine));
        Assert.Equal(2, affine.A.Y, 9);
        Assert.Equal(0.5, affine.A.Z, 9);
        Assert.Equal(0.1, affine.B.Y, 9);
        Assert.Equal(3, affine.B.Z, 9);
        Assert.Equal(1 + 2 * affine.Barycentre.X + 0.5 * affine.Barycentre.Y, affine.A.X, 9);
    }

    /// <summary>
    /// Seven-parameter pairs (rotations about all three axes, scale, shift) are recovered in closed form, so that
    /// Helmert3D's CreateTransform carries every source point onto its destination.
    /// </summary>
    [Fact]
    public void LocalHelmert3DRecoversRotationScaleAndShift()
    {
        var truth = new Helmert3D { RotationOrigin = new Vector3D(0, 0, 0), Rotation = new Vector3D(0.01, -0.02, 0.5), Scale = 1.0001, Shift = new Vector3D(10, -20, 5) };
        Matrix4D m = truth.CreateTransform();
        var pairs = new[] { new Vector3D(0, 0, 0), new Vector3D(100, 0, 3), new Vector3D(0, 100, -2), new Vector3D(50, 60, 40) }
            .Select(p => { var q = Vector3D.Transform(p, m); return Pair(p.X, p.Y, p.Z, q.X, q.Y, q.Z); }).ToList();
        var helmert = new Helmert3D();

        Assert.True(new TransformationDetermination().TryDetermineLocalHelmert3D(pairs, TransformationCalculationOptions.CalculateBackTransformation, helmert));

        Assert.Equal(0.01, helmert.Rotation.X, 9);
        Assert.Equal(-0.02, helmert.Rotation.Y, 9);
        Assert.Equal(0.5, helmert.Rotation.Z, 9);
        Assert.Equal(1.0001, helmert.Scale, 9);
        var fitted = helmert.CreateTransform();
        Assert.All(pairs, pair => Assert.Equal(pair.DestinationPoint.Position.Z, Vector3D.Transform(new Vector3D(pair.SourcePoint.Position.X, pair.SourcePoint.Position.Y, pair.SourcePoint.Position.Z), fitted).Z, 6));
    }
}
