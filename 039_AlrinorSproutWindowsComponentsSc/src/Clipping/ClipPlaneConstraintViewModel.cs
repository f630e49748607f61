using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Controls.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;
using static Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    /// <summary>
    /// ViewModel for a constraint for the clip extent
    /// of a point cloud that will perform clipping
    /// against a ClipPlane.
    /// </summary>
    public sealed class ClipPlaneConstraintViewModel : ClipConstraintViewModel
    {      
        #region Fields

        private readonly EnumViewModel axes;
        private Anchor anchor;
        private DisplayPlane displayPlane;
        private PointViewModel firstPoint;
        private bool invert;
        private bool invertedFromCamera;
        private Vector3D lastDragPosition;
        private readonly EnumViewModel methods;
        private PointViewModel secondPoint;
        private PointViewModel thirdPoint;
        #endregion Fields
  #region Constructors

        /// <summary>
        /// Initializes an instance of <see cref="ClipPlaneConstraintViewModel"/> 
        /// with the specified owner.
        /// </summary>
        /// <param name="owner">The owner of the instance.</param>
        public ClipPlaneConstraintViewModel(ClipPointCloudWindowViewModel owner) : base(owner)
        {         
            // NaN marks that no drag is in progress.
            lastDragPosition = Vector3D.NaN; 

            axes = new EnumViewModel(typeof(ClipPlaneAxis), ClipPlaneAxis.Easting);

            firstPoint = new PointViewModel();

            // Every method is enabled; the tooltip comes from ClipPlaneMethodToolTipSelector.
            methods = new EnumViewModel(typeof(ClipPlaneMethod), ClipPlaneMethod.SinglePoint, x => true, delegate(object o) { return null; },
                ClipPlaneMethodToolTipSelector);

            secondPoint = new PointViewModel();
            thirdPoint = new PointViewModel();

            DisplayName = Properties.Resources.ClipConstraint_Plane;
            // Any coordinate edit rebuilds the clip and refreshes the owner's clips.
            FirstPoint.CoordinatesChanged += this.OnPointCoordinatesChanged;
            SecondPoint.CoordinatesChanged += this.OnPointCoordinatesChanged;
            ThirdPoint.CoordinatesChanged += this.OnPointCoordinatesChanged;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> instance
        /// representing the axes for the constraint of type 
        /// <see cref="ClipPlaneAxis"/>.
        /// </summary>
        public EnumViewModel Axes
        {
            get
            {
                return axes;
            }
        }

        /// <summary>
        /// Gets the first <see cref="PointViewModel"/> instance 
        /// belonging to the constraint which will
        /// be anchored to an <see cref="ClipPlaneAxis"/> or will be part
        /// of three points (<see cref="ClipPlaneMethod.ThreePoints"/>).
        /// </summary>
        public PointViewModel FirstPoint
        {
            get
            {
                return firstPoint;
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the plane should be inverted.
        /// </summary>
        public bool Invert
        {
            get
            {
                return invert;
            }
            set
            {
                invert = value;
                // The clip is invalidated before the owner refreshes so the refresh uses a rebuilt
                // clip.
                InvalidateClip();
                Owner.RefreshClips();
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the method 
        /// is a selected to be a single point.
        /// </summary>
        public bool IsSinglePoint
        {
            get
            {
                return (Method == ClipPlaneMethod.SinglePoint);
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the method 
        /// is a selected to be a three points.
        /// </summary>
        public bool IsThreePoint
        {
            get
            {
                return (Method == ClipPlaneMethod.ThreePoints);
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the method 
        /// is a selected to be a two points.
        /// </summary>
        public bool IsTwoPoint
        {
            get
            {
                return (Method == ClipPlaneMethod.TwoPoints);
            }
        }

        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> instance
        /// representing the methods for the constraint of type 
        /// <see cref="ClipPlaneMethod"/>.
        /// </summary>
        public EnumViewModel Methods
        {
            get
            {
                return methods;
            }
        }

        /// <summary>
        /// Gets the second <see cref="PointViewModel"/> instance 
        /// belonging to the constraint which will be
        /// part of two points (<see cref="ClipPlaneMethod.TwoPoints"/>)
        /// or three points (<see cref="ClipPlaneMethod.ThreePoints"/>).
        /// </summary>
        public PointViewModel SecondPoint
        {
            get
            {
                return secondPoint;
            }
        }

        /// <summary>
        /// Gets or sets the selected axis for this constraint.
        /// </summary>
        public EnumValue SelectedAxis
        {
            get
            {
                return (EnumValue)Axes.SelectedItem;
            }
            set
            {
                if (ReferenceEquals(Axes.SelectedItem, value))
                {
                    return;
                }
                Axes.SelectedItem = value;
                // Clearing displayPlane makes ComputeShapes rebuild the plane for the new axis.
                displayPlane = null;
                InvalidateClip();
                Owner.RefreshClips();
            }
        }

        /// <summary>
        /// Gets or sets the selected method for this constraint.
        /// </summary>
        public EnumValue SelectedMethod
        {
            get
            {
                return Methods.SelectedItem;
            }
            set
            {
                if (ReferenceEquals(Methods.SelectedItem, value))
                {
                    return;
                }
                Methods.SelectedItem = value;
                // IsTwoPoint and IsThreePoint are not notified here; PickNextPoint calls Refresh,
                // which raises all properties.
                NotifyOfPropertyChange(() => SelectedMethod);
                NotifyOfPropertyChange(() => IsSinglePoint);
                this.ClipPlaneManager.ActivePreviewPlanes = null;
                displayPlane = null;
                // Resetting every point to NaN restarts picking from the first point, and
                // IsCreated is cleared so PickNextPoint and PreviewNextPoint accept input again.
                FirstPoint.Update(Vector3D.NaN);
                SecondPoint.Update(Vector3D.NaN);
                ThirdPoint.Update(Vector3D.NaN);
                IsCreated = false;
                InvalidateClip();
                Owner.RefreshClips();
            }
        }

        /// <summary>
        /// Gets the third <see cref="PointViewModel"/> instance 
        /// belonging to the constraint which will be
        /// part of three points (<see cref="ClipPlaneMethod.ThreePoints"/>).
        /// </summary>
        public PointViewModel ThirdPoint
        {
            get
            {
                return thirdPoint;
            }
        }

        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Gets the selected axis for this constraint.
        /// </summary>
        private ClipPlaneAxis Axis
        {
            get
            {
                return (ClipPlaneAxis)SelectedAxis.Value;
            }
        }

        /// <summary>
        /// Gets the selected method for this constraint.
        /// </summary>
        private ClipPlaneMethod Method
        {
            get
            {
                return (ClipPlaneMethod)SelectedMethod.Value;
            }
        }

        #endregion Private Properties

        /// <summary>
        /// Initiates the update of the position of the constraint. 
        /// Used internally in the gizmo update.
        /// </summary>
        /// <param name="pickedAnchor">The anchor that was picked.</param>
        public override void BeginUpdate(Anchor pickedAnchor)
        {
            // The start position is captured so EndUpdate can measure the net drag along the
            // anchor normal.
            lastDragPosition = pickedAnchor.Position;
            anchor = pickedAnchor;
        }

        /// <summary>
        /// Computes the shapes algorithmically to display this plane.
        /// </summary>
        /// <param name="camera">The camera being used for determining
        /// the rotation of the shapes.</param>
        /// <param name="shapeManager">The <see cref="ShapeManager"/>
        /// that creates shapes.</param>
        public override void ComputeShapes(
            ICamera camera,
            ShapeManager shapeManager)
        {
            // Shapes are cached; setting DisplayShapes to null forces a rebuild. displayPlane is
            // kept separately and reset to null whenever the axis or method changes so the new
            // geometry is built.
            if (DisplayShapes == null)
            {//Only compute this one time unless something connected to this constraint changes, then call the method outside with null on the shapes.
                // Single throws unless the adapter yields exactly one plane.
                var plane = this.ClipConstraintAdapter.GetPlanes().Single();

                if (IsTwoPoint && displayPlane == null)
                {
                    displayPlane = DisplayPlane.CreateTwoPoint(plane.Normal, FirstPoint.AsVector3D(), SecondPoint.AsVector3D());
                }
                else if (IsThreePoint && displayPlane == null)
                {
                    displayPlane = DisplayPlane.CreateThreePoint(plane.Normal, FirstPoint.AsVector3D(), SecondPoint.AsVector3D(), ThirdPoint.AsVector3D());
                }
                else if (displayPlane == null)
                {
                    displayPlane = DisplayPlane.CreateOnePoint(plane.Normal, FirstPoint.AsVector3D(), camera, shapeManager);
                }
                if (displayPlane != null)
                {
                    var showAnchors = true;
                    var displayShapeAndAnchor =
                        GetPlaneDisplayShapesAndAnchors(
                            camera,
                            shapeManager,
                            showAnchors,
                            displayPlane);

                    DisplayShapes = displayShapeAndAnchor.Item1;
                    Anchors = displayShapeAndAnchor.Item2;
                }
            }
          }

        /// <summary>
        /// Finalizes the update. Used internally for gizmo update.
        /// </summary>
        public override void EndUpdate()
        {
            ClipPlaneManager.ClearPreviewShapes();
            // The drag offset is the distance moved along the anchor normal only, projected from
            // the start position captured in BeginUpdate. Update advances lastDragPosition as the
            // drag proceeds, so subtracting the offset shifts the stored points by the net drag,
            // e.g. anchor at (0,0,5) and lastDragPosition at (0,0,2) with normal (0,0,1) gives
            // offset (0,0,3).
            var offset = Vector3D.Dot(anchor.Position - lastDragPosition, anchor.Normal) * anchor.Normal;
            FirstPoint.Update(FirstPoint.AsVector3D() - offset);
            // Second and third points move with the first so the plane through them keeps its
            // orientation and only translates along the normal.
            if (IsTwoPoint || IsThreePoint)
            {
                SecondPoint.Update(SecondPoint.AsVector3D() - offset);
                ThirdPoint.Update(ThirdPoint.AsVector3D() - offset);
            }
            // Resetting to NaN and null ends the drag; Update dereferences anchor and must not run
            // again until the next BeginUpdate.
            lastDragPosition = Vector3D.NaN;
            anchor = null;
            InvalidateClip();
            Owner.RefreshClips();
        }

        /// <summary>
        /// Picks the next point in clip constraint creation.
        /// </summary>
        /// <param name="intersectedPoint">The point on intersection.</param>
        /// <param name="worldPos">The position in the world.</param>
        /// <param name="worldRay">The <see cref="Ray3"/> being cast in the world.</param>
        public override void PickNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay)
        {
            // After creation, picks are ignored until the method changes and resets IsCreated.
            if (this.IsCreated) return;
            if (IsThreePoint || IsTwoPoint)
            {
                // Points are filled in order; a point counts as unset while any coordinate is NaN,
                // which is why SelectedMethod resets all three to NaN.
                if (FirstPoint.IsPartiallyNaN)
                {
                    FirstPoint.Update(PickPosition);
                }
                else if (SecondPoint.IsPartiallyNaN)
                {
                    SecondPoint.Update(PickPosition);
                    if (IsTwoPoint)
                    {
                        var center = FirstPoint.AsVector3D();

                        var firstPoint = SecondPoint.AsVector3D();
                        // Two points define only a line, so a third point is placed straight up
                        // along UnitZ at the same distance as the first two are apart. For
                        // example, first (0,0,0) and second (3,4,0) give third (3,4,5), which
                        // makes a vertical plane through both points.
                        var thirdPoint = firstPoint + ((firstPoint - center).Length() * Vector3D.UnitZ);
                        ThirdPoint.Update(thirdPoint);
                        IsCreated = true;
                        ClearPickPosition();
                        this.ClipPlaneManager.ActivePreviewPlanes = null;
                        this.ClipPlaneManager.ClearPreviewShapes();
                    }
                }
                else
                {
                    ThirdPoint.Update(PickPosition);
                    IsCreated = true;
                    ClearPickPosition();
                    this.ClipPlaneManager.ActivePreviewPlanes = null;
                    this.ClipPlaneManager.ClearPreviewShapes();
                }
            }
            else
            {
                FirstPoint.Update(PickPosition);
                IsCreated = true;
                ClearPickPosition();
                this.ClipPlaneManager.ActivePreviewPlanes = null;
                this.ClipPlaneManager.ClearPreviewShapes();
            }
            this.Refresh();
            Owner.RefreshClips();

        }

        /// <summary>
        /// Previews the next point in clip constraint creation.
        /// </summary>
        /// <param name="intersectedPoint">The point on intersection.</param>
        /// <param name="worldPos">The position in the world.</param>
        /// <param name="worldRay">The <see cref="Ray3"/> being cast in the world.</param>
        public override void PreviewNextPoint(Vector3D? intersectedPoint, Vector3D worldPos, Ray3 worldRay)
        {
            if (this.IsCreated) return;
            UpdatePickPosition(intersectedPoint, worldPos, worldRay);
            var shapes = new List<LayeredStyledShape>();
            this.ClipPlaneManager.ClearPreviewShapes();
            if (IsSinglePoint)
            {
                // In single point mode the second point stays NaN unless something else sets it,
                // so a set second point suppresses the preview.
                if (!SecondPoint.IsPartiallyNaN) return;
                var cameraF = this.ClipPlaneManager.Camera.LookDirection;
                var camera = new Vector3D(cameraF.X, cameraF.Y, cameraF.Z);
                var plane = Axis == ClipPlaneAxis.Northing ? Vector3D.UnitY :
                        Axis == ClipPlaneAxis.Height ? Vector3D.UnitZ : Vector3D.UnitX;

                // The plane flips when the camera looks along the positive axis, so the kept side
                // depends on the view direction. CreateClip uses the value stored here, so the
                // last preview before picking decides the final side.
                invertedFromCamera = Vector3D.Dot(camera, plane) > 0;
                // Invert is combined with the camera flip by XOR, so Invert always reverses
                // whatever side the camera would choose.
                var clipPlaneManager = new ClipPlaneConstraintAdapter(new Point3(PickPosition, DimensionKind.XYZ), Axis, Invert ^ invertedFromCamera);
                var displayPlane = DisplayPlane.CreateOnePoint(clipPlaneManager.GetPlanes().First().Normal, PickPosition, this.ClipPlaneManager.Camera, this.ClipPlaneManager.ShapeManager);
                shapes.AddRange(GetPlaneDisplayShapes(this.ClipPlaneManager.Camera, this.ClipPlaneManager.ShapeManager, displayPlane));
                this.ClipPlaneManager.ActivePreviewPlanes = clipPlaneManager.GetPlanes().ToList();
                this.ClipPlaneManager.SetPreviewShapes(shapes);
                return;
            }
            // Two and three point previews need the first point; before it is picked nothing is
            // drawn beyond the cleared shapes.
            if (FirstPoint.IsPartiallyNaN) return;
            if (SecondPoint.IsPartiallyNaN)
            {
                // With only the first point set, the preview is a line from it to the cursor.
                shapes.AddRange(GetLineDisplayShapes(new LineSegment(FirstPoint.AsPoint3(), new Point3(PickPosition, DimensionKind.XYZ), DimensionKind.XYZ),
                    this.ClipPlaneManager.Camera, this.ClipPlaneManager.ShapeManager));
            }
            else if (IsThreePoint)
            {
                // Once all three points are set the constraint is created, so this return is only
                // reached in an inconsistent state.
                if (!ThirdPoint.IsPartiallyNaN) return;
                var normalToPlane = new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), SecondPoint.AsPoint3(), new Point3(PickPosition, DimensionKind.XYZ),
                    this.Invert).GetPlanes().First();
                var displayPlane = DisplayPlane.CreateThreePoint(normalToPlane.Normal, FirstPoint.AsVector3D(), SecondPoint.AsVector3D(), PickPosition);

                shapes.AddRange(GetPlaneDisplayShapes(this.ClipPlaneManager.Camera, this.ClipPlaneManager.ShapeManager, displayPlane));
            }
            this.ClipPlaneManager.SetPreviewShapes(shapes);
        }

        /// <summary>
        /// Updates the constraint when moved passing the old and new camera ray.
        /// </summary>
        /// <param name="oldRay">The old ray to determine the current position of the point.</param>
        /// <param name="newRay">The new ray to determine the new position of the point.</param>
        public override void Update(Ray3 oldRay, Ray3 newRay)
        {
            var shapes = new List<LayeredStyledShape>();
            var lookPlane = Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter.GetAnchorLookPlane(this.ClipPlaneManager.Camera, this.ClipPlaneManager.ShapeManager, anchor.Position);
            Vector3D lastPositionOnPlane, newPositionOnPlane;
            Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter.
                GetPositionOnPlane(lookPlane, oldRay, out lastPositionOnPlane);
            Alrinor.Sprout.Windows.Components.Scanning.Clipping.ClipConstraintAdapter.
                GetPositionOnPlane(lookPlane, newRay, out newPositionOnPlane);
            // Only the component of the pointer movement along the anchor normal counts, so
            // dragging sideways on the look plane does not move the plane.
            var delta = Vector3D.Dot(newPositionOnPlane - lastPositionOnPlane, anchor.Normal);
            // lastDragPosition accumulates each step's movement so EndUpdate can apply the whole
            // drag to the stored points at once.
            this.lastDragPosition = this.lastDragPosition + (delta * anchor.Normal);
            var translationMatrix = Matrix4D.CreateTranslation(delta * anchor.Normal);
            if (displayPlane != null)
            {
                // The cached display plane is moved in place for the preview; the stored points
                // stay unchanged until EndUpdate.
                displayPlane.Transform(ref translationMatrix);
                var plane = this.ClipConstraintAdapter.GetPlanes().First();

                shapes.AddRange(GetPlaneDisplayShapes(this.ClipPlaneManager.Camera, this.ClipPlaneManager.ShapeManager, displayPlane));
            }
            this.ClipPlaneManager.SetPreviewShapes(shapes);
        }

        #region Private Methods

        /// <summary>
        /// Creates a <see cref="ClipPlaneConstraintAdapter"/>.
        /// </summary>
        /// <returns>A <see cref="ClipPlaneConstraintAdapter"/>.</returns>
        protected override ClipConstraintAdapter CreateClip()
        {
            if (IsSinglePoint)
            {
                // The single point clip reuses invertedFromCamera from the last preview so the
                // created clip matches what was shown.
                return new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), Axis, invertedFromCamera ^ invert);
            }
            else
            {
                // Preview planes are cleared here because the real clip replaces them once
                // created.
                this.ClipPlaneManager.ActivePreviewPlanes = null;
                return new ClipPlaneConstraintAdapter(FirstPoint.AsPoint3(), SecondPoint.AsPoint3(), ThirdPoint.AsPoint3(), Invert);
            }
        }

        #region Event Handlers

        private void OnPointCoordinatesChanged(object sender, EventArgs e)
        {
            displayPlane = null;
            InvalidateClip();
            Owner.RefreshClips();
        }

        private static string ClipPlaneMethodToolTipSelector(object arg)
        {
            // Any value that is not a ClipPlaneMethod, including null, gets no tooltip.
            if (!(arg is ClipPlaneMethod)) return null;
            var planeMethod = (ClipPlaneMethod)arg;
            switch (planeMethod)
            {
                case ClipPlaneMethod.SinglePoint:
                    return Properties.Resources.Plane_ClipPlaneMethod_SinglePoint;

                case ClipPlaneMethod.TwoPoints:
                    return Properties.Resources.Plane_ClipPlaneMethod_TwoPoints;

                case ClipPlaneMethod.ThreePoints:
                    return Properties.Resources.Plane_ClipPlaneMethod_ThreePoints;
            }
            return null;
        }

        #endregion

        #endregion Private Methods
    }
}
