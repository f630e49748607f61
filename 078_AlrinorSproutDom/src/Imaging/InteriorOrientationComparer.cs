namespace Alrinor.Sprout.Dom.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Alrinor.Sprout.Math;

    /// <summary>
    /// A comparer supporting comparison of IInteriorOrientation. 
    /// As IInteriorOrientation is a mutable type, this is a sensible comparer.
    /// </summary>
    [Serializable]
    public sealed class InteriorOrientationComparer : IEqualityComparer<IInteriorOrientation>
    {
        /// <summary>
        /// The instance
        /// </summary>
        [NonSerialized]
        private static readonly Lazy<InteriorOrientationComparer> InstanceFactory = new Lazy<InteriorOrientationComparer>(() => new InteriorOrientationComparer());

        /// <summary>
        /// Gets the shared instance.
        /// </summary>
        /// <value> Instance. </value>
        public static InteriorOrientationComparer Instance
        {
            get
            {
                // Lazy's default mode makes creation thread-safe, so one shared instance is ever
                // built.
                return InstanceFactory.Value;
            }
        }

        /// <summary>
        /// Returns true or false whether x is equal to y
        /// </summary>
        /// <param name="x">instance of IInteriorOrientation</param>
        /// <param name="y">instance of IInteriorOrientation</param>
        /// <returns>true or false</returns>
        public bool Equals(IInteriorOrientation x, IInteriorOrientation y)
        {
            // Also covers both arguments being null, which are treated as equal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (ReferenceEquals(x, null))
            {
                return false;
            }

            if (ReferenceEquals(y, null))
            {
                return false;
            }

            // Every value uses 12 decimal places; keep this in step with GetHashCode, or
            // orientations that compare equal could hash apart and be lost in sets and
            // dictionaries.
            if (x.PrincipalPoint.X.AlmostEqualInDecimalPlaces(y.PrincipalPoint.X, 12) == false)
            {
                return false;
            }

            if (x.PrincipalPoint.Y.AlmostEqualInDecimalPlaces(y.PrincipalPoint.Y, 12) == false)
            {
                return false;
            }

            if (x.CrossHair.X.AlmostEqualInDecimalPlaces(y.CrossHair.X, 12) == false)
            {
                return false;
            }

            if (x.CrossHair.Y.AlmostEqualInDecimalPlaces(y.CrossHair.Y, 12) == false)
            {
                return false;
            }

            if (x.FocalLength.AlmostEqualInDecimalPlaces(y.FocalLength, 12) == false)
            {
                return false;
            }

            // Both null or the same calibration instance count as a match; past this point at most
            // one side can be null.
            if (x.CameraCalibration == y.CameraCalibration)
            {
                return true;
            }

            if (x.CameraCalibration == null)
            {
                return false;
            }

            // y's calibration may still be null here, so this call must treat a null argument as
            // unequal.
            return x.CameraCalibration.Equals(y.CameraCalibration);
        }

        /// <summary>
        /// Returns new hashcode for IInteriorOrientation type
        /// </summary>
        /// <param name="obj">IInteriorOrientation instance</param>
        /// <returns>hashcode as integer</returns>
        public int GetHashCode(IInteriorOrientation obj)
        {
            // Unlike Equals, null is rejected here, as dictionaries never hash a null key.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // Overflow in the multiply and add wraps in the default unchecked context instead of
            // throwing.
            int hash = 17;
            hash = (hash * 29) + obj.PrincipalPoint.X.GetHashCodeInDecimalPlaces(12);
            hash = (hash * 29) + obj.PrincipalPoint.Y.GetHashCodeInDecimalPlaces(12);
            hash = (hash * 29) + obj.CrossHair.X.GetHashCodeInDecimalPlaces(12);
            hash = (hash * 29) + obj.CrossHair.Y.GetHashCodeInDecimalPlaces(12);

            hash = (hash * 29) + obj.FocalLength.GetHashCodeInDecimalPlaces(12);
            // A null calibration adds nothing to the hash, which still agrees with Equals because
            // null only matches null.
            if (obj.CameraCalibration == null)
            {
                return hash;
            }

            hash = (hash * 29) + obj.CameraCalibration.GetHashCode();

            return hash;

        }
    }
}
