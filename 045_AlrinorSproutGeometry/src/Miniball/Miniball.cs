namespace Alrinor.Sprout.Geometry.Miniball
{
    using System;

    /// <summary>
    /// The smallest ball enclosing a point set. The center starts on a point and walks toward the
    /// affine hull of the support points (those on the ball's boundary); a point that reaches the
    /// boundary on the way joins the support, and once the center lies in the hull, a support
    /// point with a negative affine coefficient leaves it. The walk ends when all coefficients are
    /// non-negative.
    /// </summary>
    internal sealed class Miniball
    {
        private const double Tolerance = 1e-10;

        private readonly IPointSet points;
        private readonly int dim;
        private readonly double[] center;
        private readonly double[] centerToAff;
        private double squaredRadius;

        public Miniball(IPointSet points)
        {
            this.points = points;
            dim = points.Dimension();
            center = new double[dim];
            centerToAff = new double[dim];
            if (points.Size() == 0)
            {
                for (var i = 0; i < dim; i++)
                {
                    center[i] = double.NaN;
                }

                squaredRadius = double.NaN;
                return;
            }

            Compute();
        }

        public double[] Center() => (double[])center.Clone();

        public double Radius() => Math.Sqrt(squaredRadius);

        public double SquaredRadius() => squaredRadius;

        private void Compute()
        {
            for (var i = 0; i < dim; i++)
            {
                center[i] = points.Coord(0, i);
            }

            var farthest = 0;
            for (var j = 1; j < points.Size(); j++)
            {
                var distance = SquaredDistanceTo(j);
                if (distance > squaredRadius)
                {
                    squaredRadius = distance;
                    farthest = j;
                }
            }

            var support = new Subspan(dim, points, farthest);
            var lambdas = new double[dim + 1];
            while (true)
            {
                var toAffSquared = support.ShortestVectorToSpan(center, centerToAff);
                var scale = Math.Sqrt(squaredRadius);
                if (Math.Sqrt(toAffSquared) <= Tolerance * scale)
                {
                    // The center lies in the hull: done unless a support point pulls it outward.
                    support.FindAffineCoefficients(center, lambdas);
                    var smallest = 0;
                    for (var i = 1; i < support.Size(); i++)
                    {
                        if (lambdas[i] < lambdas[smallest])
                        {
                            smallest = i;
                        }
                    }

                    if (lambdas[smallest] >= 0 || support.Size() == 1)
                    {
                        return;
                    }

                    support.Remove(smallest);
                    continue;
                }

                // Walk toward the hull until a non-support point reaches the boundary.
                var step = 1.0;
                var stopper = -1;
                for (var j = 0; j < points.Size(); j++)
                {
                    if (support.IsMember(j))
                    {
                        continue;
                    }

                    double toPointSquared = 0, along = 0;
                    for (var i = 0; i < dim; i++)
                    {
                        var d = points.Coord(j, i) - center[i];
                        toPointSquared += d * d;
                        along += centerToAff[i] * d;
                    }

                    var approach = toAffSquared - along;
                    if (approach <= Tolerance * scale * Math.Sqrt(toAffSquared))
                    {
                        continue;
                    }

                    var bound = (squaredRadius - toPointSquared) / (2 * approach);
                    if (bound > 0 && bound < step)
                    {
                        step = bound;
                        stopper = j;
                    }
                }

                for (var i = 0; i < dim; i++)
                {
                    center[i] += step * centerToAff[i];
                }

                squaredRadius = SquaredDistanceTo(support.AnyMember());
                if (stopper >= 0 && support.Size() <= dim)
                {
                    support.Add(stopper);
                }
            }
        }

        private double SquaredDistanceTo(int index)
        {
            double sum = 0;
            for (var i = 0; i < dim; i++)
            {
                var d = points.Coord(index, i) - center[i];
                sum += d * d;
            }

            return sum;
        }
    }
}
