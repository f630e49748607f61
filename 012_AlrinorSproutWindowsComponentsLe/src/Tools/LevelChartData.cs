/*
 * Holds one point of a level chart: distance, height, an object reference, image key, label,
 * selection flag and linear unit. DistanceInUnit and HeightInUnit are recomputed on each read by
 * passing the stored LinearUnit to ToDistanceInUnit, so they follow the latest values. Every
 * setter returns early when the new value equals the current one. Only IsSelected raises a change
 * notification, so bindings see changes to other properties only when they read them again.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Level.Tools
{
    public class LevelChartData : PropertyChangedBase
    {
        private double distance;
        private IObjectReference objectReference;
        private double height;
        private string imageKey;
        private bool isSelected;
        private string label;
        /// <summary>
        /// Used only by the two InUnit properties; setting it raises no notification for them.
        /// </summary>
        private LinearUnit linearUnit;

        public double Distance
        {
            get
            {
                return distance;
            }
            set
            {
                // The static Equals compares boxed doubles, so NaN counts as equal to NaN here,
                // unlike with ==, and setting NaN twice changes nothing.
                if (Equals(value, distance)) 
                    return;
                
                distance = value;
            }
        }

        /// <summary>
        /// Has no backing field; each read converts the current Distance with the current
        /// LinearUnit.
        /// </summary>
        public double DistanceInUnit
        {
            get
            {
                return Distance.ToDistanceInUnit(linearUnit);
            }
        }

        public IObjectReference ObjectReference
        {
            get
            {
                return objectReference;
            }
            set
            {
                // Relies on the reference type's own Equals, so an instance that compares equal
                // but is distinct is not stored.
                if (Equals(value, objectReference)) return;
                objectReference = value;
            }
        }

        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                if (Equals(value, height)) 
                    return;
                
                height = value;
            }
        }

        public double HeightInUnit
        {
            get
            {
                // Converted the same way as DistanceInUnit, from Height and the current
                // LinearUnit.
                return Height.ToDistanceInUnit(linearUnit);
            }
        }

        public string ImageKey
        {
            get
            {
                return imageKey;
            }
            set
            {
                if (Equals(value, imageKey))
                    return;

                imageKey = value;
            }
        }

        public bool IsSelected 
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (Equals(value, isSelected))
                    return;
                
                isSelected = value;
                // The only notification raised in the class, so a selection change made in code
                // reaches bound views.
                NotifyOfPropertyChange("IsSelected");
            }
        }

        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                if (Equals(value, label))
                    return;

                label = value;
            }
        }

        public LinearUnit LinearUnit
        {
            get
            {
                return linearUnit;
            }
            set
            {
                if (Equals(value, linearUnit))
                    return;
                
                linearUnit = value;
            }
        }
    }
}
