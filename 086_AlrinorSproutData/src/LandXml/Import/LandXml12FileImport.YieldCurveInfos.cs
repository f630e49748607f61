using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import
{
	using System;
	using System.Xml.Serialization;
    using System.Collections.Generic;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Math.Units;
    using V12;

    using LineSegmentStrip = Geometry.Shapes.LineSegmentStrip;
    using Point3 = Geometry.Shapes.Point3;

    /// <summary>
	/// LandXml file import for 1.2 LandXml version
	/// </summary>
	internal partial class LandXml12FileImport : LandXmlFileImport
	{
        /// <summary>
        /// Lazily turns each item of the coordinate geometry into a curve record, in file order;
        /// nothing is read until the caller enumerates, and an unsupported or malformed item throws
        /// at that point, after earlier records have already been yielded.
        /// </summary>
        private IEnumerable<CurveInfo> YieldCurveInfos(CoordGeom coordGeom, Base.CoordGeomKind coordGeomKind)
        {
            foreach (var item in coordGeom.Items)
            {
                var line = item as Line;
                if (line != null)
                {
                    if (line.Start.pntRef == null)
                        throw new Exception("Line Start does not set pntRef attribute");
                    if (line.End.pntRef == null)
                        throw new Exception("Line End does not set pntRef attribute");

                    var start = line.Start.Text.ParseIt3();
                    var end = line.End.Text.ParseIt3();
                    // A line whose two ends match by point reference and coordinates has no
                    // length, so it produces no record.
                    if (Alrinor.Sprout.Data.LandXml.Conversion.Equals(line.Start.pntRef, start, line.End.pntRef, end))
                        continue;

                    var lineStrip = new LineSegmentStrip();
                    lineStrip.Add(start);
                    lineStrip.Add(end);

                    // Station validity follows the file here, unlike the other element kinds,
                    // which force a zero station and mark it valid.
                    var lineInfo = new CurveInfo
                    {
                        Curve = LandXmlFileExtensions.Simplified(lineStrip),
                        StartDistanceAlong = line.staStart,
#if OTHER_DOMAIN_VERSION
                        IsStationValid = line.staStartSpecified,
#endif
#if OTHER_DOMAIN_VERSION
                        CoordGeomKind = coordGeomKind
#endif
                    };

                    yield return lineInfo;
                    continue;
                }

                var irregularLine = item as IrregularLine;
                if (irregularLine != null)
                {
                    // A missing start station is replaced by zero, but only when a start point
                    // exists to anchor the polyline.
                    if (irregularLine.staStartSpecified == false)
                    {
                        if(irregularLine.Start == null)
                            throw new NotSupportedException($"Irregular line Start pnt3 is null and stationing is not defined.");

                        irregularLine.staStart = 0;
                    }

                    // The start point is prepended to the listed points, so the strip begins at
                    // the element's Start even when the point list omits it.
                    var index3 = 1;
                    var points3 = new List<IPoint3> { irregularLine.Start.Text.ParseIt3() };
#if OTHER_DOMAIN_VERSION
                    points3.AddRange(irregularLine.Item.Value.ParseItPoint3());
#endif

                    // Removes consecutive duplicate points; the index does not advance after a
                    // removal, so a run of three equal points collapses to one. Example: A, A, B
                    // becomes A, B.
                    while (index3 < points3.Count)
                    {
                            if (Point3.AreEqual(points3[index3 - 1], points3[index3]))
                            {
                                points3.RemoveAt(index3 - 1);
                                continue;
                            }

                            index3 += 1;
                    }

                    var lineSegStrip = new LineSegmentStrip();
                    foreach (var point in points3)
                        lineSegStrip.Add(point);

                    // After duplicates are removed, fewer than two points cannot form a segment,
                    // so the polyline is skipped rather than rejected.
                    if (lineSegStrip.Count < 2)
                        continue;

                    var curveInfo = new CurveInfo
                    {
                        Curve = LandXmlFileExtensions.Simplified(lineSegStrip),
#if OTHER_DOMAIN_VERSION
                        IsStationValid = true,
#endif
                        StartDistanceAlong = irregularLine.staStart,
#if OTHER_DOMAIN_VERSION
                        CoordGeomKind = coordGeomKind
#endif
                    };

                    yield return curveInfo;
                    continue;
                }

                var chain = item as Chain;
                if (chain != null)
                {
                    // A chain only gets a defaulted station; it never yields a curve record.
                    if (chain.stationSpecified == false)
                    {
                        if (chain.Text == null)
                            throw new NotSupportedException($"Chain argument/s are not defined Text/station.");

                        chain.station = 0;
                    }
                    continue;
                }

                var spiral = item as Spiral;
                if (spiral != null)
                {
                    if (spiral.staStartSpecified == false)
                    {
                        // Only the start point is checked before the station defaults to zero; the
                        // end point is parsed below without a check.
#if OTHER_DOMAIN_VERSION
                        if (spiral.Start == null)
                            throw new Exception("Spiral Start does not have 2 Coords specified");
#endif

                        spiral.staStart = 0;
                    }

                    var spiralInfo = new CurveInfo
                    {
#if OTHER_DOMAIN_VERSION
                        Curve = new SpiralCurve
                        {
                            Geometry = new SpiralCurveGeometry()
                            {
                                Start = spiral.Start.Value.ParseIt3(),
                                End = spiral.End.Value.ParseIt3(),
                                Radius = spiral.radiusStart,
                                EndRadius = spiral.radiusEnd,
                                Spiral = spiral.spiType.ToString(),
                                Chord = spiral.chord.ToDistance(LinearUnit.Meter)
                            }
                        },
#endif
                        StartDistanceAlong = spiral.staStart,
#if OTHER_DOMAIN_VERSION
                        Length = spiral.length,
#endif
#if OTHER_DOMAIN_VERSION
                        IsStationValid = true,
#endif
#if OTHER_DOMAIN_VERSION
                        CoordGeomKind = coordGeomKind
#endif
                    };

                    yield return spiralInfo;
                    continue;
                }

                var curveItem = item as Alrinor.Sprout.Data.LandXml.V12.Curve;
                if (curveItem != null)
                {
                    // Each arc item must have a matching element name, because the two arrays are
                    // read in parallel by index below.
                    if (curveItem.Items.Length != curveItem.ItemsElementName.Length)
                    {
                        string msg = "IndependentElement in the List '<Document>.<CoordGeom>.<Curve>' for XmlElementNotSupportedException";
                        throw new NotSupportedException(msg);
                    }

                    if (curveItem.staStartSpecified == false)
                        curveItem.staStart = 0;

                    PointType startPoint = null;
                    PointType centerPoint = null;
                    PointType endPoint = null;
                    // A later Start, Center or End entry overwrites an earlier one; element names
                    // other than these three are accepted and ignored.
                    for (var i = 0; i < curveItem.Items.Length; i += 1)
                    {
                        var value = curveItem.Items[i] as PointType;
                        if (value == null)
                            throw new NotSupportedException($"XmlElementNotSupportedException");

                        var element = curveItem.ItemsElementName[i];
                        if (element == ItemsChoiceType.Start)
                            startPoint = value;
                        else if (element == ItemsChoiceType.Center)
                            centerPoint = value;
                        else if (element == ItemsChoiceType.End)
                            endPoint = value;
                    }

                    // An arc needs all three of start, center and end; a missing one rejects the
                    // whole file read.
                    if (startPoint == null || centerPoint == null || endPoint == null)
                        throw new NotSupportedException($" XmlElementNotSupportedException");

#if OTHER_DOMAIN_VERSION
                    var arc = new Geometry.Shapes.Arc(Math.MathPrecision.DefaultEpsilon)
                    {
                        Start = startPoint.Text.ParseIt3(),
                        Center = centerPoint.Text.ParseIt3(),
                        End = endPoint.Text.ParseIt3(),
                        Radius = curveItem.radius,
                        IsClockwise = Enum.GetName(curveItem.rot.GetType(), curveItem.rot).Equals("cw", StringComparison.InvariantCultureIgnoreCase)
                    };
#endif

                    // When the file gives no usable radius, it is derived as the plan distance
                    // from center to end, ignoring elevation. Example: center (0, 0), end (3, 4)
                    // gives radius 5.
#if OTHER_DOMAIN_VERSION
                    if (Math.MathPrecision.AlmostZero(arc.Radius))
                    {
                        var endXy = endPoint.Text.ParseIt();
                        var centerXy = centerPoint.Text.ParseIt();
                        arc.Radius = System.Math.Sqrt(((endXy[0] - centerXy[0]) * (endXy[0] - centerXy[0])) +
                                                      ((endXy[1] - centerXy[1]) * (endXy[1] - centerXy[1])));
                    }
#endif

                    var curveInfo3 = new CurveInfo
                    {
#if OTHER_DOMAIN_VERSION
                        Curve = arc, 
#endif
                        StartDistanceAlong = curveItem.staStart, 
#if OTHER_DOMAIN_VERSION
                        Length = curveItem.length, 
#endif
#if OTHER_DOMAIN_VERSION
                        IsStationValid = true, 
#endif
#if OTHER_DOMAIN_VERSION
                        CoordGeomKind = coordGeomKind
#endif
                    };

                    yield return curveInfo3;
                    continue;
                }

                // Any element kind not handled above ends enumeration with an exception instead of
                // being skipped.
                throw new NotSupportedException($"Coord geometry item {item.GetType().Name} is not supported.");
            }
        }
    }
}
