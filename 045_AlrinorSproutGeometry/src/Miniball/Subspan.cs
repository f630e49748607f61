/*
 * Keeps the affine hull of a changing subset of points from an IPointSet as a QR factorization, so
 * that affine coefficients and distances to the hull can be read without factoring again. One
 * member is the origin, kept at members[r1]. The other r1 members sit at positions 0 to r1-1, and
 * each one gives a column (point minus origin) of the factored matrix. Add appends a column with
 * Givens rotations, Remove deletes a column or moves the origin and then restores triangular form,
 * and FindAffineCoefficients and ShortestVectorToSpan only read q and r. All methods share the
 * scratch vectors u and w and the rotation pair c and s1, so calls on one instance must not
 * overlap, and c and s1 hold only the most recent rotation.
 */
namespace Alrinor.Sprout.Geometry.Miniball
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Subspans.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal sealed class Subspan
    {
        /// <summary>
        /// The dim.
        /// </summary>
        private readonly int dim;

        /// <summary>
        /// The members.
        /// </summary>
        private readonly int[] members;

        /// <summary>
        /// The membership.
        /// </summary>
        private readonly bool[] membership;

        /// <summary>
        /// The q.
        /// </summary>
        private readonly double[][] q;

        /// <summary>
        /// The r.
        /// </summary>
        private readonly double[][] r;

        /// <summary>
        /// The s.
        /// </summary>
        private readonly IPointSet s;

        /// <summary>
        /// The u.
        /// </summary>
        private readonly double[] u;

        /// <summary>
        /// The w.
        /// </summary>
        private readonly double[] w;

        /// <summary>
        /// The cosine of the last Givens rotation.
        /// </summary>
        private double c;

        /// <summary>
        /// The sine of the last Givens rotation.
        /// </summary>
        private double s1;

        /// <summary>
        /// The rank.
        /// </summary>
        private int r1;

        /// <summary>
        /// Initializes a new instance of the <see cref="Subspan"/> class.
        /// </summary>
        /// <param name="dim">The dim.</param>
        /// <param name="s">The s.</param>
        /// <param name="k">The k.</param>
        public Subspan(int dim, IPointSet s, int k)
        {
            this.s = s;
            this.dim = dim;
            // membership is indexed by global point index over the whole set, while members holds
            // local positions; its dim+1 slots fit the origin plus at most dim independent
            // directions.
            this.membership = new bool[s.Size()];
            this.members = new int[dim + 1];
            this.r1 = 0;
            // q and r are dim by dim; each row of q is a row of Q transposed, and r[j] stores
            // column j of the upper-triangular R, so r[j][i] is entry R(i,j).
            this.q = new double[dim][];
            this.r = new double[dim][];
            for (int l = 0; l < dim; l++)
            {
                this.q[l] = new double[dim];
                this.r[l] = new double[dim];
            }

            this.u = new double[dim];
            this.w = new double[dim];
            for (int j = 0; j < dim; j++)
            {
                // q starts as the identity, so Q transposed times u equals u before any column
                // exists.
                for (int i = 0; i < dim; i++)
                {
                    this.q[i][j] = j == i ? 1 : 0;
                }
            }

            // With rank 0, the single member k is stored at members[0] and is the origin.
            this.members[this.r1] = k;
            this.membership[k] = true;
        }

        /// <summary>
        /// Adds the given.
        /// </summary>
        /// <param name="index">The index.</param>
        public void Add(int index)
        {
            // The origin is read before r1 changes, so u is the new point minus the current
            // origin, which is the new column of the matrix.
            var org = this.Origin();

            for (int i = 0; i < this.dim; i++)
            {
                this.u[i] = this.s.Coord(index, i) - this.s.Coord(org, i);
            }

            // AppendColumn writes column r1 of R from u using the current r1, so it must run
            // before r1 is incremented; with r1 equal to dim, r[r1] indexes past the array.
            this.AppendColumn();

            this.membership[index] = true;
            // The origin moves up one slot and the new point takes its old slot; e.g. members [a,
            // o] with r1 = 1 become [a, index, o] with r1 = 2.
            this.members[this.r1 + 1] = this.members[this.r1];
            this.members[this.r1] = index;
            this.r1++;
        }

        /// <summary>
        /// Anies the member.
        /// </summary>
        /// <returns>anies member of type int.</returns>
        public int AnyMember()
        {
            // Returns the origin's global index, which is a member at every rank.
            return this.members[this.r1];
        }

        /// <summary>
        /// Dimensions this instance.
        /// </summary>
        /// <returns>dimension of type int.</returns>
        public int Dimension()
        {
            return this.dim;
        }

        /// <summary>
        /// Finds the affine coefficients.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="lambdas">The lambdas.</param>
        public void FindAffineCoefficients(double[] p, double[] lambdas)
        {
            // Finds lambdas with p equal to the sum of lambdas[i] times member i and the lambdas
            // summing to 1: u is p minus the origin, w is Q transposed times u, and back
            // substitution on R gives the non-origin coefficients.
            var org = this.Origin();

            for (int i = 0; i < this.dim; i++)
            {
                this.u[i] = p[i] - this.s.Coord(org, i);
            }

            for (int i = 0; i < this.dim; i++)
            {
                this.w[i] = 0;
                for (int j = 0; j < this.dim; j++)
                {
                    this.w[i] += this.q[i][j] * this.u[j];
                }
            }

            double lam = 1;

            // Back substitution runs from the last column, reading r[j][i] as R(i,j), with
            // lambdas[j] for j above i already set; a zero diagonal entry of R gives an infinite
            // or NaN coefficient.
            for (int i = this.r1 - 1; i >= 0; i--)
            {
                for (int j = i + 1; j < this.r1; j++)
                {
                    this.w[i] = this.w[i] - (lambdas[j] * this.r[j][i]);
                }

                double a = this.w[i] / this.r[i][i];
                lambdas[i] = a;
                lam -= a;
            }

            // The origin's coefficient makes the total 1, so lambdas needs at least r1+1 entries;
            // e.g. in dimension 1 with origin 0 and member 2, r[0][0] is 2, p = 1 gives lambdas[0]
            // = 0.5 and lambdas[1] = 0.5.
            lambdas[this.r1] = lam;
        }

        /// <summary>
        /// Globals the index.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>global index of type int.</returns>
        public int GlobalIndex(int i)
        {
            return this.members[i];
        }

        /// <summary>
        /// Determines whether the specified i is member.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>true if member.</returns>
        public bool IsMember(int i)
        {
            return this.membership[i];
        }

        /// <summary>
        /// Removes the given.
        /// </summary>
        /// <param name="index">The index.</param>
        public void Remove(int index)
        {
            // index is a local position, not a global point index; index equal to r1 removes the
            // origin.
            this.membership[this.GlobalIndex(index)] = false;
            // When the origin is removed, the last non-origin member becomes the new origin, and
            // each remaining column (m minus old origin) must become m minus new origin, which
            // adds u, old origin minus new origin, to every column; SpecialRank1Update applies
            // this rank-one change.
            if (index == this.r1)
            {
                int p1 = this.Origin();
                var p2 = this.GlobalIndex(this.r1 - 1);
                for (int i = 0; i < this.dim; i++)
                {
                    this.u[i] = this.s.Coord(p1, i) - this.s.Coord(p2, i);
                }

                // After the decrement, members[r1] is the former members[r1-1], now the origin,
                // and its column drops out of R.
                this.r1--;
                this.SpecialRank1Update();
            }
            else
            {
                // it is not a special case -> shift and rotate
                var swap = this.r[index];
                // Columns and members after index shift left one slot, and the removed column's
                // array goes to the freed slot r1-1, so r still holds dim separate rows.
                int l;
                for (l = index + 1; l < this.r1; l++)
                {
                    this.r[l - 1] = this.r[l];
                    this.members[l - 1] = this.members[l];
                }

                // The origin moves down so it stays at members[r1] after the decrement on the next
                // line.
                this.members[this.r1 - 1] = this.members[this.r1];
                this.r[this.r1 = this.r1 - 1] = swap;
                // Each shifted column keeps one entry below the diagonal, so R is upper Hessenberg
                // from column index on until HessenbergClear rotates those entries away.
                this.HessenbergClear(index);
            }
        }

        /// <summary>
        /// Representations the error.
        /// </summary>
        /// <returns>representation error of type double.</returns>
        public double RepresentationError()
        {
            // Measures numeric accuracy: each member, expressed in the current basis, should get
            // coefficient 1 for itself and 0 for every other member, and the largest absolute
            // deviation is returned (0 for an exact factorization); FindAffineCoefficients
            // overwrites the fields u and w along the way.
            double[] lambdas = new double[this.Size()];
            double[] p = new double[this.dim];
            double error = 0;
            for (int i = 0; i < this.Size(); i++)
            {
                for (int j = 0; j < this.dim; j++)
                {
                    p[j] = this.s.Coord(this.GlobalIndex(i), j);
                }

                this.FindAffineCoefficients(p, lambdas);
                double t = Math.Abs(lambdas[i] - 1);
                if (t > error)
                {
                    error = t;
                }

                for (int j = 0; j < i; j++)
                {
                    t = Math.Abs(lambdas[j] - 0);
                    if (t > error)
                    {
                        error = t;
                    }
                }

                for (int j = i + 1; j < this.Size(); j++)
                {
                    t = Math.Abs(lambdas[j] - 0);
                    if (t > error)
                    {
                        error = t;
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// Shortests the distance to span.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="w">The w.</param>
        /// <returns>shortest vector of type double.</returns>
        public double ShortestVectorToSpan(double[] p, double[] w)
        {
            // The parameter w hides the field and receives the result; it starts as the origin
            // minus p.
            var org = this.Origin();

            for (int i = 0; i < this.dim; i++)
            {
                w[i] = this.s.Coord(org, i) - p[i];
            }

            // The first r1 rows of q are an orthonormal basis of the hull's directions, so
            // subtracting each projection leaves the part of w orthogonal to the hull, the vector
            // from p to its nearest hull point.
            for (int i = 0; i < this.r1; i++)
            {
                double prod = 0;
                for (int j = 0; j < this.dim; j++)
                {
                    prod += w[j] * this.q[i][j];
                }

                for (int j = 0; j < this.dim; j++)
                {
                    w[j] -= prod * this.q[i][j];
                }
            }

            // The squared length is returned; e.g. in dimension 2 with origin (0,0) and member
            // (1,0), q row 0 is (1,0), and p = (0.5,2) gives w = (-0.5,-2), then (0,-2), and 4.
            double d = 0;

            for (int i = 0; i < this.dim; i++)
            {
                d += w[i] * w[i];
            }

            return d;
        }

        /// <summary>
        /// Sizes this instance.
        /// </summary>
        /// <returns>size of type int.</returns>
        public int Size()
        {
            // Counts the origin plus the r1 other members.
            return this.r1 + 1;
        }

        /// <summary>
        /// Appends the column.
        /// </summary>
        private void AppendColumn()
        {
            // Computes Q transposed times u into r[r1], the new column expressed in the current
            // orthonormal basis.
            for (int i = 0; i < this.dim; i++)
            {
                this.r[this.r1][i] = 0;
                for (int j = 0; j < this.dim; j++)
                {
                    this.r[this.r1][i] += this.q[i][j] * this.u[j];
                }
            }

            // Rotations from the bottom entry upward fold entries r1+1 to dim-1 into entry r1, so
            // the column becomes upper triangular; each rotation is also applied to rows j-1 and j
            // of q to keep Q consistent with R, and the zeroed entry r[r1][j] is not written back.
            for (int j = this.dim - 1; j > this.r1; j--)
            {
                this.Givens(this.r[this.r1][j - 1], this.r[this.r1][j]);
                this.r[this.r1][j - 1] = (this.c * this.r[this.r1][j - 1]) + (this.s1 * this.r[this.r1][j]);
                for (int i = 0; i < this.dim; i++)
                {
                    var v1 = this.q[j - 1][i];
                    var v2 = this.q[j][i];
                    this.q[j - 1][i] = (this.c * v1) + (this.s1 * v2);
                    this.q[j][i] = (this.c * v2) - (this.s1 * v1);
                }
            }
        }

        /// <summary>
        /// Computes the Givens rotation coefficients.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        private void Givens(double a, double b)
        {
            // Sets c and s1 so that c*a + s1*b equals the length of (a,b) and c*b - s1*a is 0;
            // dividing by the larger magnitude keeps the ratio at most 1, so squaring it cannot
            // overflow, and b equal to 0 gives the identity even when a is 0.
            if (b == 0)
            {
                this.c = 1;
                this.s1 = 0;
            }
            else if (Math.Abs(b) > Math.Abs(a))
            {
                // e.g. a = 3 and b = 4 give tau1 = 0.75, s1 = 0.8, c = 0.6, and c*a + s1*b = 5.
                double tau1 = a / b;
                this.s1 = 1 / Math.Sqrt(1 + (tau1 * tau1));
                this.c = this.s1 * tau1;
            }
            else
            {
                double tau2 = b / a;
                this.c = 1 / Math.Sqrt(1 + (tau2 * tau2));
                this.s1 = this.c * tau2;
            }
        }

        /// <summary>
        /// Clears the Hessenberg form from the specified pos.
        /// </summary>
        /// <param name="pos">The pos.</param>
        private void HessenbergClear(int pos)
        {
            // For each column from pos to r1-1, a rotation of rows pos and pos+1 zeroes the entry
            // below the diagonal, r[pos][pos+1]; the same rotation is applied to the later columns
            // and to q, so the product of Q and R is unchanged.
            for (; pos < this.r1; pos++)
            {
                this.Givens(this.r[pos][pos], this.r[pos][pos + 1]);
                this.r[pos][pos] = (this.c * this.r[pos][pos]) + (this.s1 * this.r[pos][pos + 1]);
                for (int i = pos + 1; i < this.r1; i++)
                {
                    var v1 = this.r[i][pos];
                    var v2 = this.r[i][pos + 1];
                    this.r[i][pos] = (this.c * v1) + (this.s1 * v2);
                    this.r[i][pos + 1] = (this.c * v2) - (this.s1 * v1);
                }

                for (int i = 0; i < this.dim; i++)
                {
                    double v1 = this.q[pos][i];
                    double v2 = this.q[pos + 1][i];
                    this.q[pos][i] = (this.c * v1) + (this.s1 * v2);
                    this.q[pos + 1][i] = (this.c * v2) - (this.s1 * v1);
                }
            }
        }

        /// <summary>
        /// Origins this instance.
        /// </summary>
        /// <returns>origin of type int.</returns>
        private int Origin()
        {
            // The origin is kept right after the r1 non-origin members.
            return this.members[this.r1];
        }

        /// <summary>
        /// Specials the rank1 update.
        /// </summary>
        private void SpecialRank1Update()
        {
            // Replaces the product of Q and R with that product plus u times a row of ones over
            // the first r1 columns, starting from w, which is Q transposed times u.
            for (int i = 0; i < this.dim; i++)
            {
                this.w[i] = 0;
                for (int j = 0; j < this.dim; j++)
                {
                    this.w[i] += this.q[i][j] * this.u[j];
                }
            }

            // Rotations from the bottom reduce w to a multiple of the first basis vector held in
            // w[0]; applying each one to rows i-1 and i of R and q makes R upper Hessenberg.
            for (int i = this.dim - 1; i > 0; i--)
            {
                this.Givens(this.w[i - 1], this.w[i]);
                this.w[i - 1] = (this.c * this.w[i - 1]) + (this.s1 * this.w[i]);

                // Column i-1 has only its diagonal in rows i-1 and i, so the rotation reduces to
                // scaling the diagonal by c and writing -s1 times it below.
                this.r[i - 1][i] = -this.s1 * this.r[i - 1][i - 1];
                this.r[i - 1][i - 1] = this.c * this.r[i - 1][i - 1];
                for (int j = i; j < this.r1; j++)
                {
                    double v1 = this.r[j][i - 1];
                    double v2 = this.r[j][i];
                    this.r[j][i - 1] = (this.c * v1) + (this.s1 * v2);
                    this.r[j][i] = (this.c * v2) - (this.s1 * v1);
                }

                for (int j = 0; j < this.dim; j++)
                {
                    double v1 = this.q[i - 1][j];
                    double v2 = this.q[i][j];
                    this.q[i - 1][j] = (this.c * v1) + (this.s1 * v2);
                    this.q[i][j] = (this.c * v2) - (this.s1 * v1);
                }
            }

            // Since w is now w[0] times the first unit vector, adding it to every column changes
            // only row 0 of R, and HessenbergClear(0) then restores triangular form.
            for (int i = 0; i < this.r1; i++)
            {
                this.r[i][0] += this.w[0];
            }

            this.HessenbergClear(0);
        }
    }
}
