/*
 * Turns whitespace-separated coordinate text into lazily produced points, scaling each value by
 * the file's linear or elevation unit and tagging three-dimensional positions with the file's CRS.
 * Each parser checks the item count first and yields an empty sequence when the text does not form
 * at least two whole points. Because the methods are iterators, nothing is parsed until the result
 * is enumerated, so a malformed number throws from double.Parse at that point rather than at the
 * call.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import;

internal partial class LandXmlFileImport : LandXmlFile
{
    #region Private Methods

    private IEnumerable<IPoint2> ParsePositions(string value)
    {
        if (string.IsNullOrEmpty(value))
            yield break;

        // Values may be separated by any run of whitespace, including line breaks and tabs.
        var items = value.Trim().Split(Array.Empty<char>(), StringSplitOptions.RemoveEmptyEntries);
        // Needs at least two complete pairs: "1 2 3" has three items and yields nothing, while "10
        // 20 30 40" yields (10, 20) and (30, 40).
        if (items.Length < 4 || items.Length % 2 != 0)
            yield break;

        var i = 0;
        while (i < items.Length)
        {
            // The first value of each pair becomes y and the second becomes x, in that order.
            var y = double.Parse(items[i++], System.Globalization.CultureInfo.InvariantCulture).ToDistance(this.LinearUnit);
            var x = double.Parse(items[i++], System.Globalization.CultureInfo.InvariantCulture).ToDistance(this.LinearUnit);

            var point = new Point2(y, x);

            yield return point;
        }
    }

    private IEnumerable<IPoint3> ParsePositions(string value, double elevation)
    {
        if (string.IsNullOrEmpty(value))
            yield break;

        var items = value.Trim().Split(Array.Empty<char>(), StringSplitOptions.RemoveEmptyEntries);
        if (items.Length < 4 || items.Length % 2 != 0)
            yield break;

        var i = 0;
        while (i < items.Length)
        {
            var y = double.Parse(items[i++], System.Globalization.CultureInfo.InvariantCulture).ToDistance(this.LinearUnit);
            var x = double.Parse(items[i++], System.Globalization.CultureInfo.InvariantCulture).ToDistance(this.LinearUnit);

            Position position;
            // A NaN elevation makes every point XY only; otherwise the same elevation, not
            // converted by any unit, goes into every point.
            if (double.IsNaN(elevation))
                position = new Position(y, x, double.NaN, DimensionKind.XY) { CRS = this.CRS };
            else
                position = new Position(y, x, elevation, DimensionKind.XYZ) { CRS = this.CRS };

            yield return position;
        }
    }

    private IEnumerable<IPoint3> ParsePoints(string value)
    {
        if (string.IsNullOrEmpty(value))
            yield break;

        var items = value.Trim().Split(Array.Empty<char>(), StringSplitOptions.RemoveEmptyEntries);
        // Needs at least two whole triples, so six, nine and so on items.
        if (items.Length < 6 || items.Length % 3 != 0)
            yield break;

        var i = 0;
        while (i < items.Length)
        {
            var y = double.Parse(items[i++], System.Globalization.CultureInfo.InvariantCulture).ToDistance(this.LinearUnit);
            var x = double.Parse(items[i++], System.Globalization.CultureInfo.InvariantCulture).ToDistance(this.LinearUnit);
            // Unlike y and x, z is scaled by the elevation unit.
            var z = double.Parse(items[i++], System.Globalization.CultureInfo.InvariantCulture).ToDistance(this.ElevationUnit);

            var position = new Position(y, x, z, DimensionKind.XYZ) { CRS = this.CRS };

            yield return position;
        }
    }

    private IEnumerable<IPoint3> ParseTechnicalPoints(string value)
    {
        if (string.IsNullOrEmpty(value))
            yield break;

        // Names are split on single spaces only, and at least two names are required.
        var items = value.Trim().Split(' ');
        if (items.Length < 2)
            yield break;

        foreach (var name in items)
        {
            var technicalPoint = this.GetTechnicalPoint(name);
            // Names with no matching technical point are skipped, so the result may be shorter
            // than the name list.
            if (technicalPoint is null)
                continue;

            yield return technicalPoint;
        }
    }

    #endregion
}
