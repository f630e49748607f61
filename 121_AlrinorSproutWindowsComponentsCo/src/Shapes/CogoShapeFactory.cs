/*
 * Builds preview geometry for coordinate-geometry tools: input points are turned into local-grid
 * positions by ToLocalGrid, then assembled into arcs, circles, line segments, azimuth shapes or
 * labels, and can be wrapped in the COGO layer style. Nearly every builder converts its inputs
 * first and returns null if any conversion fails, so callers must be ready for null. The 2D
 * variants force every point to one given height. The line builders finish in
 * GetLineSegmentOffset, which shifts a segment sideways through CogoLineSegmentCalculation using
 * the perspective's transformation set provider. Some builders size helper geometry from the
 * static ProjectDisplayManager shape bounding box, so that state must be available when they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Cogo.Shapes
{
    /// <summary>
    /// Stateless helpers; every public builder throws ArgumentNullException for a null document
    /// context before any other check, except the two styling extensions, which return null for a
    /// null shape first.
    /// </summary>
    public static class CogoShapeFactory
    {
        /// <summary>
        /// Converts each position to the local grid, discards the ones that cannot be converted,
        /// and reduces the remaining Z values by the requested kind. Example: Z values 10, 12 and
        /// 17 give 13 for Average, 17 for Max and 10 for Min. A null or empty input, or one where
        /// no point converts, returns 0, which cannot be told apart from a real height of 0.
        /// </summary>
        public static double ComputeLocalGridHeight(IDocumentContext documentContext, IEnumerable<IPoint3> positions, CogoHeightCalculationKind heightCalculation)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (positions == null || !positions.Any())
            {
                return 0;
            }

            // WhereNotNull drops points for which ToLocalGrid returned null, such as technical
            // points without a local-grid position.
            var positionList = positions.Select(p => ToLocalGrid(documentContext, p)).WhereNotNull().ToList();

            if (!positionList.Any())
            {
                return 0;
            }

            switch (heightCalculation)
            {
                case CogoHeightCalculationKind.Average:
                    return positionList.Average(x => x.Z);

                // Undefined and any unlisted kind both give 0 instead of throwing.
                case CogoHeightCalculationKind.Undefined:
                    return 0;

                case CogoHeightCalculationKind.Max:
                    return positionList.Max(x => x.Z);

                case CogoHeightCalculationKind.Min:
                    return positionList.Min(x => x.Z);

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Same as GetArc, except all three points are moved to the given height before the arc is
        /// built, so the arc lies in a horizontal plane.
        /// </summary>
        public static Arc Get2DArc(IDocumentContext documentContext, IPoint3 point1, IPoint3 point2, IPoint3 point3, double height)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPoint1 = ToLocalGrid(documentContext, point1);
            var localGridPoint2 = ToLocalGrid(documentContext, point2);
            var localGridPoint3 = ToLocalGrid(documentContext, point3);

            if (localGridPoint1 == null || localGridPoint2 == null || localGridPoint3 == null)
            {
                return null;
            }

            // Writing Z is harmless to the caller because ToLocalGrid returns a newly constructed
            // Position on every path that yields a value.
            localGridPoint1.Z = height;
            localGridPoint2.Z = height;
            localGridPoint3.Z = height;

            return new Arc(localGridPoint1, localGridPoint2, localGridPoint3);
        }

        /// <summary>
        /// Flattened counterpart of GetCircleShape: the center is moved to the given height. A null
        /// point, a NaN radius or a radius almost equal to zero yields null; a negative radius is
        /// not rejected here.
        /// </summary>
        public static Circle Get2DCircleShape(IDocumentContext documentContext, IPoint3 point, double radius, double height)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (point == null || double.IsNaN(radius) || MathPrecision.AlmostZero(radius))
            {
                return null;
            }

            var localGridPoint = ToLocalGrid(documentContext, point);

            if (localGridPoint == null)
            {
                return null;
            }

            localGridPoint.Z = height;

            // The normal is the Z axis, so the circle is horizontal at the center's height.
            return new Circle(Vector3D.UnitZ, localGridPoint, radius);
        }

        /// <summary>
        /// Converts both ends, sets both to the given height and then applies the sideways offset;
        /// with the default offset of 0 the flattened segment is returned as is.
        /// </summary>
        public static LineSegment Get2DLine(IDocumentContext documentContext, IPoint3 startPoint, IPoint3 endPoint, double offset = 0, double height = 0)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPoint1 = ToLocalGrid(documentContext, startPoint);
            var localGridPoint2 = ToLocalGrid(documentContext, endPoint);

            if (localGridPoint1 == null || localGridPoint2 == null)
            {
                return null;
            }

            localGridPoint1.Z = height;
            localGridPoint2.Z = height;

            LineSegment line = new LineSegment(localGridPoint1, localGridPoint2);

            return GetLineSegmentOffset(documentContext, line, offset) as LineSegment;
        }

        /// <summary>
        /// Builds the arc from the three converted points with their own heights kept, unlike
        /// Get2DArc.
        /// </summary>
        public static Arc GetArc(IDocumentContext documentContext, IPoint3 point1, IPoint3 point2, IPoint3 point3)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPoint1 = ToLocalGrid(documentContext, point1);
            var localGridPoint2 = ToLocalGrid(documentContext, point2);
            var localGridPoint3 = ToLocalGrid(documentContext, point3);

            if (localGridPoint1 == null || localGridPoint2 == null || localGridPoint3 == null)
            {
                return null;
            }

            return new Arc(localGridPoint1, localGridPoint2, localGridPoint3);
        }

        /// <summary>
        /// Live-preview form: without a mouse position there is nothing to draw, so null is
        /// returned; otherwise the mouse vector becomes the segment end and the no-back-point
        /// overload supplies the reference direction.
        /// </summary>
        public static CogoAzimuthShape GetAzimuthShape(IDocumentContext documentContext, IPoint3 centerPoint, Vector3D? mousePosition)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (mousePosition != null)
            {
                return GetAzimuthShape(documentContext, centerPoint, new Point3(mousePosition.Value));
            }

            return null;
        }

        /// <summary>
        /// Live-preview form with an explicit back point; the mouse vector is used as the segment
        /// end.
        /// </summary>
        public static CogoAzimuthShape GetAzimuthShape(IDocumentContext documentContext, IPoint3 centerPoint, IPoint3 backPoint, Vector3D? mousePosition)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (mousePosition != null)
            {
                return GetAzimuthShape(documentContext, centerPoint, backPoint, new Point3(mousePosition.Value));
            }

            return null;
        }

        /// <summary>
        /// Without a back point, one is synthesized along +X from the converted center at a
        /// distance equal to the length of the display bounding box extent. Example: center (100,
        /// 200, 5) and extent length 50 give a back point (150, 200, 5).
        /// </summary>
        public static CogoAzimuthShape GetAzimuthShape(IDocumentContext documentContext, IPoint3 centerPoint, IPoint3 endSegment)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPoint1 = ToLocalGrid(documentContext, centerPoint);
            var localGridPoint2 = ToLocalGrid(documentContext, endSegment);

            if (localGridPoint1 == null || localGridPoint2 == null)
            {
                return null;
            }

            // Reads the extent of the shared shape manager's bounding box, so the result depends
            // on what is currently displayed.
            double width = ProjectDisplayManager.ShapeManager.BoundingBox.Extend.Length();

            // The original center is passed on and converted again in the next overload; the
            // synthesized back point is a plain Point3 already in local-grid coordinates.
            return GetAzimuthShape(documentContext, centerPoint, new Point3(localGridPoint1.X + width, localGridPoint1.Y, localGridPoint1.Z), endSegment);
        }

        /// <summary>
        /// All three points must convert; the azimuth shape is built from the converted center,
        /// back point and segment end.
        /// </summary>
        public static CogoAzimuthShape GetAzimuthShape(IDocumentContext documentContext, IPoint3 centerPoint, IPoint3 backPoint, IPoint3 endSegment)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPoint1 = ToLocalGrid(documentContext, centerPoint);
            var localGridPoint2 = ToLocalGrid(documentContext, backPoint);
            var localGridPoint3 = ToLocalGrid(documentContext, endSegment);

            if (localGridPoint1 == null || localGridPoint2 == null || localGridPoint3 == null)
            {
                return null;
            }

            return new CogoAzimuthShape(documentContext, localGridPoint1, localGridPoint2, localGridPoint3);
        }

        /// <summary>
        /// Circle at the converted center with its original Z; a null point, a NaN radius or a
        /// near-zero radius yields null.
        /// </summary>
        public static Circle GetCircleShape(IDocumentContext documentContext, IPoint3 point, double radius)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (point == null || double.IsNaN(radius) || MathPrecision.AlmostZero(radius))
            {
                return null;
            }

            var localGridPoint = ToLocalGrid(documentContext, point);

            if (localGridPoint == null)
            {
                return null;
            }

            return new Circle(Vector3D.UnitZ, localGridPoint, radius);
        }

        /// <summary>
        /// The radius is the horizontal distance from the center to the mouse position; the mouse Z
        /// is ignored. Example: center (0, 0) and mouse (3, 4) give radius 5. A zero distance is
        /// not rejected here, unlike the radius overload.
        /// </summary>
        public static Circle GetCircleShape(IDocumentContext documentContext, IPoint3 point, Vector3D? mousePosition)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (point == null || mousePosition == null)
            {
                return null;
            }

            var localGridPoint = ToLocalGrid(documentContext, point);

            if (localGridPoint == null)
            {
                return null;
            }

            // The mouse position is used directly as local-grid coordinates, without conversion.
            var difference = new Vector2D(mousePosition.Value.X - localGridPoint.X, mousePosition.Value.Y - localGridPoint.Y);

            return new Circle(Vector3D.UnitZ, localGridPoint, difference.Length());
        }

        /// <summary>
        /// Builds a line from the start point in the direction given by angle. A reference length
        /// is taken from the display bounding box, an arc of one third of that radius is swept from
        /// 0 to angle around the start, and the chord from the start to the arc end gives the
        /// direction. The second point lies at the full reference length along that chord. Example:
        /// length 90 gives an arc radius of 30 and a second point 90 from the start.
        /// </summary>
        public static LineSegment GetLine(IDocumentContext documentContext, IPoint3 startPoint, double angle, double offset = 0, bool extend = false)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPosition = ToLocalGrid(documentContext, startPoint);

            if (localGridPosition != null)
            {
                // A NaN angle gives null, as does a start point that cannot be converted.
                if (double.IsNaN(angle))
                {
                    return null;
                }

                double width = ProjectDisplayManager.ShapeManager.BoundingBox.Extend.Length();
                LineSegment line = new LineSegment(localGridPosition, new Point3(localGridPosition.X + width, localGridPosition.Y, localGridPosition.Z));
                Arc arc = new Arc(Vector3D.UnitZ, line.Start, line.GetLength() / 3.0, 0, angle);
                LineSegment dummyLine = new LineSegment(line.Start, arc.End);
                IPoint3 secondPoint = dummyLine.GetPointAtLength(line.GetLength());
                IPoint3 firstPoint = localGridPosition;

                // With extend, the first point is taken at minus the reference length along the
                // helper line instead of at the start point.
                if (extend)
                {
                    firstPoint = dummyLine.GetPointAtLength(-line.GetLength());
                }

                LineSegment newLine = new LineSegment(firstPoint, secondPoint);

                return GetLineSegmentOffset(documentContext, newLine, offset) as LineSegment;
            }

            return null;
        }

        /// <summary>
        /// Like the angle-only GetLine, but the sweep starts from the back direction instead of +X,
        /// and the reference length is the distance from the start to the back point rather than
        /// the display extent.
        /// </summary>
        public static LineSegment GetLine(IDocumentContext documentContext, IPoint3 startPoint, IPoint3 backPoint, double angle, double offset, bool extend)
        {
            double azimuthAngle;

            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var startPointPosition = ToLocalGrid(documentContext, startPoint);
            var backPointPosition = ToLocalGrid(documentContext, backPoint);

            // Uses the no-back-point overload, so the sector angle is measured between the
            // synthesized +X reference and the converted back point. If either conversion failed,
            // this shape is null.
            var azimuthShape = GetAzimuthShape(documentContext, startPoint, backPointPosition);

            if (azimuthShape == null)
            {
                azimuthAngle = double.NaN;
            }
            else
            {
                azimuthAngle = azimuthShape.SectorAngle;
            }

            // Abs keeps NaN as NaN, so a missing azimuth shape leads to the null return below.
            var angleSize = System.Math.Abs(azimuthAngle);

            if (startPointPosition != null && backPointPosition != null)
            {
                if (double.IsNaN(angle) || double.IsNaN(angleSize))
                {
                    return null;
                }

                LineSegment line = new LineSegment(startPointPosition, backPointPosition);
                // The arc runs from the back-direction angle to angle with a radius of one third
                // of the back distance. Example: a back point 60 away gives radius 20, and the
                // second point is placed 60 from the start along the chord.
                Arc arc = new Arc(Vector3D.UnitZ, line.Start, line.GetLength() / 3.0, angleSize, angle);

                LineSegment helpLine = new LineSegment(line.Start, arc.End);

                var secondPointOnLine = helpLine.GetPointAtLength(line.GetLength());
                IPoint3 firstPoint = startPointPosition;

                if (extend)
                {
                    firstPoint = helpLine.GetPointAtLength(-line.GetLength());
                }

                LineSegment newLine = new LineSegment(firstPoint, secondPointOnLine);

                return GetLineSegmentOffset(documentContext, newLine, offset);
            }

            return null;
        }

        /// <summary>
        /// Straight segment between the two converted points, keeping their heights, followed by
        /// the optional sideways offset.
        /// </summary>
        public static LineSegment GetLine(IDocumentContext documentContext, IPoint3 startPoint, IPoint3 endPoint, double offset = 0)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var startPointPosition = ToLocalGrid(documentContext, startPoint);
            var endPointPosition = ToLocalGrid(documentContext, endPoint);

            if (startPointPosition != null && endPointPosition != null)
            {
                LineSegment line = new LineSegment(startPointPosition, endPointPosition);

                return GetLineSegmentOffset(documentContext, line, offset) as LineSegment;
            }

            return null;
        }

        /// <summary>
        /// Shifts a segment sideways by offset. A NaN or near-zero offset returns the same
        /// instance. Each end is turned into a position with its data source, and
        /// CogoLineSegmentCalculation computes the offset point at distance 0 and at the segment
        /// length along the line, using horizontal distances. If either calculation gives no point,
        /// the original segment is returned unchanged, so callers cannot tell whether the offset
        /// was applied.
        /// </summary>
        public static LineSegment GetLineSegmentOffset(IDocumentContext documentContext, LineSegment segment, double offset)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (segment == null)
            {
                return null;
            }

            if (double.IsNaN(offset) || MathPrecision.AlmostZero(offset))
            {
                return segment;
            }

            IPosition startPoint;

            if (segment.Start is ITechnicalPoint technicalPoint)
            {
                // A technical point contributes its own stored position when it has one; otherwise
                // its coordinates are treated as local grid.
                startPoint = technicalPoint.Position ?? new Position(CoordinateReferenceSystem.LocalGrid, segment.Start);
            }
            else
            {
                startPoint = new Position(CoordinateReferenceSystem.LocalGrid, segment.Start);
            }

            IPosition endPoint;

            if (segment.End is ITechnicalPoint technicalPoint1)
            {
                endPoint = technicalPoint1.Position ?? new Position(CoordinateReferenceSystem.LocalGrid, segment.End);
            }
            else
            {
                endPoint = new Position(CoordinateReferenceSystem.LocalGrid, segment.End);
            }

            // Data sources come only from endpoints that are IGroupable; other endpoints pass a
            // null data source to the calculation.
            IDataSource startDataSource = (segment.Start as IGroupable)?.DataSource;
            IDataSource endDataSource = (segment.End as IGroupable)?.DataSource;

            IPosition newStartPoint = null;
            IPosition newEndPoint = null;

            var perspective = documentContext.Perspective;

            CogoLineSegmentCalculation.ComputeLineOffsetPosition(perspective.TransformationSetProvider, new DataSourcedPosition(startDataSource, startPoint), new DataSourcedPosition(endDataSource, endPoint), 0, offset, CogoDistanceKind.Horizontal, out newStartPoint);

            CogoLineSegmentCalculation.ComputeLineOffsetPosition(perspective.TransformationSetProvider, new DataSourcedPosition(startDataSource, startPoint), new DataSourcedPosition(endDataSource, endPoint), segment.GetLength(), offset, CogoDistanceKind.Horizontal, out newEndPoint);

            if (newStartPoint == null || newEndPoint == null)
            {
                return segment;
            }

            // The offset points get the Z and dimension of the original endpoints, so the offset
            // moves the line only within the horizontal plane.
            newStartPoint.Z = ((IPoint3)segment.Start).GetZ();
            newStartPoint.Dimension = segment.Start.GetDimension();

            newEndPoint.Z = ((IPoint3)segment.End).GetZ();
            newEndPoint.Dimension = segment.End.GetDimension();

            return new LineSegment(newStartPoint, newEndPoint);
        }

        /// <summary>
        /// Rubber-band line from the converted start to the raw mouse vector, without offset or
        /// height changes; null if either end is missing.
        /// </summary>
        public static IShape GetLineShape(IDocumentContext documentContext, IPoint3 startPoint, Vector3D? endPoint)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var startPointLocalGrid = ToLocalGrid(documentContext, startPoint);

            if (startPointLocalGrid != null && endPoint != null)
            {
                return new LineSegment(startPointLocalGrid, new Point3(endPoint.Value));
            }

            return null;
        }

        /// <summary>
        /// Flattens three points to the given height and returns the longest of the three segments
        /// joining them. Example: (0,0), (3,0) and (0,4) give lengths 3, 4 and 5, so the segment
        /// from the second to the third point is returned.
        /// </summary>
        public static LineSegment GetMaxLengthLine(IDocumentContext documentContext, IPoint3 point1, IPoint3 point2, IPoint3 point3, double height)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPoint1 = ToLocalGrid(documentContext, point1);
            var localGridPoint2 = ToLocalGrid(documentContext, point2);
            var localGridPoint3 = ToLocalGrid(documentContext, point3);

            if (localGridPoint1 == null || localGridPoint2 == null || localGridPoint3 == null)
            {
                return null;
            }

            localGridPoint1.Z = height;
            localGridPoint2.Z = height;
            localGridPoint3.Z = height;

            LineSegment line1 = new LineSegment(localGridPoint1, localGridPoint2);
            LineSegment line2 = new LineSegment(localGridPoint1, localGridPoint3);
            LineSegment line3 = new LineSegment(localGridPoint2, localGridPoint3);

            List<LineSegment> lineSegments = new List<LineSegment>();

            lineSegments.Add(line1);
            lineSegments.Add(line2);
            lineSegments.Add(line3);

            // OrderByDescending is stable, so on equal lengths the earlier segment in the list
            // (1–2, then 1–3, then 2–3) wins; FirstOrDefault cannot return null because the list
            // always holds three items.
            return lineSegments.OrderByDescending(x => x.GetLength()).FirstOrDefault();
        }

        /// <param name="documentContext">The document</param>
        /// <param name="point">Position on the local grid</param>
        /// <param name="displayText">Text to be displayed next to point.</param>
        public static IShape GetPreviewPointShape(IDocumentContext documentContext, IPoint3 point, string displayText)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            var localGridPoint = ToLocalGrid(documentContext, point);

            if (localGridPoint == null)
            {
                return null;
            }

            // The overlay styles exist only on a ProjectPerspective; any other perspective raises
            // InvalidEnumArgumentException.
            var perspective = documentContext.Perspective as ProjectPerspective;
            if (perspective == null)
            {
                throw new InvalidEnumArgumentException(nameof(documentContext));
            }

            PredefinedOverlays predefinedOverlays = perspective.PredefinedOverlays;

            // Uses the point-id overlay offset so the preview label sits where point ids are
            // drawn.
            var centerPointTextOffset = new
                Vector2D(predefinedOverlays.PointId.OverlayStyle.OffsetX, predefinedOverlays.PointId.OverlayStyle.OffsetY);

            return new Text(displayText, localGridPoint, centerPointTextOffset)
            {
                RightAligned = true,
                TopAligned = false
            };
        }

        /// <summary>
        /// Wraps the shape for the COGO layer using a new FeatureStyle built from the layer style,
        /// with its stroke pattern set to 0xAAAA instead of changing the layer style itself. A null
        /// shape returns null before the context is checked; a null context raises
        /// ArgumentException, and a non-project perspective raises InvalidEnumArgumentException.
        /// </summary>
        public static LayeredStyledShape ToCogoExtensionStyle(this IShape shape, IDocumentContext documentContext)
        {
            if (shape == null)
            {
                return null;
            }

            if (documentContext == null)
            {
                throw new ArgumentException(nameof(documentContext));
            }

            ProjectPerspective perspective = documentContext.Perspective as ProjectPerspective;
            if (perspective == null)
            {
                throw new InvalidEnumArgumentException(nameof(documentContext));
            }

            var predefinedLayers = perspective.PredefinedLayers;

            FeatureStyle newFeatureStyle = new FeatureStyle(predefinedLayers.COGO.Style);
            newFeatureStyle.StrokePattern = 0xAAAA;

            return new LayeredStyledShape(shape, newFeatureStyle, predefinedLayers.COGO);
        }

        /// <summary>
        /// Same checks as ToCogoExtensionStyle, but the COGO layer's style object is passed on
        /// unchanged.
        /// </summary>
        public static LayeredStyledShape ToCogoStyleShape(this IShape shape, IDocumentContext documentContext)
        {
            if (shape == null)
            {
                return null;
            }

            if (documentContext == null)
            {
                throw new ArgumentException(nameof(documentContext));
            }

            ProjectPerspective perspective = documentContext.Perspective as ProjectPerspective;
            if (perspective == null)
            {
                throw new InvalidEnumArgumentException(nameof(documentContext));
            }

            var predefinedLayers = perspective.PredefinedLayers;

            return new LayeredStyledShape(shape, predefinedLayers.COGO.Style, predefinedLayers.COGO);
        }

        /// <summary>
        /// Returns a new local-grid Position for the point, or null when the point is null or has
        /// no local-grid position. A plain point is copied as is and tagged LocalGrid with its own
        /// dimension, so its coordinates are assumed to be local-grid already. A technical point is
        /// resolved through ExtendedPosition with the document's perspective.
        /// </summary>
        public static IPosition ToLocalGrid(IDocumentContext documentContext, IPoint3 point)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (point == null)
            {
                return null;
            }

            ITechnicalPoint technicalPoint = point as ITechnicalPoint;

            if (technicalPoint == null)
            {
                return new Position(point)
                {
                    CRS = CoordinateReferenceSystem.LocalGrid,
                    Dimension = point.GetDimension()
                };
            }

            Position position;

            ExtendedPosition extendedPosition = new ExtendedPosition(technicalPoint, documentContext != null ? documentContext.Perspective : null);
            if (extendedPosition.LocalGridPosition == null)
            {
                return null;
            }

            position = new Position(extendedPosition.LocalGridPosition);

            // A height that is already orthometric is kept; otherwise the orthometric height
            // replaces Z when it is known.
            if (position.IsHeightOrthometric())
            {
                return position;
            }

            // A NaN orthometric height leaves the local-grid Z and its height kind unchanged.
            if (double.IsNaN(extendedPosition.OrthometricHeight))
            {
                return position;
            }

            position.Z = extendedPosition.OrthometricHeight;
            // The height kind is set on the position's CRS so later code can tell that Z is now
            // orthometric.
            position.CRS.HeightKind = HeightKind.Orthometric;

            return position;
        }
    }
}
