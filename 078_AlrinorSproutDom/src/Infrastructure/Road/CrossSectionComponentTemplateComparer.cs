/*
 * Decides whether two cross-section component templates are equal. Name, description and material
 * must match exactly, point names must match as sets, and the horizontal and vertical distances
 * must agree element by element within 1e-5. Cut and fill slopes are then compared in point order
 * through the nested tolerance comparer. The hash code uses only the exactly compared fields and
 * the distinct point names. The single shared instance is built lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Math;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
   /// <summary>
   /// CrossSectionComponentTemplateComparer impl.
   /// </summary>
   [Serializable]
   public sealed class CrossSectionComponentTemplateComparer : IEqualityComparer<ICrossSectionComponentTemplate>
   {
      /// <summary>
      /// Created on first access to Instance; the default Lazy mode is thread-safe.
      /// </summary>
      [NonSerialized]
      private static readonly Lazy<CrossSectionComponentTemplateComparer> InstanceFactory =
         new Lazy<CrossSectionComponentTemplateComparer>(() => new CrossSectionComponentTemplateComparer());

      /// <summary>
      /// Tolerance used for cut and fill slopes only; distances pass their own 1e-5 to
      /// Vector2D.AlmostEqual.
      /// </summary>
      [NonSerialized]
      private static readonly DoubleComparer SlopeComparer = new DoubleComparer(1e-5);

      /// <summary>
      /// Gets the instance.
      /// </summary>
      /// <value>
      /// The instance.
      /// </value>
      public static CrossSectionComponentTemplateComparer Instance
      {
         get { return InstanceFactory.Value; }
      }

      /// <summary>
      /// Determines whether the specified object instances are considered equal.
      /// </summary>
      /// <param name="x">The first object to compare.</param>
      /// <param name="y">The second object to compare.</param>
      public bool Equals(ICrossSectionComponentTemplate x, ICrossSectionComponentTemplate y)
      {
         return AreEqual(x, y);
      }

      /// <summary>
      /// Returns a hash code for the specified object.
      /// </summary>
      /// <param name="obj">The <see cref="T:System.Object"></see> for which a hash code is to be returned.</param>
      /// <returns>A hash code for the specified object.</returns>
      public int GetHashCode(ICrossSectionComponentTemplate obj)
      {
         // Equals treats two nulls as equal through ReferenceEquals, so null needs a fixed hash.
         if (obj == null)
         {
            return 0;
         }

         unchecked
         {
            var hash = 17 * 23;

            // The null-conditional makes the sum nullable, so a null Name yields 0 and drops the
            // earlier seed. For example, hash 391 plus a null Name gives 0, then 0 * 29 = 0.
            hash = (hash + obj.Name?.GetHashCode()).GetValueOrDefault() * 29;
            hash = (hash + obj.Description?.GetHashCode()).GetValueOrDefault() * 37;
            hash = (hash + obj.Material?.GetHashCode()).GetValueOrDefault() * 23;

            // XOR over distinct names ignores order and duplicates, matching the set comparison in
            // AreEqual. Distances and slopes stay out because values within tolerance may not hash
            // alike.
            return hash + obj.Points.Select(p => p.Name).Distinct().Aggregate(0, (h, n) => h ^ (n?.GetHashCode() ?? 0));
         }
      }

      private static bool AreEqual(IList<Vector2D> x, IList<Vector2D> y)
      {
         if (ReferenceEquals(x, y))
         {
            return true;
         }
         if (x == null || y == null)
         {
            return false;
         }
         if (x.Count != y.Count)
         {
            return false;
         }
         // Pairs each element with the same index in y, and succeeds when no pair differs beyond
         // 1e-5.
         return !x.Where((t, i) => !Vector2D.AlmostEqual(t, y[i], 1E-05)).Any();
      }

      private static bool AreEqual(ICrossSectionComponentTemplate x, ICrossSectionComponentTemplate y)
      {
         if (ReferenceEquals(x, y))
         {
            return true;
         }

         if (x == null)
         {
            return false;
         }

         if (y == null)
         {
            return false;
         }

         // Ordinal, case-sensitive comparison; two null strings are equal.
         if (!string.Equals(x.Name, y.Name))
         {
            return false;
         }

         if (!string.Equals(x.Description, y.Description))
         {
            return false;
         }

         if (!string.Equals(x.Material, y.Material))
         {
            return false;
         }

         // The count is checked first because the name sets below collapse duplicates. For
         // example, points A, A, B and A, B, B give equal sets.
         if (x.Points.Count != y.Points.Count)
         {
            return false;
         }

         var pointsX = x.Points.Select(p => p.Name).ToHashSet();
         var pointsY = y.Points.Select(p => p.Name).ToHashSet();
         if (!pointsX.ContainsEqualElements(pointsY))
         {
            return false;
         }

         // These distances depend on point order, unlike the name check.
         if (!AreEqual(x.GetHorizontalAndVerticalDistances(), y.GetHorizontalAndVerticalDistances()))
         {
            return false;
         }

         // Slope comparison is NaN-aware, so how NaN pairs with NaN follows MathPrecision.
         if (!Sequence.Equals(x.Points.Select(p => p.CutSlope), y.Points.Select(p => p.CutSlope), SlopeComparer))
         {
            return false;
         }

         return Sequence.Equals(x.Points.Select(p => p.FillSlope), y.Points.Select(p => p.FillSlope), SlopeComparer);
      }

      private sealed class DoubleComparer : IEqualityComparer<double>
      {
         private readonly double eps;

         public DoubleComparer(double eps)
         {
            this.eps = eps;
         }

         public bool Equals(double x, double y)
         {
            return MathPrecision.AlmostEqualNaNAware(x, y, eps);
         }

         /// <summary>
         /// This comparer is used only for pairwise sequence checks, never as a hash key.
         /// </summary>
         public int GetHashCode(double obj)
         {
            throw new NotSupportedException();
         }
      }
   }
}
