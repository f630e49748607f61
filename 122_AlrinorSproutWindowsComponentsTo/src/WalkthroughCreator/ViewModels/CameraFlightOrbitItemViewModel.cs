/*
 * Holds the angle and distance of an orbiting camera flight, saves them into a camera flight
 * template and loads them back from one. Setting Angle or Distance to a new value rebuilds the
 * flight and refreshes bindings before the change notification is raised. Update copies a stored
 * template's values in through the property setters, chooses a view point, and then rebuilds the
 * flight again. The view point hooks are virtual, and their defaults here do nothing or return
 * null or zero.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    public class CameraFlightOrbitItemViewModel : CameraFlightItemViewModel
    {
        private double angle;
        private double distance;

        public CameraFlightOrbitItemViewModel(IDocumentContext documentContext, IShapeManager shapeManager, ICamera camera)
            : base(documentContext, shapeManager, camera)
        {
            // The default angle is PI/2, a quarter of a full 2*PI turn, and holds until a template
            // or the user sets another value.
            angle = System.Math.PI / 2.0;
            distance = 10.0;
        }

        /// <summary>
        /// Gets or sets the angle.
        /// </summary>
        /// <value>The angle.</value>
        public double Angle
        {
            get { return angle; }
            set
            {
                // Near-equal values are ignored, so writing back an unchanged value causes no
                // rebuild and no notification.
                if (MathPrecision.AlmostEqual(angle, value))
                    return;

                // The field is assigned before OnAngleChanged runs, so the rebuilt flight uses the
                // new angle.
                angle = value;
                OnAngleChanged();
                NotifyOfPropertyChange("Angle");
            }
        }

        public virtual CameraFlightMethod CameraFlightMethod
        {
            get { return CameraFlightMethod.OrbitView; }
        }

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        /// <value>The distance.</value>
        public double Distance
        {
            get { return distance; }
            set
            {
                if (MathPrecision.AlmostEqual(distance, value))
                    return;

                distance = value;
                OnDistanceChanged();
                NotifyOfPropertyChange("Distance");
            }
        }

        public override CameraFlightTemplate CreateCameraFlightTemplate(CameraFlightTemplate selectedCameraFlightTemplate)
        {
            // The selected template is cloned rather than edited, and settings such as duration
            // carry over from the clone.
            var template = (CameraFlightTemplate)selectedCameraFlightTemplate.CreateWritableClone();

            template.Method = CameraFlightMethod;
            // The current flight's path vertices are stored as plain vector lists.
            template.CameraTrajectory = CameraFlight.CameraTrajectory.GetVertices().Select(Point3.ToVector3).ToList();
            template.LookAtTrajectory = CameraFlight.LookAtTrajectory.GetVertices().Select(Point3.ToVector3).ToList();
            // Features and offsets are cleared, so the trajectories, distance and angle alone
            // describe the orbit.
            template.CameraFeature = null;
            template.LookAtFeature = null;

            template.CameraOffset = null;
            template.LookAtOffset = null;
            template.Distance = distance;
            template.Angle = angle;

            return template;
        }

        public override void Update(CameraFlightTemplate cameraFlightTemplate)
        {
            // A null or transient template holds no stored settings, so the flight is built from
            // the current values.
            if (cameraFlightTemplate == null || cameraFlightTemplate.IsTransientNoThrow())
                CreateCameraFlight();
            else
            {
                Duration = cameraFlightTemplate.Duration.TotalSeconds;
                FramesPerSecond = cameraFlightTemplate.FramesPerSeconds;

                // Each setter that changes its value rebuilds the flight, and a further rebuild
                // follows once the view point is known.
                Distance = cameraFlightTemplate.Distance;
                Angle = cameraFlightTemplate.Angle;

                SelectedViewPoint = GetSelectedViewModel(cameraFlightTemplate);

                // The default GetSelectedViewModel returns null, so this class always takes the
                // parameterless path.
                if (SelectedViewPoint == null)
                    CreateCameraFlight();
                else
                    CreateCameraFlight(SelectedViewPoint);
            }
        }

        protected virtual void CreateCameraFlight(ViewPoint viewPoint)
        {
        }

        protected virtual double GetOffset()
        {
            return 0;
        }

        protected virtual ViewPoint GetSelectedViewModel(CameraFlightTemplate cameraFlightTemplate)
        {
            return null;
        }

        protected override void OnSelectedViewPointChanged(ViewPoint oldValue, ViewPoint newValue)
        {
            base.OnSelectedViewPointChanged(oldValue, newValue);

            // The old view point is detached so that its later property changes no longer reach
            // this item.
            if (oldValue != null)
                oldValue.PropertyChanged -= OnViewPointPropertyChanged;

            if (newValue != null)
                newValue.PropertyChanged += OnViewPointPropertyChanged;
        }

        protected virtual void OnSelectedViewPointPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            CreateCameraFlight(SelectedViewPoint);
        }

        private void OnAngleChanged()
        {
            CreateCameraFlight();
            // Refresh re-raises notifications for the bound properties after the rebuild.
            Refresh();
        }

        private void OnDistanceChanged()
        {
            CreateCameraFlight();
            Refresh();
        }
    }
}
