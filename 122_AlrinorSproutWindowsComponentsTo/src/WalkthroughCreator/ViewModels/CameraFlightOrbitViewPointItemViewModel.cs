using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Controls.GraphicalView;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    /// <summary>
    /// Represents a viewpoint item view-model for defining a camera flight orbiting a view point.
    /// </summary>
    public sealed class CameraFlightOrbitViewPointItemViewModel : CameraFlightOrbitItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraFlightOrbitViewPointItemViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// A reference to <see cref="IDocumentContext"/>.
        /// </param>
        /// <param name="shapeManager">
        /// A reference to <see cref="IShapeManager"/>.
        /// </param>
        /// <param name="camera">
        /// A reference to <see cref="ICamera"/>.
        /// </param>
        public CameraFlightOrbitViewPointItemViewModel(IDocumentContext documentContext, IShapeManager shapeManager, ICamera camera) : base(documentContext, shapeManager, camera)
        {
            this.DisplayName = Resources.WalkthroughCreator_OrbitViewPoint_DisplayName;
        }

        /// <summary>
        /// Gets the associated camera flight method.
        /// </summary>
        /// <value>
        /// The associated camera flight method.
        /// </value>
        public override CameraFlightMethod CameraFlightMethod
        {
            get { return CameraFlightMethod.ViewPoints; }
        }

        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        /// <value>
        /// The tool tip.
        /// </value>
        public override string ToolTip
        {
            get { return Resources.WalkthroughCreator_OrbitViewPoint_ToolTip; }
        }

        /// <summary>
        /// Creates a view point from the current camera status.
        /// </summary>
        public void CreateViewPointFromCamera()
        {
            var currentCameraPosition = this.CameraPosition;
            var currentCameraLookAt = this.CameraLookAt;
            var dx = currentCameraPosition.X - currentCameraLookAt.X;
            var dy = currentCameraPosition.Y - currentCameraLookAt.Y;
            var horizontalDistance = System.Math.Sqrt((dx * dx) + (dy * dy));

            if (!double.IsNaN(horizontalDistance))
            {
                // With the camera straight above or below the look-at point the horizontal radius
                // is near zero, so Distance and Angle are left unchanged rather than collapsing
                // the orbit to a point.
                if (!Alrinor.Sprout.Math.MathPrecision.AlmostZero(horizontalDistance))
                {
                    var azimuth = 0.0;
                    var slopeDistance = 0.0;
                    var zenith = 0.0;

                    // The orbit takes its height from the zenith angle seen from the camera to the
                    // look-at point, so Distance and Angle are only replaced when that computation
                    // succeeds. Otherwise the earlier values are kept.
                    if (Numerics.ComputeAzimuthDistanceZenith(new Position(CoordinateReferenceSystem.LocalGrid, currentCameraPosition.X, currentCameraPosition.Y, currentCameraPosition.Z), new Position(CoordinateReferenceSystem.LocalGrid, currentCameraLookAt.X, currentCameraLookAt.Y, currentCameraLookAt.Z), azimuth: out azimuth, distance: out slopeDistance, zenith: out zenith))
                    {
                        // Distance holds the slope distance, not the horizontal radius. Together
                        // with the zenith in GetOffset it rebuilds the vertical offset.
                        this.Distance = slopeDistance;
                        this.Angle = zenith;
                    }
                }
            }

            // The camera point is set after Distance and Angle are updated, so GetOffset already
            // uses the new values.
            this.SelectedViewPoint = new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName, new Point3(currentCameraLookAt.X, currentCameraLookAt.Y, currentCameraLookAt.Z + this.GetOffset()), new Point3(currentCameraLookAt));
            this.CreateCameraFlight(this.SelectedViewPoint);
        }

        /// <summary>
        /// Creates a view point from the current selection.
        /// </summary>
        public void CreateViewPointFromSelection()
        {
            var documentContext = this.DocumentContext;
            var objectProvider = documentContext?.SelectionManager?.SelectedItems?.FirstOrDefault()?.ObjectProvider;

            // With no selection the view point falls back to a default with no coordinates and the
            // flight is cleared, so stale geometry is never shown.
            if (objectProvider == null)
            {
                this.SelectedViewPoint = new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName);
                this.CameraFlight = null;
                this.Refresh();
                return;
            }

            AxisAlignedBox? axisAlignedBox;
            var objectReference = objectProvider.GetObjectReference();

            // An object reference gives the box directly. Otherwise the provider's root must be
            // Identifyable; a root of another type throws on the cast.
            if (objectReference != null)
            {
                axisAlignedBox = Trackball.GetAxisAlignedBox(objectReference);
            }
            else
            {
                var identifyable = (Identifyable)objectProvider.Root;

                axisAlignedBox = (identifyable != null) ? Trackball.GetAxisAlignedBox(identifyable) : null;
            }

            // An object without a bounding box cannot give a center to orbit, so the same fallback
            // as for an empty selection applies.
            if (!axisAlignedBox.HasValue)
            {
                this.SelectedViewPoint = new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName);
                this.CameraFlight = null;
                this.Refresh();
                return;
            }

            var boundingBox = axisAlignedBox.Value;
            var center = boundingBox.Center;

            this.SelectedViewPoint = new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName, new Point3(center.X, center.Y, center.Z + this.GetOffset()), new Point3(center));
            this.CreateCameraFlight(this.SelectedViewPoint);
        }

        /// <summary>
        /// Reloads the view-model according model.
        /// </summary>
        public override void Reload()
        {
            if (this.SelectedViewPoint != null)
            {
                // The handler is detached before the reference is dropped, so the old view point
                // no longer raises changes into this view-model after the reload.
                this.SelectedViewPoint.PropertyChanged -= this.OnSelectedViewPointPropertyChanged;
                this.SelectedViewPoint = null;
            }

            base.Reload();
        }

        /// <summary>
        /// Creates the camera flight.
        /// </summary>
        protected override void CreateCameraFlight()
        {
            base.CreateCameraFlight();

            // Without a camera no flight can be built. Creating a view point from the camera would
            // also read CameraPosition, so this case is checked first.
            if (this.Camera == null)
            {
                this.CameraFlight = null;
            }
            else if (this.SelectedViewPoint == null)
            {
                // With no view point yet, one is taken from the current camera, which also builds
                // the flight.
                this.CreateViewPointFromCamera();
            }
            else
            {
                // The stored camera point is rebuilt from the target point, so changes to Distance
                // or Angle always shift the orbit height. Any camera point edited by hand is
                // overwritten here.
                this.SelectedViewPoint.CameraPoint = new Point3(this.SelectedViewPoint.TargetPointX, this.SelectedViewPoint.TargetPointY, this.SelectedViewPoint.TargetPointZ + this.GetOffset());
                this.CreateCameraFlight(this.SelectedViewPoint);
            }

            this.Refresh();
        }

        /// <summary>
        /// Creates the camera flight specified for the <paramref name="viewPoint"/>.
        /// </summary>
        /// <param name="viewPoint">The view point.</param>
        protected override void CreateCameraFlight(ViewPoint viewPoint)
        {
            // A NaN radius cannot form the orbit circle, so the flight is cleared and the view is
            // refreshed instead.
            if (double.IsNaN(this.Distance) || (viewPoint == null))
            {
                this.CameraFlight = null;
                this.Refresh();
                return;
            }

            // The camera moves on a circle around viewPoint.CameraPoint with radius Distance, in
            // the plane given by Direction, while looking at the target point.
            var cameraFlight = global::Alrinor.Sprout.Graphics.Xna.CameraFlight.CreateFlightAroundLookAt(this.Camera, viewPoint.TargetPoint, new Circle(CameraFlightItemViewModel.ToVector3D(this.Direction), viewPoint.CameraPoint, this.Distance));

            cameraFlight.FramesPerSecond = this.FramesPerSecond;
            cameraFlight.Duration = TimeSpan.FromSeconds(this.Duration);
            // Each vertex of the flight curve passes through the shape manager's draw
            // transformation before drawing. This requires the shape manager to be a ShapeManager
            // with an XnaDrawTransformation, or the casts in TransformVertex throw.
            cameraFlight.Transformation = this.TransformVertex;

            this.CameraFlight = cameraFlight;

            this.Refresh();
        }

        /// <summary>
        /// Applies the draw transformation of the shape manager to a vertex of the flight curve.
        /// </summary>
        /// <param name="curve">The flight curve.</param>
        /// <param name="vertex">The vertex to transform.</param>
        /// <returns>
        /// The transformed vertex.
        /// </returns>
        private Math.Vector3D TransformVertex(ICurve curve, Math.Vector3D vertex)
        {
            ((XnaDrawTransformation)((global::Alrinor.Sprout.Interactivity.ShapeManager)this.ShapeManager).DrawTransformation).Apply(ref vertex);
            return vertex;
        }

        /// <summary>
        /// Gets the offset in height.
        /// </summary>
        /// <returns>
        /// The offset in height.
        /// </returns>
        protected override double GetOffset()
        {
            // Height of the orbit circle above the target, from the slope distance and the
            // zenith angle: Distance * cos(PI - Angle). For Distance 10 and Angle 2.0944 rad (120
            // degrees) the offset is 10 * cos(60 degrees) = 5. If either value is NaN the circle
            // stays at target height (offset 0).
            return (double.IsNaN(this.Distance) || double.IsNaN(this.Angle)) ? 0.0 : this.Distance * System.Math.Cos(System.Math.PI - this.Angle);
        }

        /// <summary>
        /// Gets a model for selection compatibility.
        /// </summary>
        /// <param name="cameraFlightTemplate">
        /// A reference to <see cref="CameraFlightTemplate"/>.
        /// </param>
        /// <returns>
        /// The compatible model.
        /// </returns>
        protected override ViewPoint GetSelectedViewModel(CameraFlightTemplate cameraFlightTemplate)
        {
            if (cameraFlightTemplate == null)
            {
                return null;
            }

            if (cameraFlightTemplate.LookAtTrajectory == null)
            {
                return null;
            }

            // Only the first look-at point of the template is used as the orbit target. An empty
            // trajectory gives the default value; this relies on that value being NaN, so that no
            // view point is created.
            var lookAt = cameraFlightTemplate.LookAtTrajectory.FirstOrDefault();

            if (lookAt.IsNaN)
            {
                return null;
            }

            return new ViewPoint(Resources.WalkthroughCreator_DefaultViewPointName, new Point3(lookAt.X, lookAt.Y, lookAt.Z + this.GetOffset()), new Point3(lookAt));
        }
    }
}
