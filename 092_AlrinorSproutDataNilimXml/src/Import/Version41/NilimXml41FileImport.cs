/*
 * Imports one parsed Nilim XML document into a DataContext. The document is either a
 * TSFormControlData tree (v4.1) or a RoadGMXml tree (1.1). Import first builds objects in
 * dependency order. Coordinate systems come first, keyed by CRS name. Technical points and roads
 * come next, and they look those systems up. Cross sections come last; they find their alignment
 * and road through maps filled while roads were built. Only after all building do the inherited
 * Put methods store the results through one operation unit, which is disposed in a finally block.
 * Horizontal geometry is built from named element points joined by line, arc and clothoid
 * elements, vertical geometry from PVI lists, and cross-section templates from points placed
 * relative to the point before them.
 */
using Alrinor.Sprout.Data.NilimXml.Base;
using Alrinor.Sprout.Data.NilimXml.RoadGM.V11;
using Alrinor.Sprout.Data.NilimXml.V41;
using GmCurveTypeClothoid = Alrinor.Sprout.Data.NilimXml.RoadGM.V10.GmCurveTypeClothoid;
using GmCurveTypeCurve = Alrinor.Sprout.Data.NilimXml.RoadGM.V10.GmCurveTypeCurve;
using GmCurveTypeLine = Alrinor.Sprout.Data.NilimXml.RoadGM.V10.GmCurveTypeLine;
using Direction = Alrinor.Sprout.Data.NilimXml.RoadGM.V10.Direction;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Data.NilimXml.Import.Version41
{
    /// <summary>  
    /// Nilim XML file import operation. Supports both TSFormControlData (v4.1) and RoadGMXml Ver1.1.
    /// </summary>
    internal sealed class NilimXml41FileImport : NilimXmlFileImport
    {
        /// <summary>
        /// Stored as DataSource.DataFormat when the import was built from a RoadGmxml tree.
        /// </summary>
        private const string RoadGmXmlDataFormat = "RoadGMXml";
        /// <summary>
        /// Stored as DataSource.DataFormat when the import was built from a TSFormControlData tree.
        /// </summary>
        private const string TsFormControlDataFormat = "TSFormControlData";

        /// <summary>
        /// Full input path; Import uses its file name part as the data source name and keeps the
        /// whole path as OriginalFilename.
        /// </summary>
        private readonly string inputFile;
        /// <summary>
        /// Set only by the RoadGmxml constructor. Import tests it for null to choose the data
        /// format and version, so exactly one of this and tsFormControlData is non-null.
        /// </summary>
        private readonly RoadGmxml roadGmxml;
        /// <summary>
        /// Set only by the TSFormControlData constructor. When non-null, Import takes the fuller
        /// path that also builds control points and cross sections.
        /// </summary>
        private readonly TSFormControlData tsFormControlData;

        /// <summary>
        /// Initializes a new instance of the <see cref="NilimXml41FileImport"/> class with a TSFormControlData
        /// object.
        /// </summary>
        /// <param name="tsFormControlData">The TSFormControlData object.</param>
        /// <param name="inputFile">The input file path.</param>
        /// <exception cref="ArgumentNullException"><paramref name="tsFormControlData"/> is <see langword="null"/>.
        /// Or <paramref name="inputFile"/> is <see langword="null"/>.</exception>
        public NilimXml41FileImport(TSFormControlData tsFormControlData, string inputFile)
        {
            // The tree must be present, because Import branches on which of the two trees is
            // non-null.
            if (tsFormControlData == null) throw new ArgumentNullException(nameof(tsFormControlData));
            // IsNullOrEmpty means an empty path is rejected with the same ArgumentNullException as
            // a null one.
            if (string.IsNullOrEmpty(inputFile)) throw new ArgumentNullException(nameof(inputFile));

            this.tsFormControlData = tsFormControlData;
            this.inputFile = inputFile;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NilimXml41FileImport"/> class with a RoadGMXml object.
        /// </summary>
        /// <param name="roadGmxml">The RoadGMXml object.</param>
        /// <param name="inputFile">The input file path.</param>
        /// <exception cref="ArgumentNullException"><paramref name="roadGmxml"/> is <see langword="null"/>.
        /// Or <paramref name="inputFile"/> is <see langword="null"/>.</exception>
        public NilimXml41FileImport(RoadGmxml roadGmxml, string inputFile)
        {
            // Same checks as the other constructor; an empty path also throws
            // ArgumentNullException here.
            if (roadGmxml == null) throw new ArgumentNullException(nameof(roadGmxml));
            if (string.IsNullOrEmpty(inputFile)) throw new ArgumentNullException(nameof(inputFile));

            this.roadGmxml = roadGmxml;
            this.inputFile = inputFile;
        }

        /// <summary>
        /// Builds the whole object graph in memory first, then stores it. The returned result
        /// reports whether the catalog saw at least one put or update during the store step.
        /// </summary>
        public override ImportResult Import(DataContext dataContext)
        {
            // The data context supplies both the catalog hook and the operation unit, so nothing
            // can proceed without it.
            if (dataContext == null) throw new ArgumentNullException(nameof(dataContext));

            // DataFormat and Version are both chosen by whether roadGmxml is set; a
            // TSFormControlData import gets the 4.1 version constant and a RoadGMXml import gets
            // the 1.1 constant.
            this.DataSource =
                new DataSource
                    {
                        Name = Path.GetFileName(this.inputFile),
                        OriginalFilename = this.inputFile,
                        DataFormat = this.roadGmxml != null ? RoadGmXmlDataFormat : TsFormControlDataFormat,
                        Version = this.roadGmxml == null ? TSFormControlDataVersion41 : RoadGMXmlVersion11,
                    };

            // Created before the gatherer is installed, because the lambda below captures this
            // instance and sets its flag.
            var importResult = new ImportResult { DataSource = this.DataSource };

            ((ICatalogOperationUnitProvider)dataContext.Catalog).Gatherer =
                (unit, catalogOperation, obj) =>
                    {
                        // Only Put and Update count as imported data; other catalog operations
                        // leave the flag unchanged.
                        if (catalogOperation == CatalogOperation.Put || catalogOperation == CatalogOperation.Update)
                        {
                            // Once the flag is true it is never reset. The next line removes the
                            // unit's gatherer so later catalog operations in this unit skip the
                            // callback.
                            importResult.HasDataImported = true;
                            // Detaching after the first hit makes the callback fire at most once
                            // per unit.
                            unit.Gatherer = null;
                        }
                    };

            // Begun after the gatherer is installed so that every Put inside the unit passes
            // through it.
            var operationUnit = this.BeginImport(dataContext);
            try
            {
                // TSFormControlData path: coordinate systems must exist before control points and
                // roads look them up by CRS name. Roads must exist before cross sections, which
                // need the Alignments and AlignmentToRoad maps that CreateRoads fills.
                if (this.tsFormControlData != null)
                {
                    // Fills CoordinateReferenceSystems; any CRS whose ellipsoid or projection
                    // cannot be mapped is left out.
                    this.CreateCoordinateSystems(this.tsFormControlData.CRSs);
                    this.CreateTechnicalPoints(this.tsFormControlData.ControlPoints);
                    // Fills Roads, Alignments and AlignmentToRoad for later steps.
                    this.CreateRoads(this.tsFormControlData.RoadGm);
                    // Needs the alignments from the previous step; a section set whose referenced
                    // alignment is missing is dropped without error.
                    this.ProcessCrossSections(this.tsFormControlData.XSections);
                }
                else if (this.roadGmxml != null)
                {
                    // RoadGMXml path: there are no control points or cross sections, only
                    // coordinate systems and roads.
                    this.CreateCoordinateSystems(this.roadGmxml.CRSs);
                    this.CreateRoads(this.roadGmxml.RoadGm);
                }

                // The Put calls follow the same dependency order as the build steps: coordinate
                // systems, points, alignments, then roads.
                this.PutCoordinateSystems(operationUnit);
                this.PutTechnicalPoints(operationUnit);
                this.PutAlignments(operationUnit);
                this.PutRoads(operationUnit);
            }
            finally
            {
                // BeginImport may give null, so the unit is disposed only if one was created;
                // disposal also runs when a build or Put step throws.
                if (operationUnit != null)
                {
                    ((IDisposable)operationUnit).Dispose();
                }
            }

            // HasDataImported remains false when no Put or Update reached the catalog, for example
            // when the document held nothing usable.
            return importResult;
        }

        /// <summary>
        /// Reads station and elevation from a v4.1 PVI point. For any other object, including null,
        /// it returns false and sets both outputs to NaN so callers cannot mistake them for real
        /// values.
        /// </summary>
        protected internal override bool GetPointOfVerticalIntersection(
            object item, out double station, out double elevation)
        {
            var pvi = item as RoadGmAlignmentVerticalPVIPVIPnt;
            if (pvi == null)
            {
                station = double.NaN;
                elevation = double.NaN;

                return false;
            }

            // CumulativeDist is the station along the alignment and E is the elevation at that
            // station.
            station = pvi.CumulativeDist;
            elevation = pvi.E;

            return true;
        }

        /// <summary>
        /// Turns the raw element point array into a name-to-point map in the given CRS. A null
        /// input gives null, while an array with no valid entries gives an empty map; callers treat
        /// both as too few points. The parameters are typed object and cast inside, so a wrong
        /// runtime type throws InvalidCastException.
        /// </summary>
        private static IDictionary<string, IPoint3> CreateElementPoints(object coordinateReferenceSystem, object elementPoints)
        {
            if (elementPoints == null)
            {
                return null;
            }

            var points = new Dictionary<string, IPoint3>();

            foreach (var elementPoint in (GmPntType[])elementPoints)
            {
                // Entries with no name, or with NaN x or y, are skipped, because segments find
                // their end points only by name.
                if (!string.IsNullOrEmpty(elementPoint?.Name) &&
                    !double.IsNaN(elementPoint.x) &&
                    !double.IsNaN(elementPoint.y))
                {
                    // AddOrUpdate lets a repeated name overwrite an earlier one, so the last point
                    // with a given name wins.
                    points.AddOrUpdate(
                        elementPoint.Name,
                        CreateElementPoint(
                            (ICoordinateReferenceSystem)coordinateReferenceSystem,
                            elementPoint.x,
                            elementPoint.y));
                }
            }

            return points;
        }

        /// <summary>
        /// Builds a horizontal alignment from named element points and an ordered element list. It
        /// returns null when either list is empty, fewer than two points survive, or the first
        /// element cannot be built.
        /// </summary>
        private static IHorizontalAlignment CreateHorizontalAlignment(
            object coordinateReferenceSystem, object gmAlignmentHorizontal)
        {
            if (gmAlignmentHorizontal == null)
            {
                return null;
            }

            var realGmAlignmentHorizontal =
                (RoadGmAlignmentHorizontal)gmAlignmentHorizontal;
            if (realGmAlignmentHorizontal.ElementPnts == null ||
                realGmAlignmentHorizontal.ElementPnts.Length == 0 ||
                realGmAlignmentHorizontal.GmElement == null ||
                realGmAlignmentHorizontal.GmElement.Length == 0)
            {
                return null;
            }

            var elementPoints =
                CreateElementPoints(
                    coordinateReferenceSystem, realGmAlignmentHorizontal.ElementPnts);
            // One segment needs two distinct named points, so a map with fewer than two entries
            // cannot yield any geometry.
            if (elementPoints == null || elementPoints.Count < 2)
            {
                return null;
            }

            var horizontalAlignment = new HorizontalAlignment
            {
                Name = realGmAlignmentHorizontal.Name,
                Description = realGmAlignmentHorizontal.Note,
                DateTime = DateTime.Now,
            };

            var gmElements = realGmAlignmentHorizontal.GmElement;
            // Elements are consumed in order, and the loop stops at the first one that cannot be
            // built, keeping the segments before it. For example, with line, arc, bad clothoid,
            // line, only the line and arc are kept.
            for (int index = 0; index < gmElements.Length; index++)
            {
                var segment = CreateHorizontalAlignmentSegment(gmElements[index], elementPoints);
                if (segment == null)
                {
                    break;
                }

                // Each segment's delta start distance is set to zero before it is added to the
                // alignment.
                segment.DeltaStartDistanceAlong = 0;
                horizontalAlignment.Segments.Add(segment);
            }

            // Zero segments happens when the very first element fails; no empty alignment is
            // returned.
            if (horizontalAlignment.Segments.Count == 0)
            {
                return null;
            }

            // The shape is built only after all segments are added, so it covers the whole kept
            // chain.
            horizontalAlignment.Shape = ShapeBuilder.CreateCurve(horizontalAlignment);

            return horizontalAlignment;
        }

        /// <summary>
        /// Maps one element to a segment. The element needs exactly one geometry item, and its
        /// start and end point names must both be in the point map. The item's type picks line, arc
        /// or clothoid; any other type, or missing length data, gives null, which ends the caller's
        /// loop.
        /// </summary>
        private static IHorizontalAlignmentSegment CreateHorizontalAlignmentSegment(
            RoadGmAlignmentHorizontalGmElement gmElement, IDictionary<string, IPoint3> elementPoints)
        {
            // An element with zero or several items is rejected, because it would be unclear which
            // geometry to use.
            if (gmElement?.Items == null || gmElement.Items.Length != 1)
            {
                return null;
            }

            IPoint3 startPoint;
            if (string.IsNullOrEmpty(gmElement.StartElementPnt) ||
                !elementPoints.TryGetValue(gmElement.StartElementPnt, out startPoint))
            {
                return null;
            }

            IPoint3 endPoint;
            if (string.IsNullOrEmpty(gmElement.EndElementPnt) ||
                !elementPoints.TryGetValue(gmElement.EndElementPnt, out endPoint))
            {
                return null;
            }

            var item = gmElement.Items.FirstOrDefault();
            if (item == null)
            {
                return null;
            }

            // A line needs nothing but its two end points.
            if (item is GmCurveTypeLine)
            {
                return CreateHorizontalAlignmentSegment(
                    CreateLineSegment(startPoint, endPoint));
            }

            GmCurveTypeCurve gmCurveTypeCurve = item as GmCurveTypeCurve;
            if (gmCurveTypeCurve != null)
            {
                // An arc needs a length that is both specified and finite, plus a finite radius.
                // The radius has no Specified flag, so only NaN is checked for it.
                if (!gmCurveTypeCurve.LengthSpecified ||
                    double.IsNaN(gmCurveTypeCurve.Length) ||
                    double.IsNaN(gmCurveTypeCurve.Radius))
                {
                    return null;
                }

                // The last argument is true only for an explicit ccw direction.
                return CreateHorizontalAlignmentSegment(
                    CreateArc(
                        startPoint,
                        endPoint,
                        gmCurveTypeCurve.Radius,
                        gmCurveTypeCurve.Length,
                        gmCurveTypeCurve.Direction == Direction.ccw));
            }

            GmCurveTypeClothoid gmCurveTypeClothoid = item as GmCurveTypeClothoid;
            if (gmCurveTypeClothoid != null)
            {
                // A clothoid needs a specified, finite length. Start and end radius are passed as
                // read, with no NaN check here.
                if (!gmCurveTypeClothoid.LengthSpecified ||
                    double.IsNaN(gmCurveTypeClothoid.Length))
                {
                    return null;
                }

                // The last argument is true only for an explicit cw direction.
                return CreateHorizontalAlignmentSegment(
                    CreateClothoid(
                        startPoint,
                        endPoint,
                        gmCurveTypeClothoid.StartRadius,
                        gmCurveTypeClothoid.EndRadius,
                        gmCurveTypeClothoid.Length,
                        gmCurveTypeClothoid.Direction == Direction.cw));
            }

            // Reached for an item of any type other than the three curve types above.
            return null;
        }

        /// <summary>
        /// Converts the horizontal station equation breaks into station equations, mapping
        /// BeforeAddDist to Distance and AfterAddDist to DistanceAhead. It returns null, not an
        /// empty list, when there are no breaks.
        /// </summary>
        private static List<IStationEquation> CreateStationEquations(object gmAlignment)
        {
            // The null-conditional chain means a missing Horizontal or StationEquation counts the
            // same as no breaks.
            if (((RoadGmAlignment)gmAlignment).Horizontal?.StationEquation?.Brake == null ||
                ((RoadGmAlignment)gmAlignment).Horizontal.StationEquation.Brake.Length == 0)
            {
                return null;
            }

            return
                ((RoadGmAlignment)gmAlignment)
                .Horizontal.StationEquation.Brake.
                Select(
                    staEquation =>
                        new StationEquation
                        {
                            Distance = staEquation.BeforeAddDist,
                            DistanceAhead = staEquation.AfterAddDist,
                        }).Cast<IStationEquation>().ToList();
        }

        /// <summary>
        /// Builds one alignment per usable vertical profile of a raw alignment, all sharing one
        /// horizontal alignment. It returns null when the horizontal part, its CRS reference or its
        /// geometry is unusable. Each result is also recorded in Alignments under a (name, vertical
        /// name) key, so that cross sections can find it later.
        /// </summary>
        private IList<IAlignment> CreateAlignments(RoadGmAlignment gmAlignment)
        {
            if (gmAlignment?.Horizontal == null || string.IsNullOrEmpty(gmAlignment.RefCRS))
            {
                return null;
            }

            NilimXmlFile.CRSInfo crsInfo;
            // The CRS must have been registered by CreateCoordinateSystems and must not be
            // undefined; otherwise the alignment is skipped.
            if (!this.CoordinateReferenceSystems.TryGetValue(gmAlignment.RefCRS, out crsInfo) ||
                crsInfo.CoordinateReferenceSystem.IsUndefined())
            {
                return null;
            }

            var horizontalAlignment =
                CreateHorizontalAlignment(crsInfo.CoordinateReferenceSystem, gmAlignment.Horizontal);
            if (horizontalAlignment == null)
            {
                return null;
            }

            // This base alignment holds everything that the per-vertical copies below share.
            var alignment =
                new Alignment
                    {
                        FeatureId = gmAlignment.Name,
                        Description = gmAlignment.Note,
                        AlignmentFlags = AlignmentFlags.None,
                        StartDistanceAlong = gmAlignment.Horizontal != null && !double.IsNaN(gmAlignment.Horizontal.CumulativeDist) ?
                                                 gmAlignment.Horizontal.CumulativeDist : 0,
                        Horizontal = horizontalAlignment,
                        DateTime = DateTime.Now,
                        StationEquations = CreateStationEquations(gmAlignment)
                    };

            // May return null or an empty list. Both cases lead to a single alignment with no
            // vertical part.
            var verticalAlignments = this.CreateVerticalAlignments(gmAlignment.Vertical);

            var alignments = new List<IAlignment>();
            if (verticalAlignments != null && verticalAlignments.Count > 0)
            {
                // With two vertical profiles, two copies of the base alignment are made. They
                // share the same horizontal object and differ in their vertical and 3D parts.
                foreach (var verticalAlignment in verticalAlignments)
                {
                    // The vertical alignment is tied to the horizontal one before the 3D curve is
                    // built from both.
                    verticalAlignment.MeasuredAlong = horizontalAlignment;
                    var clonedAlignment =
                        new Alignment(alignment)
                            {
                                Vertical = verticalAlignment,
                                Alignment3D =
                                    new Alignment3D
                                        {
                                            Description = alignment.Horizontal.Description,
                                            State = alignment.Horizontal.State,
                                            Shape =
                                                ShapeBuilder.CreateCurve(
                                                    alignment.Horizontal,
                                                    verticalAlignment,
                                                    alignment.StartDistanceAlong),
                                            Vertical = verticalAlignment,
                                        },
                            };
                    alignments.Add(clonedAlignment);
                    // The key pairs the alignment name with the vertical profile name. A
                    // cross-section set names both, and ProcessCrossSections looks them up with
                    // the same pair.
                    this.Alignments.AddOrUpdate(
                        new Tuple<string, string>(clonedAlignment.FeatureId, verticalAlignment.Name),
                        clonedAlignment);
                }
            }
            else
            {
                alignments.Add(alignment);
                // With no vertical profile, the key's second part is string.Empty.
                // ProcessCrossSections requires a non-empty vertical reference, so cross sections
                // are never attached to these alignments.
                this.Alignments.AddOrUpdate(new Tuple<string, string>(alignment.FeatureId, string.Empty), alignment);
            }

            return alignments;
        }

        /// <summary>
        /// Builds one cross section at the section's station. It returns null when the section
        /// lacks a finite station or build forms, when no component survives, or when the
        /// infrastructure builder refuses to place it on the alignment.
        /// </summary>
        private ICrossSection CreateCrossSection(
            XSection xSection,
            IAlignment alignment,
            List<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions)
        {
            if (xSection == null ||
                double.IsNaN(xSection.cumulativeDist) ||
                xSection.BuildForm == null ||
                xSection.BuildForm.Length == 0)
            {
                return null;
            }

            var crossSection =
                new CrossSection
                    {
                        Name = xSection.name,
                        DateTime = DateTime.Now,
                    };

            // Components that cannot be built come back null and are left out, so one bad build
            // form does not drop the whole section.
            var components = new List<ICrossSectionComponent>();
            foreach (var buildForm in xSection.BuildForm)
            {
                components.AddIfNotNull(CreateCrossSectionComponent(buildForm));
            }

            if (components.Count == 0)
            {
                return null;
            }

            // The built components go through the shared ProcessCrossSectionComponents step before
            // being added.
            crossSection.Components.AddRange(ProcessCrossSectionComponents(components));

            // The same alignment is passed in two argument positions, together with the partitions
            // computed once per section set. A false result leaves the section unplaced, and it is
            // dropped.
            if (InfrastructureBuilder.AssignCrossSectionTo(
                crossSection,
                alignment,
                alignment,
                horizontalAlignmentPartitions,
                xSection.cumulativeDist, null))
            {
                // Runs only after placement succeeds, so rejected sections never touch template
                // uniqueness.
                this.EnsureUniqueCrossSectionComponentTemplate(crossSection);

                return crossSection;
            }

            return null;
        }

        /// <summary>
        /// Wraps a template and its road element into a component. The template must end up with at
        /// least two points, because unparsable or unplaceable points are dropped while it is
        /// built.
        /// </summary>
        private ICrossSectionComponent CreateCrossSectionComponent(BuildForm buildForm)
        {
            if (buildForm?.ComposedPnt == null || buildForm.ComposedPnt.Length < 2)
            {
                return null;
            }

            ICrossSectionComponentTemplate template;
            // The input check above is repeated inside the template builder. The extra point count
            // check catches forms whose points mostly failed to parse.
            if ((template = this.CreateCrossSectionComponentTemplate(buildForm)) == null ||
                template.Points == null ||
                template.Points.Count < 2)
            {
                return null;
            }

            var crossSectionComponent = new CrossSectionComponent();
            crossSectionComponent.Template = template;
            // The road element comes from the form's name and section type, through a shared
            // get-or-create helper.
            crossSectionComponent.RoadElement = GetOrCreateRoadElement(buildForm.name, buildForm.xSectType);

            return crossSectionComponent;
        }

        /// <summary>
        /// Lays out a build form's points in the section plane. Each point is placed relative to
        /// the previously placed point on the same side. The first left or right point after a side
        /// change is placed relative to the last center point. The final order is left points from
        /// outermost to innermost, then center points by ascending X, then right points in input
        /// order.
        /// </summary>
        private ICrossSectionComponentTemplate CreateCrossSectionComponentTemplate(BuildForm buildForm)
        {
            if (buildForm?.ComposedPnt == null || buildForm.ComposedPnt.Length < 2)
            {
                return null;
            }

            var template = new CrossSectionComponentTemplate
                               {
                                   Name = buildForm.name,
                                   Material = buildForm.name,
                                   Description = buildForm.xSectType,
                                   VerticalOrigin = 0,
                               };

            // The reference that the next relative point is added to. It is reset to null at each
            // center point, so center WidthHeight points are absolute positions.
            ICrossSectionConstructionPoint previous = null;
            // Tracks side changes, so that the first point of a new left or right run starts from
            // the center instead of from the other side.
            var previousLocation = BuildFormComposedPntLocation.Center;

            var center = new List<ICrossSectionConstructionPoint>();
            var left = new List<ICrossSectionConstructionPoint>();
            var right = new List<ICrossSectionConstructionPoint>();

            var composedPoints = buildForm.ComposedPnt;
            for (int index = 0; index < composedPoints.Length; index++)
            {
                var composedPnt = composedPoints[index];
                Vector2D horizontalComponent;
                // A point whose text cannot be parsed into two numbers is skipped, and it does not
                // become the reference for the next point.
                if (!TryParseComposedPnt(composedPnt.Text, out horizontalComponent))
                {
                    continue;
                }

                var location = composedPnt.location;

                if (location == BuildFormComposedPntLocation.Center)
                {
                    previous = null;
                }
                else if (location == BuildFormComposedPntLocation.Left ||
                         location == BuildFormComposedPntLocation.Right)
                {
                    // Left offsets are mirrored to negative X for width and percent data. Rate
                    // data is mirrored later, inside its own formula.
                    if (location == BuildFormComposedPntLocation.Left &&
                        composedPnt.dataType != BuildFormComposedPntDataType.Rate)
                    {
                        horizontalComponent = new Vector2D(-horizontalComponent.X, horizontalComponent.Y);
                    }

                    if (previousLocation != location)
                    {
                        // At a switch to a side, the side is anchored to the most recently added
                        // center point. When no center point exists yet, the reference is null and
                        // counts as the origin.
                        previous = center.LastOrDefault();
                    }
                }

                previousLocation = location;

                switch (composedPnt.dataType)
                {
                    // Width and height are added to the reference point, or to the origin when
                    // there is none. Example: reference (2, 0) and input (3, -0.1) give (5, -0.1).
                    // On the left the same input gives (-1, -0.1).
                    case BuildFormComposedPntDataType.WidthHeight:
                        horizontalComponent = new Vector2D(
                            (previous != null ? previous.Position.X : 0) + horizontalComponent.X,
                            (previous != null ? previous.Position.Y : 0) + horizontalComponent.Y);
                        break;
                    // X is a width and Y a slope in percent, so the rise is width times percent
                    // over 100. Example: reference (3.5, 0) and input (2, -2) give (5.5, -0.04).
                    // With no reference the point becomes NaN and is dropped.
                    case BuildFormComposedPntDataType.Percent:
                        horizontalComponent = previous == null
                            ? Vector2D.NaN
                            : new Vector2D(
                                previous.Position.X + horizontalComponent.X,
                                previous.Position.Y + horizontalComponent.Y*horizontalComponent.X/100);
                        break;
                    // X is a height and Y a horizontal-per-vertical rate; the horizontal run is
                    // |height| times rate, pushed outward on the chosen side. Example: reference
                    // (-5, 0), left, input (-2, 1.5) give (-5 - 3, 0 - 2) = (-8, -2). With no
                    // reference the point is dropped.
                    case BuildFormComposedPntDataType.Rate:
                        horizontalComponent = previous == null
                            ? Vector2D.NaN
                            : new Vector2D(
                                previous.Position.X +
                                    ((location == BuildFormComposedPntLocation.Left ? -1 : 1)*
                                        System.Math.Abs(horizontalComponent.X)*horizontalComponent.Y),
                                previous.Position.Y + horizontalComponent.X);
                        break;
                }

                // Dropped points are not recorded, so the reference stays on the last point that
                // was placed.
                if (horizontalComponent.IsNaN)
                {
                    continue;
                }

                var point =
                    new CrossSectionConstructionPoint
                        {
                            Name = composedPnt.code,
                            Position = horizontalComponent,
                        };

                switch (location)
                {
                    case BuildFormComposedPntLocation.Left:
                        // Left points are added at the front, so the outermost left point ends up
                        // first, ahead of the center points.
                        left.Insert(0, point);
                        break;
                    case BuildFormComposedPntLocation.Center:
                        center.Add(point);
                        break;
                    case BuildFormComposedPntLocation.Right:
                        right.Add(point);
                        break;
                }

                // Every placed point, center points included, becomes the reference for the next
                // one.
                previous = point;
            }

            template.Points.AddRange(left);
            // Center points are sorted by X, so their order in the input does not matter.
            template.Points.AddRange(center.OrderBy(p => p.Position.X));
            template.Points.AddRange(right);
            return template;
        }

        /// <summary>
        /// Builds cross sections for every section in one set against one alignment. It returns
        /// null for no input, and possibly an empty list if every section fails.
        /// </summary>
        private List<ICrossSection> CreateCrossSections(IReadOnlyCollection<XSection> xSections, IAlignment alignment)
        {
            if (xSections == null || xSections.Count == 0)
            {
                return null;
            }

            // The horizontal alignment is partitioned once here and shared by every section,
            // instead of once per section.
            var horizontalAlignmentPartitions = alignment.Horizontal.Partition().ToList();
            var crossSections = new List<ICrossSection>();
            foreach (var xSection in xSections)
            {
                crossSections.AddIfNotNull(CreateCrossSection(xSection, alignment, horizontalAlignmentPartitions));
            }

            return crossSections;
        }

        /// <summary>
        /// Creates one road from a RouteName and its alignments. A route with no alignment list is
        /// skipped; otherwise the road is registered even if none of its alignments could be built.
        /// Each built alignment is mapped back to this road so that cross sections can find their
        /// road.
        /// </summary>
        private void CreateRoad(RoadGm gmRoad)
        {
            if (gmRoad?.Alignments == null || gmRoad.Alignments.Length == 0)
            {
                return;
            }

            var road =
                new Road
                    {
                        Name = gmRoad.RouteName,
                        DateTime = DateTime.Now,
                    };

            var roadGmAlignments = gmRoad.Alignments;

            for (int index = 0; index < roadGmAlignments.Length; index++)
            {
                var gmAlignment = roadGmAlignments[index];

                // Null means the raw alignment was unusable; that one is skipped and the rest of
                // the route is still processed.
                var alignments = this.CreateAlignments(gmAlignment);
                if (alignments == null)
                {
                    continue;
                }

                foreach (var alignment in alignments.WhereNotNull())
                {
                    road.Alignments.Add(alignment);
                    // The cast assumes that CreateAlignments returns concrete Alignment objects,
                    // which it does here.
                    this.AlignmentToRoad.Add((Alignment)alignment, road);
                }
            }

            // A centerline is chosen only when there is exactly one alignment; with zero, or with
            // several, for example one per vertical profile, it stays unset.
            if (road.Alignments.Count == 1)
            {
                road.Centerline = road.Alignments[0];
            }

            this.Roads.AddChecked(road);
        }

        /// <summary>
        /// A null or empty road list leaves Roads, Alignments and AlignmentToRoad untouched.
        /// </summary>
        private void CreateRoads(IReadOnlyCollection<RoadGm> gmRoads)
        {
            if (gmRoads == null || gmRoads.Count == 0)
            {
                return;
            }

            gmRoads.ForEach(this.CreateRoad);
        }

        /// <summary>
        /// Converts a PVI list into a vertical alignment. It needs at least two PVI entries. A PVI
        /// with a curve length of at least 0.001 adds a parabolic arc, which also sees the next
        /// PVI; any other PVI adds a line segment. It returns null when no segment results.
        /// </summary>
        private IVerticalAlignment CreateVerticalAlignment(RoadGmAlignmentVertical gmAlignmentVertical)
        {
            if (gmAlignmentVertical?.PVI == null || gmAlignmentVertical.PVI.Length < 2)
            {
                return null;
            }

            var verticalAlignment = new VerticalAlignment
            {
                Name = gmAlignmentVertical.Name,
                Description = gmAlignmentVertical.Note,
                DateTime = DateTime.Now,
            };

            var segments = new List<IVerticalCurveSegment>();
            // Start station and elevation carry state between PVIs. They begin as NaN, the line
            // branch sets them to the current PVI, and the arc helper gets them by reference.
            double startStation = double.NaN;
            double startElevation = double.NaN;

            for (int index = 0; index < gmAlignmentVertical.PVI.Length; index++)
            {
                // An entry whose PVIPnt is null is skipped without touching the carried start
                // state.
                var pvi = (RoadGmAlignmentVerticalPVIPVIPnt)gmAlignmentVertical.PVI[index].PVIPnt;
                if (pvi == null)
                {
                    continue;
                }

                var station = pvi.CumulativeDist;
                var elevation = pvi.E;
                // A curve length that is unspecified or below 0.001 is treated as a sharp grade
                // change, so the PVI gets a line segment instead of an arc.
                if (pvi.VCLSpecified && !(pvi.VCL < 0.001))
                {
                    AddVerticalParabolicArcSegment(
                        pvi.VCL,
                        station,
                        elevation,
                        gmAlignmentVertical.PVI.Length > index + 1
                            ? gmAlignmentVertical.PVI[index + 1].PVIPnt
                            : null,
                        segments,
                        ref startStation,
                        ref startElevation);
                }
                else
                {
                    AddVerticalLineSegment(station, elevation, segments);
                    startStation = station;
                    startElevation = elevation;
                }
            }

            if (segments.Count == 0)
            {
                return null;
            }

            // Each raw curve segment is wrapped in a VerticalAlignmentSegment and passed to the
            // assembler together with three fixed numeric arguments.
            verticalAlignment.Segments.AddRange(
                VerticalAlignmentSegmentBuilder.Assemble(
                    segments.Select(verticalCurveSegment =>
                        new VerticalAlignmentSegment {Geometry = (IVerticalCurveSegment) verticalCurveSegment}),
                        0.001, 1.5707963267948967e-06, 5.0));
            verticalAlignment.Shape = ShapeBuilder.CreateCurve(verticalAlignment);

            return verticalAlignment;
        }

        /// <summary>
        /// Builds each vertical profile independently and keeps the successful ones. It returns
        /// null only when the input array is null or empty.
        /// </summary>
        private IList<IVerticalAlignment> CreateVerticalAlignments(RoadGmAlignmentVertical[] gmAlignmentVerticals)
        {
            if (gmAlignmentVerticals == null || gmAlignmentVerticals.Length == 0)
            {
                return null;
            }

            var verticalAlignments = new List<IVerticalAlignment>();

            foreach (var gmAlignmentVertical in gmAlignmentVerticals)
            {
                verticalAlignments.AddIfNotNull(this.CreateVerticalAlignment(gmAlignmentVertical));
            }

            return verticalAlignments;
        }

        /// <summary>
        /// Processes each cross-section set on its own; a set that fails any check is skipped
        /// without affecting the others.
        /// </summary>
        private void ProcessCrossSections(IReadOnlyCollection<XSections> xSectionsCollection)
        {
            if (xSectionsCollection == null || xSectionsCollection.Count == 0)
            {
                return;
            }

            foreach (var xSections in xSectionsCollection)
            {
                this.ProcessCrossSections(xSections);
            }
        }

        /// <summary>
        /// Attaches one set of cross sections to a road. The set must name both an alignment and a
        /// vertical profile. That pair must match an alignment recorded by CreateAlignments, and
        /// the alignment must belong to a road. Any failed lookup returns quietly.
        /// </summary>
        private void ProcessCrossSections(XSections xSections)
        {
            if (xSections?.XSection == null || xSections.XSection.Length == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(xSections.refAlign) || string.IsNullOrEmpty(xSections.refVertical))
            {
                return;
            }

            Alignment alignment;
            // The pair key matches the one CreateAlignments stores, so the set is tied to the copy
            // of the alignment that carries that vertical profile.
            if (!this.Alignments.TryGetValue(
                    new Tuple<string, string>(xSections.refAlign, xSections.refVertical), out alignment))
            {
                return;
            }

            Road road;
            if (!this.AlignmentToRoad.TryGetValue(alignment, out road))
            {
                return;
            }

            var crossSections =
                this.CreateCrossSections(xSections.XSection, alignment);
            if (crossSections == null || crossSections.Count == 0)
            {
                return;
            }

            List<IAlignment> roadAlignments;
            List<IRoadElement> roadElements;
            // Component alignments and road elements are derived from the built sections before
            // they are added to the road; the second call uses both outputs of the first.
            this.CreateRoadElementComponents(alignment, crossSections, out roadAlignments, out roadElements);
            this.AddRoadComponents(road, crossSections, roadAlignments, roadElements);
        }

        /// <summary>
        /// Converts control points and bench marks into setup technical points in the CRS the block
        /// names. When that CRS was not registered, none of its points are created.
        /// </summary>
        private void CreateTechnicalPoints(ControlPoints controlPoints)
        {
            if (controlPoints == null)
            {
                return;
            }

            NilimXmlFile.CRSInfo crsInfo;
            if (!this.CoordinateReferenceSystems.TryGetValue(controlPoints.refCRS, out crsInfo))
            {
                return;
            }

            if (controlPoints.ControlPoint != null)
            {
                var controlPointsPoints = (ControlPoint[]) controlPoints.ControlPoint;
                for (int index = 0; index < controlPointsPoints.Length; index++)
                {
                    var controlPoint = controlPointsPoints[index];
                    // Control points always have x and y; elevation is NaN when it is not
                    // specified.
                    this.TechnicalPoints.Add(
                        CreateTechnicalPoint(
                            controlPoint.name,
                            CreatePosition(
                                crsInfo.CoordinateReferenceSystem,
                                controlPoint.x,
                                controlPoint.y,
                                controlPoint.ESpecified ? controlPoint.E : double.NaN),
                            PointRole.Setup,
                            controlPoint.note));
                }
            }

            if (controlPoints.BenchMark != null)
            {
                var benchMarks = (BenchMark[]) controlPoints.BenchMark;
                for (int index = 0; index < benchMarks.Length; index++)
                {
                    var benchMark = benchMarks[index];
                    // For bench marks the pattern is reversed: x and y become NaN when
                    // unspecified, while the elevation is used as read.
                    this.TechnicalPoints.Add(
                        CreateTechnicalPoint(
                            benchMark.name,
                            CreatePosition(
                                crsInfo.CoordinateReferenceSystem,
                                benchMark.xSpecified ? benchMark.x : double.NaN,
                                benchMark.ySpecified ? benchMark.y : double.NaN,
                                benchMark.E),
                            PointRole.Setup,
                            benchMark.note));
                }
            }
        }

        /// <summary>
        /// Creates a CRSInfo object from a CRSsCRS object.
        /// </summary>
        /// <param name="crs">The CRSsCRS object.</param>
        /// <returns>The CRSInfo object.</returns>
        public static NilimXmlFile.CRSInfo CreateCRSInfo(CRSsCRS crs)
        {
            // A null CRS gives the shared Undefined value instead of throwing.
            if (crs == null)
            {
                return NilimXmlFile.CRSInfo.Undefined;
            }

            // The struct starts from its default, and all three fields are then filled from the
            // parsed CRS.
            NilimXmlFile.CRSInfo crsInfo = default(NilimXmlFile.CRSInfo);
            crsInfo.TransformationSet = CreateTransformationSet(crs.CRSName, crs.GeodeticDatum, crs.HorizontalCoordinateSystem);
            crsInfo.CoordinateReferenceSystem = CreateCoordinateReferenceSystem(crs);
            crsInfo.VerticalDatumOffset = DetermineVerticalDatumOffset(crs.VerticalDatum);

            return crsInfo;
        }

        /// <summary>
        /// Creates a TransformationSet object from a CRSsCRSGeodeticDatum and CRSsCRSHorizontalCoordinateSystem objects.
        /// </summary>
        /// <param name="name">The name of the CRS.</param>
        /// <param name="geodeticDatum">The CRSsCRSGeodeticDatum object.</param>
        /// <param name="horizontalCoordinateSystem">The CRSsCRSHorizontalCoordinateSystem object.</param>
        /// <returns>The TransformationSet object.</returns>
        public static ITransformationSet CreateTransformationSet(
            string name, CRSsCRSGeodeticDatum geodeticDatum, CRSsCRSHorizontalCoordinateSystem horizontalCoordinateSystem)
        {
            // The ellipsoid comes from the geodetic datum and the projection from the horizontal
            // coordinate system. If either enum value has no mapping the result is null, and
            // CreateCoordinateSystems then drops the CRS.
            var ellipsoid = CreateEllipsoid(geodeticDatum);
            if (ellipsoid == null)
            {
                return null;
            }

            var projection = CreateProjection(horizontalCoordinateSystem);
            if (projection == null)
            {
                return null;
            }

            var transformationSet = new TransformationSet();

            transformationSet.Name = name;
            transformationSet.Ellipsoid = ellipsoid;
            transformationSet.Projection = projection;
            // A local set: ellipsoid and projection, with no datum transformation.
            transformationSet.TransformationSetKind = TransformationSetKind.Local;

            return transformationSet;
        }

        /// <summary>
        /// Records only the kinds of coordinate system, datum and height, not the parameters, which
        /// the transformation set carries.
        /// </summary>
        private static CoordinateReferenceSystem CreateCoordinateReferenceSystem(CRSsCRS crs)
        {
            var coordinateReferenceSystem = new CoordinateReferenceSystem();

            coordinateReferenceSystem.CoordinateSystem = GetCoordinateSystemKind(crs.HorizontalCoordinateSystem);
            coordinateReferenceSystem.GeodeticDatum = GetGeodeticDatumKind(crs.GeodeticDatum);
            coordinateReferenceSystem.HeightKind = GetHeightKind(crs.VerticalCoordinateSystem);

            return coordinateReferenceSystem;
        }

        /// <summary>
        /// JGD2000 and JGD2011 share one ellipsoid. Any datum value not listed below gives null.
        /// </summary>
        private static IEllipsoid CreateEllipsoid(CRSsCRSGeodeticDatum geodeticDatum)
        {
            switch (geodeticDatum)
            {
                case CRSsCRSGeodeticDatum.JGD2000:
                case CRSsCRSGeodeticDatum.JGD2011:
                    return NilimXmlFile.GRS80Ellipsoid;
                case CRSsCRSGeodeticDatum.TD:
                    return NilimXmlFile.Bessel1841Ellipsoid;
                case CRSsCRSGeodeticDatum.WGS84:
                    return Ellipsoid.WGS84Ellipsoid;
            }

            return null;
        }

        /// <summary>
        /// The numbered XY systems map one to one onto the shared projections 1 to 19. Any other
        /// value, such as BL, gives null, so such a CRS is never registered.
        /// </summary>
        private static IProjection CreateProjection(CRSsCRSHorizontalCoordinateSystem horizontalCoordinateSystem)
        {
            switch (horizontalCoordinateSystem)
            {
                case CRSsCRSHorizontalCoordinateSystem.Item1XY:
                    return NilimXmlFile.Projection01;
                case CRSsCRSHorizontalCoordinateSystem.Item2XY:
                    return NilimXmlFile.Projection02;
                case CRSsCRSHorizontalCoordinateSystem.Item3XY:
                    return NilimXmlFile.Projection03;
                case CRSsCRSHorizontalCoordinateSystem.Item4XY:
                    return NilimXmlFile.Projection04;
                case CRSsCRSHorizontalCoordinateSystem.Item5XY:
                    return NilimXmlFile.Projection05;
                case CRSsCRSHorizontalCoordinateSystem.Item6XY:
                    return NilimXmlFile.Projection06;
                case CRSsCRSHorizontalCoordinateSystem.Item7XY:
                    return NilimXmlFile.Projection07;
                case CRSsCRSHorizontalCoordinateSystem.Item8XY:
                    return NilimXmlFile.Projection08;
                case CRSsCRSHorizontalCoordinateSystem.Item9XY:
                    return NilimXmlFile.Projection09;
                case CRSsCRSHorizontalCoordinateSystem.Item10XY:
                    return NilimXmlFile.Projection10;
                case CRSsCRSHorizontalCoordinateSystem.Item11XY:
                    return NilimXmlFile.Projection11;
                case CRSsCRSHorizontalCoordinateSystem.Item12XY:
                    return NilimXmlFile.Projection12;
                case CRSsCRSHorizontalCoordinateSystem.Item13XY:
                    return NilimXmlFile.Projection13;
                case CRSsCRSHorizontalCoordinateSystem.Item14XY:
                    return NilimXmlFile.Projection14;
                case CRSsCRSHorizontalCoordinateSystem.Item15XY:
                    return NilimXmlFile.Projection15;
                case CRSsCRSHorizontalCoordinateSystem.Item16XY:
                    return NilimXmlFile.Projection16;
                case CRSsCRSHorizontalCoordinateSystem.Item17XY:
                    return NilimXmlFile.Projection17;
                case CRSsCRSHorizontalCoordinateSystem.Item18XY:
                    return NilimXmlFile.Projection18;
                case CRSsCRSHorizontalCoordinateSystem.Item19XY:
                    return NilimXmlFile.Projection19;
            }

            return null;
        }

        /// <summary>
        /// An explicit DifferToTP value wins. Otherwise a standard name is looked up in the
        /// predefined offsets. NaN means no offset is known, including when no vertical datum is
        /// given.
        /// </summary>
        private static double DetermineVerticalDatumOffset(object crsVerticalDatum)
        {
            if (crsVerticalDatum == null)
            {
                return double.NaN;
            }

            if (!double.IsNaN(((CRSsCRSVerticalDatum)crsVerticalDatum).DifferToTP))
            {
                return ((CRSsCRSVerticalDatum) crsVerticalDatum).DifferToTP;
            }

            double offset;
            if (!string.IsNullOrEmpty(((CRSsCRSVerticalDatum) crsVerticalDatum).StdName) &&
                NilimXmlFile.PredefinedVerticalDatumOffsets.TryGetValue(
                    ((CRSsCRSVerticalDatum) crsVerticalDatum).StdName, out offset))
            {
                return offset;
            }

            return double.NaN;
        }

        /// <summary>
        /// Depends on enum order: every value up to and including Item19XY counts as Cartesian, BL
        /// as ellipsoidal, and anything else as undefined.
        /// </summary>
        private static CoordinateSystemKind GetCoordinateSystemKind(
            CRSsCRSHorizontalCoordinateSystem crsHorizontalCoordinateSystem)
        {
            if (crsHorizontalCoordinateSystem <= CRSsCRSHorizontalCoordinateSystem.Item19XY)
            {
                return CoordinateSystemKind.Cartesian;
            }

            if (crsHorizontalCoordinateSystem == CRSsCRSHorizontalCoordinateSystem.BL)
            {
                return CoordinateSystemKind.Ellipsoidal;
            }

            return CoordinateSystemKind.Undefined;
        }

        private static GeodeticDatumKind GetGeodeticDatumKind(CRSsCRSGeodeticDatum crsGeodeticDatum)
        {
            switch (crsGeodeticDatum)
            {
                case CRSsCRSGeodeticDatum.JGD2000:
                case CRSsCRSGeodeticDatum.JGD2011:
                case CRSsCRSGeodeticDatum.TD:
                    return GeodeticDatumKind.Local;
                case CRSsCRSGeodeticDatum.WGS84:
                    return GeodeticDatumKind.Wgs84;
            }

            return GeodeticDatumKind.Undefined;
        }

        private static HeightKind GetHeightKind(CRSsCRSVerticalCoordinateSystem crsVerticalCoordinateSystem)
        {
            // The enum's default value is read as orthometric height, so an absent or zero value
            // does not become Undefined.
            if (crsVerticalCoordinateSystem == default(CRSsCRSVerticalCoordinateSystem))
            {
                return HeightKind.Orthometric;
            }

            switch (crsVerticalCoordinateSystem)
            {
                case CRSsCRSVerticalCoordinateSystem.Ellipsoidal:
                    return HeightKind.Ellipsoidal;
            }

            return HeightKind.Undefined;
        }

        /// <summary>
        /// Registers each CRS whose transformation set could be built, under its CRSName. A null
        /// array registers nothing. Other steps look CRSs up by name here.
        /// </summary>
        private void CreateCoordinateSystems(CRSsCRS[] crsCollection)
        {
            if (crsCollection == null)
            {
                return;
            }

            foreach (var crs in crsCollection)
            {
                var crsInfo = CreateCRSInfo(crs);
                // No transformation set means the ellipsoid or the projection is unsupported, and
                // such a CRS is left out entirely.
                if (crsInfo.TransformationSet == null)
                {
                    continue;
                }

                // When two CRSs share a name, the first one added is kept and later ones are
                // ignored.
                if (!this.CoordinateReferenceSystems.ContainsKey(crs.CRSName))
                {
                    this.CoordinateReferenceSystems.Add(crs.CRSName, crsInfo);
                }
            }
        }
    }
}
