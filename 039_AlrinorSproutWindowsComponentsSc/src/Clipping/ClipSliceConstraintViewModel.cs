/*
 * Edits a slice clip made of two parallel planes a signed width apart, where the first plane comes
 * either from one point and a chosen axis or from two or three picked points. While the clip is
 * not yet created, PreviewNextPoint draws preview shapes for the mouse position and PickNextPoint
 * stores points in order; the last click sets SliceWidth and marks IsCreated. After creation,
 * ComputeShapes builds and caches the two display planes and their anchors. A drag runs
 * BeginUpdate, then Update for each mouse move (moving only the cached display planes), then
 * EndUpdate, which writes the drag into the points or the width. The cached display planes, the
 * dragged anchor, lastDragPosition and sliceWidth are shared across these calls, and setting a
 * display plane to null makes the next ComputeShapes rebuild it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Scanning.Properties;


namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    using Resources = Alrinor.Sprout.Windows.Components.Scanning.Properties.Resources;
    /// <summary>
    /// Holds the slice's defining points and its signed width; whenever the sign of the width
    /// flips, both display planes have their normals inverted so the drawn planes match the new
    /// side.
    /// </summary>
    public sealed class ClipSliceConstraintViewModel: ClipConstraintViewModel
    {
        public ClipSliceConstraintViewModel(ClipPointCloudWindowViewModel owner): base(owner)
        {
            // NaN marks a width not yet measured; CreateClip returns null while it stays NaN, and
            // the SliceWidth setter refuses NaN, so once set it only changes to real, nonzero
            // values.
            sliceWidth = Double.NaN;
            // Axis choice defaults to Easting and is read only by the single-point method, for
            // both the picked plane and the clip itself.
            axes = new EnumViewModel(typeof (ClipConstraintAdapter.ClipPlaneAxis),
                                   ClipConstraintAdapter.ClipPlaneAxis.Easting);
            firstPoint = new PointViewModel();
            // Method list defaults to SinglePoint; ClipPlaneMethodToolTipSelector supplies the
            // tooltip text for each entry.
            methods = new EnumViewModel(typeof (ClipConstraintAdapter.ClipPlaneMethod), ClipConstraintAdapter.ClipPlaneMethod.SinglePoint, o => true,
                                   o => null, ClipPlaneMethodToolTipSelector);
            secondPoint = new PointViewModel();
            thirdPoint = new PointViewModel();
            DisplayName = Resources.ClipConstraint_Slice;
        }


        public EnumViewModel Axes { get { return axes; } }


        public PointViewModel FirstPoint { get { return firstPoint; } }


        public bool IsSinglePoint { get { return Method == ClipConstraintAdapter.ClipPlaneMethod.SinglePoint; } }


        public bool IsThreePoint { get { return Method == ClipConstraintAdapter.ClipPlaneMethod.ThreePoints; } }


        public bool IsTwoPoint { get { return Method == ClipConstraintAdapter.ClipPlaneMethod.TwoPoints; } }


        public EnumViewModel Methods { get { return methods; } }


        public PointViewModel SecondPoint { get { return secondPoint; } }


        /// <summary>
        /// Changing the axis keeps the picked points and width but drops both cached display
        /// planes, so the next ComputeShapes rebuilds them with the new axis normal.
        /// </summary>
        public EnumValue SelectedAxis { get { return (EnumValue) Axes.SelectedItem; } set
                                                                                        {
                                                                                            if (Axes.SelectedItem == value)
                                                                                                return;
                                                                                            Axes.SelectedItem = value;
                                                                                            firstDisplayPlane = null;
                                                                                            secondDisplayPlane = null;
                                                                                            InvalidateClip();
                                                                                            Owner.RefreshClips();
                                                                                        } }


        /// <summary>
        /// Changing the method restarts picking: all three points go back to NaN, so the next pick
        /// fills FirstPoint again, IsCreated is cleared and any preview planes are dropped; the
        /// point properties are announced so bound views reread them.
        /// </summary>
        public EnumValue SelectedMethod { get { return (EnumValue) Methods.SelectedItem; } set
                                                                                             {
                                                                                                 if (Methods.SelectedItem == value)
                                                                                                     return;
                                                                                                 Methods.SelectedItem = value;
                                                                                                 NotifyOfPropertyChange("FirstPoint");
                                                                                                 NotifyOfPropertyChange("SecondPoint");
                                                                                                 NotifyOfPropertyChange("ThirdPoint");
                                                                                                 ClipPlaneManager.ActivePreviewPlanes = null;
                                                                                                 firstDisplayPlane = null;
                                                                                                 secondDisplayPlane = null;
                                                                                                 FirstPoint.Update(Vector3D.NaN);
                                                                                                 SecondPoint.Update(Vector3D.NaN);
                                                                                                 ThirdPoint.Update(Vector3D.NaN);
                                                                                                 IsCreated = false;
                                                                                                 InvalidateClip();
                                                                                                 Owner.RefreshClips();
                                                                                             } }


        /// <summary>
        /// Equal, NaN and zero values are ignored; zero has no sign, and the sign decides which
        /// side of the first plane the second lies on.
        /// </summary>
        public double SliceWidth { get { return sliceWidth; } set
                                                               {
                                                                   if (Object.Equals(sliceWidth, value))
                                                                       return;
                                                                   if (Double.IsNaN(value))
                                                                       return;
                                                                   if (value == 0)
                                                                       return;
                                                                   // Once created, the second display plane is moved by
                                                                   // the change instead of being rebuilt. Example:
                                                                   // width 2 set to 5 gives t = 1 and a translation of
                                                                   // (2 − 5) = −3 along the second clip plane's normal;
                                                                   // width 2 set to −1 translates by 3 and, as the sign
                                                                   // changes, inverts both normals.
                                                                   if (IsCreated)
                                                                   {
                                                                       Int32 t = System.Math.Sign(sliceWidth);
                                                                       var clip = (ClipSliceConstraintAdapter)ClipConstraintAdapter;
                                                                       Matrix4D matrix = Matrix4D.CreateTranslation(t * (sliceWidth - value) * clip.SecondPlane.Normal);
                                                                       secondDisplayPlane.Transform(ref matrix);
                                                                       if (t != System.Math.Sign(value))
                                                                       {
                                                                           firstDisplayPlane.InvertNormal();
                                                                           secondDisplayPlane.InvertNormal();
                                                                       }
                                                                   }
                                                                   sliceWidth = value;
                                                                   InvalidateClip();
                                                                   Owner.RefreshClips();
                                                               } }


        public PointViewModel ThirdPoint { get { return thirdPoint; } }


        /// <summary>
        /// Casts the selected enum entry, so SelectedAxis must hold a ClipPlaneAxis value.
        /// </summary>
        private ClipConstraintAdapter.ClipPlaneAxis Axis { get { return (ClipConstraintAdapter.ClipPlaneAxis) SelectedAxis.Value; } }


        private ClipConstraintAdapter.ClipPlaneMethod Method { get { return (ClipConstraintAdapter.ClipPlaneMethod) SelectedMethod.Value; } }


        /// <summary>
        /// Starts a drag: lastDragPosition begins at the anchor's position and Update advances it
        /// by each step, so EndUpdate can measure the whole drag as a single difference.
        /// </summary>
        public override void BeginUpdate(Anchor pickedAnchor)
        {
            anchor = pickedAnchor;
            lastDragPosition = pickedAnchor.Position;
        }


        /// <summary>
        /// Returns at once while DisplayShapes is already set; otherwise reuses any cached display
        /// plane and builds only those that are null.
        /// </summary>
        public override void ComputeShapes(ICamera camera, ShapeManager shapeManager)
        {
            if (DisplayShapes != null)
                return;
            var clip = (ClipSliceConstraintAdapter)ClipConstraintAdapter;
            if (firstDisplayPlane == null)
            {
                // The first display plane follows the current method, using the normal of the clip
                // adapter's first plane and the stored points.
                if (IsThreePoint)
                {
                    firstDisplayPlane = (DisplayPlane) DisplayPlane.CreateThreePoint(clip.FirstPlane.Normal, FirstPoint.AsVector3D(), SecondPoint.AsVector3D(), ThirdPoint.AsVector3D());
                }
                else if (IsTwoPoint)
                {
                    firstDisplayPlane = (DisplayPlane) DisplayPlane.CreateTwoPoint(clip.FirstPlane.Normal, FirstPoint.AsVector3D(), SecondPoint.AsVector3D());
                }
                else
                {
                    firstDisplayPlane = DisplayPlane.CreateOnePoint(clip.FirstPlane.Normal, FirstPoint.AsVector3D(), camera, shapeManager);
                }
            }
            // The second display plane is placed opposite the first at sliceWidth, with the
            // width's sign taken into account.
            if (secondDisplayPlane == null)
                secondDisplayPlane = (DisplayPlane) DisplayPlane.CreateOpposite(firstDisplayPlane, sliceWidth, interpretSign: true);
            (ICollection<LayeredStyledShape> planeDisplayShapes, ICollection<Anchor> planeDisplayAnchors) = GetPlaneDisplayShapesAndAnchors(camera, shapeManager, true, firstDisplayPlane);
            (ICollection<LayeredStyledShape> planeDisplayShapes2, ICollection<Anchor> planeDisplayAnchors2) = GetPlaneDisplayShapesAndAnchors(camera, shapeManager, true, secondDisplayPlane);
            // If either plane yields no shapes, DisplayShapes stays null so the next call tries
            // again, while the display planes built so far stay cached.
            if (planeDisplayShapes == null)
                return;
            if (planeDisplayShapes2 == null)
                return;
            // The first plane's anchors come first; Update and EndUpdate compare the dragged
            // anchor with Anchors.First() to tell which plane was grabbed.
            DisplayShapes = planeDisplayShapes.Concat(planeDisplayShapes2).ToList();
            Anchors = planeDisplayAnchors.Concat(planeDisplayAnchors2).ToList();
        }


        /// <summary>
        /// Finishes a drag by turning the display-plane movement into new points or a new width,
        /// then clears the drag state and rebuilds the clip.
        /// </summary>
        public override void EndUpdate()
        {
            ClipPlaneManager.ClearPreviewShapes();
            Anchor localAnchor = anchor;
            Vector3D localLastDragPosition = lastDragPosition;
            // Drag fields are reset before the work below, which uses only the local copies.
            lastDragPosition = Vector3D.NaN;
            anchor = null;
            var directiveSign = (Int32) System.Math.Sign(sliceWidth);
            // With a unit normal and drag steps totalling +3 along it, lastDragPosition is 3 ahead
            // of the anchor position, so realDelta is −3 and offset is −3 times the normal;
            // subtracting offset moves points +3 along the normal.
            Double realDelta = Vector3D.Dot(localAnchor.Position - localLastDragPosition, localAnchor.Normal);
            Vector3D offset = realDelta*localAnchor.Normal;
            // With Ctrl held both planes were moved together, so only the points shift and the
            // width stays the same; ThirdPoint is also shifted for the two-point method because it
            // holds a derived point there.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                FirstPoint.Update(FirstPoint.AsVector3D() - offset);
                if (IsThreePoint || IsTwoPoint)
                {
                    SecondPoint.Update(SecondPoint.AsVector3D() - offset);
                    ThirdPoint.Update(ThirdPoint.AsVector3D() - offset);
                }
            }
            else
            {
                // Without Ctrl one plane moved, which changes the width. Example: width 2 and
                // realDelta −3 give directiveDelta −3, a new width of −1, a sign change and
                // inverted normals.
                Double directiveDelta = directiveSign*realDelta;
                if (System.Math.Sign(sliceWidth + directiveDelta) != System.Math.Sign(sliceWidth))
                {
                    firstDisplayPlane.InvertNormal();
                    secondDisplayPlane.InvertNormal();
                }
                // Written to the field directly rather than through SliceWidth, because Update has
                // already moved the display planes and the setter's translation would move them
                // again.
                sliceWidth += directiveDelta;
                // Dragging the first plane also moves the defining points, so the clip's base
                // plane follows it; dragging the second plane changes only the width.
                if (ReferenceEquals(localAnchor, Anchors.First()))
                {
                    FirstPoint.Update(FirstPoint.AsVector3D() - offset);
                    if (IsThreePoint || IsTwoPoint)
                    {
                        SecondPoint.Update(SecondPoint.AsVector3D() - offset);
                        ThirdPoint.Update(ThirdPoint.AsVector3D() - offset);
                    }
                }
            }
            InvalidateClip();
            Owner.RefreshClips();
            Refresh();
        }


        /// <summary>
        /// Each click fills the first point still NaN; once the defining points are all set, the
        /// next click measures the width and finishes the clip.
        /// </summary>
        public override void PickNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay)
        {
            if (IsCreated)
                return;
            // Three-point picking takes four clicks (three points, then the width), and two-point
            // takes three, because the third point is derived after the second click.
            if (IsThreePoint || IsTwoPoint)
            {
                if (FirstPoint.IsPartiallyNaN)
                {
                    FirstPoint.Update(PickPosition);
                }
                else if (SecondPoint.IsPartiallyNaN)
                {
                    SecondPoint.Update(PickPosition);

                    if (IsTwoPoint)
                    {
                        Vector3D first = FirstPoint.AsVector3D();
                        Vector3D second = SecondPoint.AsVector3D();
                        // Places the third point straight above the second by the first-to-second
                        // distance, so the plane is vertical through both picks. Example: first
                        // (0,0,0) and second (3,4,0) give third (3,4,5).
                        Vector3D third = second + (second - first).Length()*Vector3D.UnitZ;
                        ThirdPoint.Update(third);
                    }
                }
                else if (ThirdPoint.IsPartiallyNaN)
                {
                    ThirdPoint.Update(PickPosition);
                }
                else
                {
                    var constraint = new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), SecondPoint.AsPoint3(), ThirdPoint.AsPoint3(), false);
                    Plane3 single = constraint.GetPlanes().Single();
                    // Width is the signed distance from the plane through the three points to
                    // worldPos, and the setter stores it only when it is nonzero.
                    SliceWidth = single.Distance(worldPos);
                    IsCreated = true;
                    ClearPickPosition();
                    ClipPlaneManager.ActivePreviewPlanes = null;
                    ClipPlaneManager.ClearPreviewShapes();
                }
            }
            else
            {
                if (FirstPoint.IsPartiallyNaN)
                {
                    FirstPoint.Update(PickPosition);
                }
                else
                {
                    var constraint = new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), Axis, false);
                    Plane3 single = constraint.GetPlanes().Single();
                    // Single-point width is the signed distance of PickPosition from the axis
                    // plane through the first point.
                    SliceWidth = single.Distance(PickPosition);
                    IsCreated = true;
                    ClearPickPosition();
                    ClipPlaneManager.ActivePreviewPlanes = null;
                    ClipPlaneManager.ClearPreviewShapes();
                }
            }
            Refresh();
            Owner.RefreshClips();
            // Refreshes the preview for the next step at once; once the clip is created,
            // PreviewNextPoint returns without drawing.
            PreviewNextPoint(intersectedPoint, worldPos, worldRay);
        }


        /// <summary>
        /// Draws a preview of what the next click would produce from the current pick position; the
        /// cached display planes are left untouched because the locals below shadow those fields.
        /// </summary>
        public override void PreviewNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay)
        {
            if (IsCreated)
                return;
            UpdatePickPosition(intersectedPoint, worldPos, worldRay);
            var shapes = new List<LayeredStyledShape>();
            if (IsSinglePoint)
            {
                if (FirstPoint.IsPartiallyNaN)
                {
                    // No point yet: shows a single plane along the chosen axis through the pick
                    // position.
                    var pickPlaneConstraint = new ClipPlaneConstraintAdapter(new Point3(PickPosition), Axis, false);
                    Plane3 pickPlane = pickPlaneConstraint.GetPlanes().First();
                    DisplayPlane displayPlane = DisplayPlane.CreateOnePoint(pickPlane.Normal, PickPosition, ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager);
                    shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, displayPlane));
                }
                else
                {
                    var firstPlaneConstraint = new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), Axis, false);
                    Plane3 firstPlane = firstPlaneConstraint.GetPlanes().First();
                    Double firstDist = firstPlane.Distance(PickPosition);
                    ClipPlaneConstraintAdapter secondPlaneConstraint;
                    // The true flag goes on the second plane when the pick lies on the positive
                    // side of the first plane, and on the first plane otherwise; both planes
                    // become the active preview planes.
                    if (firstDist > 0)
                    {
                        secondPlaneConstraint = new ClipPlaneConstraintAdapter(new Point3(PickPosition), Axis, firstDist > 0);
                    }
                    else
                    {
                        firstPlaneConstraint = new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), Axis, true);
                        secondPlaneConstraint = new ClipPlaneConstraintAdapter(new Point3(PickPosition), Axis, false);
                    }
                    ClipPlaneManager.ActivePreviewPlanes = firstPlaneConstraint.GetPlanes().Concat(secondPlaneConstraint.GetPlanes()).ToList();
                    Plane3 secondPlane = secondPlaneConstraint.GetPlanes().First();
                    DisplayPlane firstDisplayPlane = DisplayPlane.CreateOnePoint(firstPlane.Normal, FirstPoint.AsVector3D(), ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager);
                    shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, firstDisplayPlane));
                    // The opposite preview plane uses the distance as it stands, without
                    // interpreting its sign.
                    DisplayPlane secondDisplayPlane = DisplayPlane.CreateOpposite(firstDisplayPlane, firstDist, interpretSign: false);
                    shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, secondDisplayPlane));
                }
                ClipPlaneManager.SetPreviewShapes(shapes);
            }
            else
            {
                // Multi-point methods show nothing until the first point is picked.
                if (FirstPoint.IsPartiallyNaN)
                {
                    ClipPlaneManager.ClearPreviewShapes();
                    return;
                }
                if (SecondPoint.IsPartiallyNaN)
                {
                    // After one point, a line from it to the pick position previews the second
                    // point.
                    var line = new LineSegment(FirstPoint.AsPoint3(), new Point3(PickPosition));
                    shapes.AddRange(GetLineDisplayShapes(line, ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager));
                }
                else if (ThirdPoint.IsPartiallyNaN)
                {
                    // After two points, previews the plane through them and the pick position.
                    var planeConstraint = new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), SecondPoint.AsPoint3(), new Point3(PickPosition), false);
                    Plane3 plane = planeConstraint.GetPlanes().First();
                    DisplayPlane displayPlane = DisplayPlane.CreateThreePoint(plane.Normal, FirstPoint.AsVector3D(), SecondPoint.AsVector3D(), PickPosition);
                    shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, displayPlane));
                }
                else
                {
                    var firstPlaneConstraint = new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), SecondPoint.AsPoint3(), ThirdPoint.AsPoint3(), false);
                    Plane3 firstPlane = firstPlaneConstraint.GetPlanes().Single();
                    // All points set: the signed distance from the defining plane to worldPos
                    // gives the previewed slice, matching the width PickNextPoint will set on the
                    // next click.
                    Double firstDist = firstPlane.Distance(worldPos);
                    var clip = new ClipSliceConstraintAdapter(FirstPoint.AsPoint3(), SecondPoint.AsPoint3(), ThirdPoint.AsPoint3(), firstDist);
                    ClipPlaneManager.ActivePreviewPlanes = clip.GetPlanes().ToList();
                    Plane3 secondPlane = clip.GetPlanes().First();
                    Plane3 backPlane = clip.GetPlanes().Last();
                    DisplayPlane firstDisplayPlane = DisplayPlane.CreateThreePoint(secondPlane.Normal, FirstPoint.AsVector3D(), SecondPoint.AsVector3D(), ThirdPoint.AsVector3D());
                    shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, firstDisplayPlane));
                    DisplayPlane secondDisplayPlane = DisplayPlane.CreateOpposite(firstDisplayPlane, firstDist, interpretSign: true);
                    shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, secondDisplayPlane));
                }
                ClipPlaneManager.SetPreviewShapes(shapes);
            }
        }


        /// <summary>
        /// Moves only the cached display planes during a drag; the clip adapter and the stored
        /// points change in EndUpdate.
        /// </summary>
        public override void Update(Ray3 oldRay, Ray3 newRay)
        {
            var shapes = new List<LayeredStyledShape>();
            var clip = (ClipSliceConstraintAdapter)ClipConstraintAdapter;
            Plane3 firstClipPlane = clip.FirstPlane;
            Plane3 secondClipPlane = clip.SecondPlane;
            // Mouse rays are intersected with a plane through the anchor, and only the movement
            // along the anchor normal counts, so the plane slides along its normal regardless of
            // sideways motion.
            Plane3 plane = ClipConstraintAdapter.GetAnchorLookPlane(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, anchor.Position);
            Vector3D oldPos;
            Vector3D newPos;
            ClipConstraintAdapter.GetPositionOnPlane(plane, oldRay, out oldPos);
            ClipConstraintAdapter.GetPositionOnPlane(plane, newRay, out newPos);
            Double delta = Vector3D.Dot(newPos - oldPos, anchor.Normal);
            // Keeps the running drag position that EndUpdate compares with the anchor position.
            lastDragPosition = lastDragPosition + delta*anchor.Normal;
            Matrix4D translation = Matrix4D.CreateTranslation(delta*anchor.Normal);
            // Ctrl moves both planes together; otherwise only the plane whose anchor was grabbed
            // moves, the first plane owning Anchors.First().
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                firstDisplayPlane.Transform(ref translation);
                secondDisplayPlane.Transform(ref translation);
            }
            else if (ReferenceEquals(anchor, Anchors.First()) && firstDisplayPlane != null)
            {
                firstDisplayPlane.Transform(ref translation);
            }
            else if (secondDisplayPlane != null)
            {
                secondDisplayPlane.Transform(ref translation);
            }
            shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, firstDisplayPlane));
            shapes.AddRange(GetPlaneDisplayShapes(ClipPlaneManager.Camera, ClipPlaneManager.ShapeManager, secondDisplayPlane));
            ClipPlaneManager.SetPreviewShapes(shapes);
        }


        /// <summary>
        /// Returns null until every needed value is known: the width and first point for
        /// single-point, and all three points for the other methods.
        /// </summary>
        protected override ClipConstraintAdapter CreateClip()
        {
            if (Double.IsNaN(sliceWidth))
                return null;
            if (FirstPoint.IsPartiallyNaN)
                return null;
            if (IsSinglePoint)
                return new ClipSliceConstraintAdapter(FirstPoint.AsPoint3(), Axis, sliceWidth);
            if (SecondPoint.IsPartiallyNaN)
                return null;
            if (ThirdPoint.IsPartiallyNaN)
                return null;
            return new ClipSliceConstraintAdapter(FirstPoint.AsPoint3(), SecondPoint.AsPoint3(), ThirdPoint.AsPoint3(), sliceWidth);
        }


        /// <summary>
        /// Maps each method value to its localized tooltip text, and any other value or argument
        /// type to null.
        /// </summary>
        private static String ClipPlaneMethodToolTipSelector(Object arg)
        {
            switch (arg)
            {
                case ClipConstraintAdapter.ClipPlaneMethod method:
                    switch (method)
                    {
                        case ClipConstraintAdapter.ClipPlaneMethod.SinglePoint:
                            return Resources.Slice_ClipPlaneMethod_SinglePoint;
                        case ClipConstraintAdapter.ClipPlaneMethod.TwoPoints:
                            return Resources.Slice_ClipPlaneMethod_TwoPoints;
                        case ClipConstraintAdapter.ClipPlaneMethod.ThreePoints:
                            return Resources.Slice_ClipPlaneMethod_ThreePoints;
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }


        private readonly EnumViewModel axes;
        private readonly PointViewModel firstPoint;
        private readonly EnumViewModel methods;
        private readonly PointViewModel secondPoint;
        private readonly PointViewModel thirdPoint;
        /// <summary>
        /// Anchor being dragged; set in BeginUpdate and null outside a drag.
        /// </summary>
        private Anchor anchor;
        /// <summary>
        /// Cached display plane for the first clip plane; null means ComputeShapes builds it again
        /// from the points.
        /// </summary>
        private DisplayPlane firstDisplayPlane;
        /// <summary>
        /// Running drag position; NaN outside a drag.
        /// </summary>
        private Vector3D lastDragPosition;
        /// <summary>
        /// Cached display plane placed sliceWidth away from the first; null means it is rebuilt.
        /// </summary>
        private DisplayPlane secondDisplayPlane;
        /// <summary>
        /// Signed slice width; its sign chooses the second plane's side and the normals' direction.
        /// </summary>
        private Double sliceWidth;
    }
}
