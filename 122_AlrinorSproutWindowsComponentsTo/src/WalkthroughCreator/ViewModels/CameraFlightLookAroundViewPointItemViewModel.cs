using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.GraphicalView;
using System;
using System.ComponentModel;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    /// <summary>
    /// The camera flight look around view point item view model.
    /// </summary>
    public sealed class CameraFlightLookAroundViewPointItemViewModel : CameraFlightOrbitItemViewModel
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraFlightLookAroundViewPointItemViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context
        /// </param>
        /// <param name="shapeManager">
        /// The shape Manager.
        /// </param>
        /// <param name="camera">
        /// The camera
        /// </param>
        public CameraFlightLookAroundViewPointItemViewModel(
            IDocumentContext documentContext, IShapeManager shapeManager, ICamera camera)
            : base(documentContext, shapeManager, camera)
        {
            DisplayName = Resources.WalkthroughCreator_LookAroundViewPoint_DisplayName;
        }

        #endregion

        #region Properties

        public override CameraFlightMethod CameraFlightMethod
        {
            get
            {
                return CameraFlightMethod.LookAround;
            }
        }

        public override string ToolTip => Resources.WalkthroughCreator_LookAroundViewPoint_ToolTip;

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a view point from the actual position of the camera.
        /// </summary>
        public void CreateViewPointFromCamera()
        {
            var cameraPosition = CameraPosition;

            // The target sits straight above or below the camera position by the offset, keeping X
            // and Y unchanged.
            SelectedViewPoint = new ViewPoint(
                Resources.WalkthroughCreator_DefaultViewPointName,
                new Point3(cameraPosition, DimensionKind.D3),
                new Point3(cameraPosition.X, cameraPosition.Y, cameraPosition.Z + GetOffset(), DimensionKind.D3));

            this.CreateCameraFlight(SelectedViewPoint);
        }

        /// <summary>
        /// Creates a view point from the selection.
        /// </summary>
        public void CreateViewPointFromSelection()
        {            
            // Only the first selected item is used when several are selected.
            var selectedItem = DocumentContext?.SelectionManager?.SelectedItems?.FirstOrDefault();

            var objectProvider = selectedItem?.ObjectProvider;

            // Ensure we have something selected...
            if (objectProvider == null)
            {
                // With nothing selected, an unnamed default view point replaces the old one and
                // the flight is cleared, so no stale flight remains.
                SelectedViewPoint = new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName);
                CameraFlight = null;
                this.Refresh();
                return;
            }

            var objectReference = objectProvider.GetObjectReference();

            AxisAlignedBox? extent = null;

            if (objectReference != null)
            {
                extent = Trackball.GetAxisAlignedBox(objectReference);
            }
            else
            {
                // The cast throws if Root is not an Identifyable; a null Root passes through and
                // is handled below.
                var identifyable = (Identifyable)objectProvider.Root;

                if (identifyable != null)
                {
                    extent = Trackball.GetAxisAlignedBox(identifyable);
                }
            }

            // Neither the reference nor the root yielded a bounding box, so the state is reset as
            // if nothing were selected.
            if (!extent.HasValue)
            {
                SelectedViewPoint = new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName);
                CameraFlight = null;
                this.Refresh();
                return;
            }

            // The box centre serves as the camera point, so the flight looks around the middle of
            // the selected object.
            var point3 = extent.Value.Center;

            SelectedViewPoint = new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName,
                new Point3(point3, DimensionKind.D3),
                new Point3(point3.X, point3.Y, point3.Z + GetOffset(), DimensionKind.D3));

            this.CreateCameraFlight(SelectedViewPoint);
        }

        /// <summary>
        /// Reloads the view model.
        /// </summary>
        public override void Reload()
        {
            if (SelectedViewPoint != null)
            {
                // Unsubscribing before clearing stops the discarded view point from still raising
                // changes into this view model.
                SelectedViewPoint.PropertyChanged -= this.OnSelectedViewPointPropertyChanged;
                SelectedViewPoint = null;
            }

            base.Reload();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the camera flight.
        /// </summary>
        protected override void CreateCameraFlight()
        {
            // The base work runs first; the branches below then replace CameraFlight and
            // SelectedViewPoint.
            base.CreateCameraFlight();

            if (Camera == null)
            {
                CameraFlight = null;
            }
            else if (SelectedViewPoint == null)
            {
                // This path reaches the overload taking a view point, not this method, so it does
                // not recurse.
                this.CreateViewPointFromCamera();
            }
            else
            {
                // The target is rebuilt from the camera point on every call so that changes to
                // Distance or Angle reach the flight. Any target stored earlier is overwritten.
                SelectedViewPoint.TargetPoint = new Point3(
                    SelectedViewPoint.CameraPointX,
                    SelectedViewPoint.CameraPointY,
                    SelectedViewPoint.CameraPointZ + this.GetOffset(),
                    DimensionKind.D3);

                this.CreateCameraFlight(SelectedViewPoint);
            }

            this.Refresh();
        }

        /// <summary>
        /// Creates the camera flight.
        /// </summary>
        /// <param name="viewPoint">
        /// The view point.
        /// </param>
        protected override void CreateCameraFlight(ViewPoint viewPoint)
        {
            // A NaN distance cannot form a circle, so the flight is cleared instead.
            if (double.IsNaN(this.Distance) || viewPoint == null)
            {
                CameraFlight = default(CameraFlight);
                this.Refresh();
                return;
            }
            
            Vector3D direction = ToVector3D(Direction);

            var cameraFlight = Alrinor.Sprout.Graphics.Xna.CameraFlight.CreateFlightLookingAround(
                    Camera,
                    viewPoint.CameraPoint,
                    new Circle(direction, viewPoint.TargetPoint, Distance, DimensionKind.D3));
            
            // Duration is read as seconds.
            cameraFlight.Duration = TimeSpan.FromSeconds(this.Duration);
            cameraFlight.FramesPerSecond = this.FramesPerSecond;
            // Each vertex of the flight passes through the shape manager's draw transformation.
            // The cast in TransformVertex throws if that transformation is not an
            // XnaDrawTransformation.
            cameraFlight.Transformation = this.TransformVertex;
            CameraFlight = cameraFlight;
            this.Refresh();
        }

        /// <summary>
        /// Gets the height adjustment for the camera flight.
        /// </summary>
        /// <returns>
        /// A value specifying the height adjustment.
        /// </returns>
        protected override double GetOffset()
        {
            // If either value is NaN the offset is 0, so the target point coincides with the
            // camera point.
            if (double.IsNaN(this.Angle) || double.IsNaN(this.Distance))
            {
                return 0;
            }

            // The height offset is Distance times the cosine of Angle, with Angle in radians. For
            // example, Distance 10 and Angle 0 give 10, and Angle π/3 gives about 5. Angle π/2
            // gives about 0, which puts the target level with the camera point.
            return this.Distance * System.Math.Cos(this.Angle);
        }

        /// <summary>
        /// Gets a view point created from a selected camera flight type.
        /// </summary>
        /// <param name="cameraFlightTemplate">
        /// The selected camera flight template.
        /// </param>
        /// <returns>
        /// A value specifying the selected camera flight.
        /// </returns>
        protected override ViewPoint GetSelectedViewModel(CameraFlightTemplate cameraFlightTemplate)
        {
            var cameraTrajectory = cameraFlightTemplate?.CameraTrajectory;

            if (cameraTrajectory == null)
            {
                return null;
            }

            // Only the first trajectory position becomes the camera point; the rest of the
            // template's trajectory is ignored.
            Vector3D cameraPosition = cameraTrajectory.FirstOrDefault();

            // A NaN position yields no view point rather than one with an unusable location.
            if (cameraPosition.IsNaN)
            {
                return null;
            }

            return new ViewPoint(
                Resources.WalkthroughCreator_DefaultViewPointName,
                new Point3(cameraPosition, DimensionKind.D3),
                new Point3(cameraPosition.X, cameraPosition.Y, cameraPosition.Z + this.GetOffset(), DimensionKind.D3));
        }

        /// <summary>
        /// Applies the draw transformation of the shape manager to a vertex of the camera flight.
        /// </summary>
        /// <param name="curve">
        /// The curve.
        /// </param>
        /// <param name="vertex">
        /// The vertex.
        /// </param>
        /// <returns>
        /// The transformed vertex.
        /// </returns>
        private Vector3D TransformVertex(ICurve curve, Vector3D vertex)
        {
            ((XnaDrawTransformation)this.ShapeManager.DrawTransformation).Apply(ref vertex);

            return vertex;
        }
        #endregion
    }
}
