/*
 * Report functions that can be called from report expressions under the Surface namespace; the
 * Function attributes register them there. GetBoundaries filters a boundary list by a kind given
 * as text. The reference point functions share one selection: an int stored on the surface's
 * ReferencePoint attribute is used as an index into the distinct reference points of those project
 * reference surfaces whose Attribute matches the surface's own. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.DomExtended.Utility;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.DomExtended;
using Alrinor.Sprout.Utility.Reporting.Extended;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Utility = Alrinor.Sprout.Utility;
using Telerik.Reporting.Expressions;
using Alrinor.Sprout.Geomatics.Tps;

namespace Alrinor.Sprout.Utility.Reporting.Functions
{
    /// <summary>
    /// Class SurfaceFunctions. Aimed at assisting the functions specifically using the Surface domain class in reporting processes.
    /// </summary>
    public static class SurfaceFunctions
    {
        /// <summary>
        /// Get the real technical points
        /// </summary>
        /// <param name="technicalPoints">all technical points</param>
        /// <returns>real technical points</returns>
        [Function(Category = "Alrinor Surface Functions", Namespace = "Surface", Name = "GetPoints", Description = "Get the real technical points")]
        public static IList<TechnicalPoint> GetPoints(IEnumerable<IPoint3> technicalPoints)
        {
            return null;
        }

        /// <summary>
        /// Get the boundaries of a boundaryKind
        /// </summary>
        /// <param name="boundaries">the boundaries</param>
        /// <param name="boundaryKind">boundaryKind</param>
        /// <returns>the boundaries for specific boundaryKind</returns>
        [Function(Category = "Alrinor Surface Functions", Namespace = "Surface", Name = "GetBoundaries", Description = "Get the boundaries of a boundaryKind")]
        public static IList<IBoundary> GetBoundaries(IList<IBoundary> boundaries, string boundaryKind)
        {
            // Enum.Parse is case-sensitive and must match a BoundaryKind member name or a numeric
            // value; an unknown name throws ArgumentException and null throws
            // ArgumentNullException, so a bad report parameter fails the expression and does not
            // return an empty list.
            BoundaryKind bk = (BoundaryKind)Enum.Parse(typeof(BoundaryKind), boundaryKind);

            Func<IBoundary, bool> selectionOf = bI => bI.BoundaryKind == bk;

            // Returns a new list that keeps the input order; a null boundaries list throws from
            // Where.
            return boundaries.Where(selectionOf).ToList();
        }

        /// <summary>
        /// Get the reference point name
        /// </summary>
        /// <param name="surface">surface</param>
        /// <returns>reference point name</returns>
        [Function(Category = "Alrinor Surface Functions", Namespace = "Surface", Name = "GetReferencePointName", Description = "Get the reference point name")]
        public static string GetReferencePointName(ExtendedSurface surface)
        {
            string referencePointName = null;
            var attribute = surface.ReferencePoint;

            // Any missing attribute, or a value that is not a boxed int, leaves the result null.
            if (attribute != null && attribute.Value is int)
            {
                var index = (int)attribute.Value;
                // Distinct drops repeats under the RefPoint type's equality before indexing, so
                // the stored index counts distinct points; for example matching points A, A, B
                // give the sequence A, B, and index 1 selects B.
                var referencePoints = (from a in surface.Project.ReferenceSurfaces where a.Attribute == surface.Attribute select a.RefPoint).Distinct();
                // ElementAt throws ArgumentOutOfRangeException if the stored index is negative or
                // beyond the distinct count.
                referencePointName = referencePoints.ElementAt(index).Name;
            }
            return referencePointName;
        }

        /// <summary>
        /// Get the reference height
        /// </summary>
        /// <param name="surface">surface</param>
        /// <returns>reference height</returns>
        [Function(Category = "Alrinor Surface Functions", Namespace = "Surface", Name = "GetReferenceHeight", Description = "Get the reference height")]
        public static string GetReferenceHeight(ExtendedSurface surface)
        {
            string referenceHeight = null;
            var attribute = surface.ReferencePoint;

            if (attribute != null && attribute.Value is int)
            {
                var index = (int)attribute.Value;
                var referencePoints = (from a in surface.Project.ReferenceSurfaces where a.Attribute == surface.Attribute select a.RefPoint).Distinct();
                // The height is formatted with the model's unit settings, so it uses the same
                // length unit, format and digit counts as the rest of the model.
                var unitSystem = surface.Model.ManagedUnits;
                referenceHeight = unitSystem.CurrentLengthUnit.FormattedLength(referencePoints.ElementAt(index).Z, unitSystem.LengthFormat, unitSystem.LengthSeparatorPosition, unitSystem.LengthDigitsDecimal, unitSystem.LengthDigitsFractional, false, unitSystem.ShowUnitAbbreviation);
            }

            return referenceHeight;
        }
    }
}
