using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator
{
    /// <summary>
    /// Represents a camera and target point combination to create walkthrough animation.
    /// </summary>
    public sealed class ViewPoint : PropertyChangedBase, Identifyable
    {
        #region Members

        private IPoint3 cameraPoint;

        private string name;

        private IPoint3 targetPoint;

        private readonly string cameraPointId;

        private readonly string id;

        private readonly string targetPointId;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewPoint" /> class.
        /// </summary>
        public ViewPoint(string name, IPoint3 cameraPoint, IPoint3 targetPoint)
        {
            // Each point gets its own identifier, separate from the ViewPoint's Id. All three are
            // new GUIDs per instance, so two ViewPoints built from the same data still differ by
            // Id.
            cameraPointId = FastConvert.ToString(Guid.NewGuid());
            id = FastConvert.ToString(Guid.NewGuid());
            targetPointId = FastConvert.ToString(Guid.NewGuid());

            this.cameraPoint = cameraPoint;
            this.name = name;
            this.targetPoint = targetPoint;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewPoint" /> class.
        /// </summary>
        public ViewPoint(string name)
        {
            cameraPointId = FastConvert.ToString(Guid.NewGuid());
            id = FastConvert.ToString(Guid.NewGuid());
            targetPointId = FastConvert.ToString(Guid.NewGuid());

            this.name = name;

            // Both points start with NaN coordinates, which mark them as not yet set. The X, Y and
            // Z getters then return NaN until real values are assigned.
            cameraPoint = new Point3(double.NaN, double.NaN, double.NaN);
            targetPoint = new Point3(double.NaN, double.NaN, double.NaN);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the point where the camera is located.
        /// </summary>
        public IPoint3 CameraPoint
        {
            get => cameraPoint;
            set
            {
                // Values within 1e-07 of the current point count as unchanged, and no notification
                // is raised for them.
                if (Point3.AlmostEqual(cameraPoint, value, 1e-07))
                {
                    return;
                }

                // The instance is stored as given, so the caller and this ViewPoint share one
                // point. Later edits through either one are seen by both.
                cameraPoint = value;
                NotifyOfPropertyChange(nameof(CameraPoint));
            }
        }

        /// <summary>
        /// Gets the identifier of the <see cref="CameraPoint" /> parameter.
        /// </summary>
        public string CameraPointId => cameraPointId;

        /// <summary>
        /// Gets the X coordinate of the point where the camera is located.
        /// </summary>
        public double CameraPointX
        {
            get
            {
                // The field is read once into a local so the null check and GetX act on the same
                // reference. A null point reads as NaN rather than throwing.
                var currentCameraPoint = cameraPoint;
                return currentCameraPoint == null ? double.NaN : currentCameraPoint.GetX();
            }
            set
            {
                // The setter has no null guard, unlike the getter. It edits the existing point in
                // place and does not replace it.
                if (MathPrecision.AlmostEqual(cameraPoint.GetX(), value))
                {
                    return;
                }

                // The point is changed in place, so only CameraPointX is raised. Anything bound to
                // CameraPoint itself gets no notification.
                cameraPoint.SetX(value);
                NotifyOfPropertyChange(nameof(CameraPointX));
            }
        }

        /// <summary>
        /// Gets the y coordinate of the point where the camera is located.
        /// </summary>
        public double CameraPointY
        {
            get
            {
                var currentCameraPoint = cameraPoint;
                return currentCameraPoint == null ? double.NaN : currentCameraPoint.GetY();
            }
            set
            {
                if (MathPrecision.AlmostEqual(cameraPoint.GetY(), value))
                {
                    return;
                }

                cameraPoint.SetY(value);
                NotifyOfPropertyChange(nameof(CameraPointY));
            }
        }

        /// <summary>
        /// Gets the elevation of the point where the camera is located.
        /// </summary>
        public double CameraPointZ
        {
            get
            {
                var currentCameraPoint = cameraPoint;
                return currentCameraPoint == null ? double.NaN : currentCameraPoint.GetZ();
            }
            set
            {
                if (MathPrecision.AlmostEqual(cameraPoint.GetZ(), value))
                {
                    return;
                }

                cameraPoint.SetZ(value);
                NotifyOfPropertyChange(nameof(CameraPointZ));
            }
        }
        
        /// <summary>
        /// Gets the identifier of this instance.
        /// </summary>
        public string Id => id;

        /// <summary>
        /// Gets the name of this object.
        /// </summary>
        public string Name
        {
            get => name;
            set
            {
                // This is an ordinal comparison, so names that differ only in case count as a
                // change.
                if (string.Equals(name, value))
                {
                    return;
                }

                name = value;
                NotifyOfPropertyChange(nameof(Name));
            }
        }

        /// <summary>
        /// Gets the point where the camera is focusing.
        /// </summary>
        public IPoint3 TargetPoint
        {
            get => targetPoint;
            set
            {
                if (Point3.AlmostEqual(targetPoint, value, 1e-07))
                {
                    return;
                }

                targetPoint = value;
                NotifyOfPropertyChange(nameof(TargetPoint));
            }
        }

        /// <summary>
        /// Gets the identifier of the <see cref="TargetPoint" /> parameter.
        /// </summary>
        public string TargetPointId => targetPointId;

        /// <summary>
        /// Gets the X coordinate of the point where the camera is focusing.
        /// </summary>
        public double TargetPointX
        {
            get
            {
                var currentTargetPoint = targetPoint;
                return currentTargetPoint == null ? double.NaN : currentTargetPoint.GetX();
            }
            set
            {
                // The same in-place rules as the camera coordinates apply here. TargetPoint must
                // be non-null, and only the coordinate's own property is notified.
                if (MathPrecision.AlmostEqual(targetPoint.GetX(), value))
                {
                    return;
                }

                targetPoint.SetX(value);
                NotifyOfPropertyChange(nameof(TargetPointX));
            }
        }

        /// <summary>
        /// Gets the Y coordinate of the point where the camera is focusing.
        /// </summary>
        public double TargetPointY
        {
            get
            {
                var currentTargetPoint = targetPoint;
                return currentTargetPoint == null ? double.NaN : currentTargetPoint.GetY();
            }
            set
            {
                if (MathPrecision.AlmostEqual(targetPoint.GetY(), value))
                {
                    return;
                }

                targetPoint.SetY(value);
                NotifyOfPropertyChange(nameof(TargetPointY));
            }
        }

        /// <summary>
        /// Gets the elevation of the point where the camera is focusing.
        /// </summary>
        public double TargetPointZ
        {
            get
            {
                var currentTargetPoint = targetPoint;
                return currentTargetPoint == null ? double.NaN : currentTargetPoint.GetZ();
            }
            set
            {
                if (MathPrecision.AlmostEqual(targetPoint.GetZ(), value))
                {
                    return;
                }

                targetPoint.SetZ(value);
                NotifyOfPropertyChange(nameof(TargetPointZ));
            }
        }

        #endregion
    }
}
