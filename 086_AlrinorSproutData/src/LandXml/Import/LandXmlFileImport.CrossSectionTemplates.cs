using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Extended.Level;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Level.Applications;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

    using Properties = Alrinor.Sprout.Data.LandXml.Properties;

    internal partial class LandXmlFileImport
    : LandXmlFile
    {
        #region Protected Properties

        protected Dictionary<string, LevelInstrumentDetail> LevelInstrumentDetails
        {
            get { return this.bso; }
        }

        protected Dictionary<string, ILevelInstrumentInfo> LevelInstrumentInfos
        {
            get { return this.levelInstrumentInfos; }
        }

        protected Dictionary<string, LevelLineApplication> LevelLineApplications
        {
            get { return this.bsq; }
        }

        protected Dictionary<string, ILevelSetoutResult> LevelSetoutResults
        {
            get { return this.bsr; }
        }

        #endregion

        #region Private Static Methods

        private static Alignment CreateAlignment(object alignment, object verticalAlignment)
        {
            // The 2D alignment is copied into a new Alignment, so the passed-in object is not
            // modified.
            var result = new Alignment((Alignment)alignment);
#if OTHER_DOMAIN_VERSION
            result.AddVerticalAlignment(verticalAlignment);
#endif

#if OTHER_DOMAIN_VERSION
            if (result.Alignment2D != null)
            {
                var vAlign = (IVerticalAlignment)verticalAlignment;
                // Creates the vertical shape only when none exists. An existing shape is reused.
                if (vAlign.Shape is null)
                {
                    vAlign.Shape = vAlign.CreateShape();
                }

                // Binds the profile to this horizontal alignment. TryMergeVerticalAlignments
                // relies on this binding to decide whether two profiles belong together.
                vAlign.MeasuredAlong = (IHorizontalAlignment)result.Alignment2D;

                var result3D = new Alignment3D();
                result3D.Add(result.Alignment2D.Shape);
                result3D.State = result.Alignment2D.State;
                // The 3D name joins the 2D alignment's text with the temporary name and id, with
                // no separator.
                result3D.Name = $"{result.Alignment2D}{result.TemporaryName}{result.TemporaryId}";
                result3D.Vertical = (IVerticalAlignment)verticalAlignment;

                result.Alignment3D = result3D;
            }
#endif

            // Runs for a freshly built 3D alignment and also for one already carried over by the
            // copy.
            if (result.Alignment3D != null)
            {
#if OTHER_DOMAIN_VERSION
                result.Alignment3D.AddVerticalAlignment(verticalAlignment);
#endif
            }

            return result;
        }

        private static IEnumerable<string> CreateCrossSectionConstructionPointNames(IReadOnlyList<Vector2D> points, IReadOnlyList<string> names)
        {
            var result = new List<string>(points.Count);
            var usedNames = names.ToHashSet();

            // Names are regenerated only when they contain duplicates or an empty entry. Otherwise
            // the given names are returned unchanged.
            if (usedNames.Count != names.Count || usedNames.Any(string.IsNullOrEmpty))
            {
                // if the filled names are not unique or invalid, the duplicate and empty names
                // will be regenerated from the side of the point
                usedNames.Clear();
                // Reserves the bare centerline abbreviation so no generated name can equal it.
                usedNames.Add(Properties.Resources.CrossSectionVertexAbbreviationCenterline);

                // assemble the list of existing names, where points share equal names - such points will
                // be renamed to the next free name
                var nameCountGreaterThanOne = names.GroupBy(x => x).Where(x => x.Count() > 1).Select(x => x.Key).ToList();

                for (var i = 0; i < points.Count; i++)
                {
                    if (nameCountGreaterThanOne.Contains(names[i]) || string.IsNullOrEmpty(names[i]))
                    {
                        // add L-0-R: suffices
                        string sideSuffix;
                        var offset = points[i].X;

                        // The side is taken from the sign of X. X almost zero means centerline,
                        // negative means left, positive means right.
                        if (MathPrecision.AlmostZero(offset))
                        {
                            sideSuffix = Properties.Resources.CrossSectionVertexAbbreviationCenterline;
                        }
                        else if (offset < 0)
                        {
                            sideSuffix = Properties.Resources.CrossSectionVertexAbbreviationLeft;
                        }
                        else
                        {
                            sideSuffix = Properties.Resources.CrossSectionVertexAbbreviationRight;
                        }

                        var pointName = names[i];
                        result.Add(NumberedNameBuilder.GetSequentialNameWithPrefix(
                            string.IsNullOrEmpty(pointName) ? sideSuffix : $"{names[i]}:{sideSuffix}",
                            usedNames));
                    }
                    else
                    {
                        result.Add(names[i]);
                    }

                    // Records each chosen name, so names generated later skip it.
                    usedNames.Add(result[i]);
                }
            }
            else
            {
                result.AddRange(usedNames);
            }

            return result;
        }

        private static IEnumerable<string> CreateCrossSectionConstructionPointNames(
            IReadOnlyCollection<Vector2D> positions)
        {
            // assemble list of names: points on the center line, to the left and to the right get their own abbreviation and counter
            var result = new List<string>(positions.Count);

            var countCenterline = 0;
            var countLeft = 0;
            var countRight = 0;

            foreach (var offset in positions.Select(p => p.X))
            {
                if (MathPrecision.AlmostZero(offset))
                {
                    result.Add($"{Properties.Resources.CrossSectionVertexAbbreviationCenterline}{countCenterline}");
                    countCenterline++;
                }
                else if (offset < 0)
                {
                    result.Add($"{Properties.Resources.CrossSectionVertexAbbreviationLeft}{++countLeft}");
                }
                else
                {
                    result.Add($"{Properties.Resources.CrossSectionVertexAbbreviationRight}{++countRight}");
                }
            }

            return result;
        }

        private static void PrepareCrossSectionComponentTemplatePoints(List<ICrossSectionConstructionPoint> points, bool forceClose, Func<List<ICrossSectionConstructionPoint>, int> reorderPredicate)
        {
            if (points.Count > 2)
            {
                // The ring counts as closed when its ends coincide within 0.001 in both
                // coordinates. Lists of two or fewer points are never touched.
                var isClosed = Vector2D.AlmostEqual(points.First().Position, points.Last().Position, 0.001);

                if (isClosed || forceClose)
                {
                    // Only a ring whose first and last positions already match within 0.001 loses
                    // its last point. With forceClose, an open list is closed below instead.
                    if (isClosed)
                    {
                        // the last point is a duplicate, remove it
                        points.RemoveAt(points.Count - 1);
                    }

                    // reorder the points as specified by the component
                    var shift = reorderPredicate?.Invoke(points) ?? 0;
                    if (shift != 0)
                    {
                        var templatePointsTmp = points.ToList();
                        var shiftIndex = points.Count - shift;
                        for (var i = 0; i < templatePointsTmp.Count; ++i)
                        {
                            // Rotates left by shift so the point at index shift becomes the first.
                            // For example, with 5 points and shift 2, shiftIndex is 3 and the old
                            // index 2 lands at (2 + 3) % 5 = 0. The copy is needed because points
                            // is overwritten while it is read.
                            points[(i + shiftIndex) % templatePointsTmp.Count] = templatePointsTmp[i];
                        }
                    }

                    // force the closed state by adding the first point as last
                    if (points.Count > 2)
                    {
                        // Re-appends the first point so the list always ends where it starts,
                        // whether it arrived closed or was forced closed.
                        points.Add(points[0]);

                        // an uneven list indicates that the start and end point are at the same position
                        if (points.Count % 2 == 1)
                        {
                            // check if the point list is mirrored at its middle axis
                            var isMirrored = true;
                            var completeCount = points.Count - 1;
                            var halfCount = completeCount / 2;

                            // Compares point i with its mirror completeCount - i, skipping the
                            // shared start point 0. For example, 7 points gives completeCount 6
                            // and halfCount 3, so it checks 1↔5 and 2↔4.
                            for (var i = 1; i < halfCount && isMirrored; ++i)
                            {
                                isMirrored = Vector2D.AlmostEqual(points[i].Position, points[completeCount - i].Position, 0.001);
                            }

                            if (isMirrored)
                            {
                                // When the outline is symmetric, only the first half is kept, up
                                // to and including the middle point. In the 7-point example,
                                // indices 4..6 are removed and 0..3 remain.
                                points.RemoveRange(halfCount + 1, completeCount - halfCount);
                            }
                        }
                    }
                }
            }
        }

        private static CrossSectionPointConnectionKind ToCrossSectionPointConnectionKind(object key)
        {
            // The key must be a string here, or the cast throws. Any unrecognised key falls back
            // to Linear.
            if ((string)key == Properties.Resources.XmlKeyConstructionCrossSectionsPointConnectionNatural)
            {
                return CrossSectionPointConnectionKind.Natural;
            }

            if (key.Equals(Properties.Resources.XmlKeyConstructionCrossSectionsPointConnectionCircularArc))
            {
                return CrossSectionPointConnectionKind.CircularArc;
            }

            if (key.Equals(Properties.Resources.XmlKeyConstructionCrossSectionsPointConnectionEllipticalArc))
            {
                return CrossSectionPointConnectionKind.EllipticalArc;
            }

            return CrossSectionPointConnectionKind.Linear;
        }

        private static bool TryMergeVerticalAlignments(object existingVerticalAlignment, object newVerticalAlignment)
        {
            if (existingVerticalAlignment is null || newVerticalAlignment is null)
            {
                return false;
            }

            // Both profiles must be measured along the same horizontal alignment object. The
            // comparison is by reference unless the type overrides the operator.
            if (((IVerticalAlignment)existingVerticalAlignment).MeasuredAlong != ((IVerticalAlignment)newVerticalAlignment).MeasuredAlong)
            {
                return false;
            }

            // An empty incoming profile adds nothing, so it counts as merged without checking
            // stations.
            if (((IVerticalAlignment)newVerticalAlignment).Segments.Count == 0)
            {
                return true;
            }

            // When the existing profile is empty, the station check is skipped and the new
            // segments are taken as they are.
            if (((IVerticalAlignment)existingVerticalAlignment).Segments.Count != 0)
            {
                var lastStationSegment = ((IVerticalAlignment)existingVerticalAlignment).Segments.LastOrDefault();
                var lastGeometry = lastStationSegment?.Geometry;
                if (lastGeometry == null)
                {
                    return false;
                }

                var firstStationSegment = ((IVerticalAlignment)newVerticalAlignment).Segments.FirstOrDefault();
                var firstGeometry = firstStationSegment?.Geometry;
                if (firstGeometry == null)
                {
                    return false;
                }

                // A NaN length is treated as 0, so the end station becomes the start station. For
                // example, start 100 and length 50 give an end of 150.
#if OTHER_DOMAIN_VERSION
                var stationEnd = lastGeometry.StartStation + (!double.IsNaN(lastGeometry.Length) ? lastGeometry.Length : 0.0);
#endif

                // The new profile must start at or after the end of the existing one. A gap is
                // accepted, but an overlap beyond the precision tolerance rejects the merge.
#if OTHER_DOMAIN_VERSION
                if (!(stationEnd < firstGeometry.StartStation) && !MathPrecision.AlmostEqual(stationEnd, firstGeometry.StartStation))
                {
                    return false;
                }
#endif
            }

            ((IVerticalAlignment)existingVerticalAlignment).Segments.AddRange(((IVerticalAlignment)newVerticalAlignment).Segments);
            ((IVerticalAlignment)existingVerticalAlignment).Shape = null;
            return true;
        }

        #endregion

        #region Private Methods
        private CrossSectionComponentTemplate CreateCrossSectionComponentTemplate(
            string name,
            IEnumerable<ICrossSectionConstructionPoint> crossSectionConstructionPoints,
            SideOfAlignment side,
            int materialId,
            bool isClosed,
            double verticalOrigin)
        {
            var points = crossSectionConstructionPoints.ToList();

            // A template with no points is not created, and callers receive null.
            if (points.Count == 0)
            {
                return null;
            }

            var pointNames = new List<string>(points.Count);

            // For a template for side C the point names are preserved, unless all of the names are equal, in this case
            // no reasonable names can be derived.
            if (side == SideOfAlignment.Center)
            {
                var names = points.Select(x => x.Name).ToList();
                var nameSet = names.ToHashSet();
                // If every point has the same non-empty name, no distinct names can be derived and
                // the template is dropped. A single point is allowed.
                if (nameSet.Count == 1 && names.Count > 1 && !string.IsNullOrEmpty(nameSet.First()))
                {
                    return null;
                }

                // part of the center line template is for the connection of the geometries, that need at least 3 points, but it is allowed
                // to extend the center template, hence the case of two points with all points to be named
                pointNames.AddRange(names.Count(string.IsNullOrEmpty) < names.Count
                    ? LandXmlFileImport.CreateCrossSectionConstructionPointNames(points.Select(p => p.Position).ToList(), names)
                    : LandXmlFileImport.CreateCrossSectionConstructionPointNames(points.Select(p => p.Position).ToList()));
            }
            else
            {
                // for the links and rechts component the positions must be reordered and the point names must start from the same point as well
                PrepareCrossSectionComponentTemplatePoints(
                    points,
                    isClosed,
                    templatePoints =>
                    {
                        var minPosition = templatePoints.Min(p => p.Position.X);
                        // Returns the index of the point with the smallest X, so the side outline
                        // starts at its leftmost point.
                        return templatePoints.FindIndex(p => MathPrecision.AlmostZero(p.Position.X - minPosition));
                    });

                var labels = points.Select(p => p.Name).ToList();

                pointNames.AddRange(labels);
                var countLinks = 0;
                var countRechts = 0;
                var countMittel = 0;

                var countMittelN = 0;

                foreach (var p in points.Select(p => p.Position))
                {
                    // countMittel is the running index into pointNames and advances once per point
                    // on every path.
                    var newLabelNeeded = string.IsNullOrEmpty(pointNames[countMittel]);

                    // A point at the origin (0, 0) gets an "N" + materialId tag, prefixed with the
                    // left or right abbreviation for those sides.
                    if (MathPrecision.AlmostZero(p.X) && MathPrecision.AlmostZero(p.Y))
                    {
                        var n = $"N{materialId}";
                        switch (side)
                        {
                            case SideOfAlignment.Left:
                                n = $"{Properties.Resources.CrossSectionVertexAbbreviationLeft}{n}";
                                break;
                            case SideOfAlignment.Right:
                                n = $"{Properties.Resources.CrossSectionVertexAbbreviationRight}{n}";
                                break;
                        }

                        if (newLabelNeeded)
                        {
                            pointNames[countMittel] = $"{Properties.Resources.CrossSectionVertexAbbreviationCenterline}{++countMittelN}{n}";
                        }
                        else
                        {
                            // An existing name is kept and the generated tag is appended after
                            // ":". The counters still advance, so numbering stays aligned with the
                            // position in the list.
                            pointNames[countMittel] = $"{pointNames[countMittel]}:{n}";
                            ++countMittelN;
                        }
                        ++countMittel;
                        continue;
                    }

                    switch (side)
                    {
                        case SideOfAlignment.Left:
                            if (newLabelNeeded)
                            {
                                pointNames[countMittel] = $"{Properties.Resources.CrossSectionVertexAbbreviationLeft}{materialId}{++countLinks}";
                            }
                            else
                            {
                                pointNames[countMittel] = $"{pointNames[countMittel]}:{Properties.Resources.CrossSectionVertexAbbreviationLeft}{materialId}";
                                ++countLinks;
                            }

                            ++countMittel;
                            break;
                        case SideOfAlignment.Right:
                            if (newLabelNeeded)
                            {
                                pointNames[countMittel] = $"{Properties.Resources.CrossSectionVertexAbbreviationRight}{materialId}{++countRechts}";
                            }
                            else
                            {
                                pointNames[countMittel] = $"{pointNames[countMittel]}:{Properties.Resources.CrossSectionVertexAbbreviationRight}{materialId}";
                                ++countRechts;
                            }

                            ++countMittel;
                            break;
                        default:
                            ++countMittel;
                            break;
                    }
                }
            }

            var result = new CrossSectionComponentTemplate
            {
                Name   = name,
                Material = name,
                VerticalOrigin = verticalOrigin
            };

            for (var i = 0; i < points.Count; i++)
            {
                var pt = points[i];
                // Any point without a matching name entry gets a null name.
                pt.Name = pointNames.Count > i ? pointNames[i] : null;
                result.Points.Add(pt);
            }

            return result;
        }

#if OTHER_DOMAIN_VERSION
        private string GetPredefinedRoadElementName()
        {
            // Uses the file name with its extension. A number is appended when that name is
            // already taken, and the result is recorded to keep later names unique.
#if OTHER_DOMAIN_VERSION
            var result = NumberedNameBuilder.AppendNumberIfNameExits(
                Path.GetFileName(this.DataSource),
                this.predefinedRoadElementNames);
#endif
#if OTHER_DOMAIN_VERSION
            this.predefinedRoadElementNames.Add(result);
#endif

#if OTHER_DOMAIN_VERSION
            return result;
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private string GetPredefinedRoadName()
        {
            // Same as above but without the extension, tracked in a separate set from the road
            // element names.
#if OTHER_DOMAIN_VERSION
            var result = NumberedNameBuilder.AppendNumberIfNameExits(
                Path.GetFileNameWithoutExtension(this.DataSource),
                this.predefinedRoadNames);
#endif
#if OTHER_DOMAIN_VERSION
            this.predefinedRoadNames.Add(result);
#endif

#if OTHER_DOMAIN_VERSION
            return result;
#endif
        }
#endif
        #endregion
    }
}
