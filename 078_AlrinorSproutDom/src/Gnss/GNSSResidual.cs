/*
 * Stores a residual value together with the GPS epoch it belongs to, as an immutable serializable
 * pair. Equality needs the same epoch through GPSTime's == operator and residuals within the
 * AlmostEqual tolerance. ToString prints both values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    public struct GNSSResidual : IEquatable<GNSSResidual>
    {
        [DataMember(Name = "e")]
        public readonly GPSTime Epoch;
        
        [DataMember(Name = "v")]
        public readonly double ResidualValue;

        public GNSSResidual(GPSTime epoch, double residualValue)
        {
            Epoch = epoch;
            ResidualValue = residualValue;
        }

        public bool Equals(GNSSResidual other)
        {
            return Epoch == other.Epoch && ResidualValue.AlmostEqual(other.ResidualValue);
        }

        public override bool Equals(object obj)
        {
            return obj is GNSSResidual && Equals((GNSSResidual)obj);
        }
        
        [SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode", Justification = "I think ReSharper is wrong here")]
        [SuppressMessage("ReSharper", "Unity.PerformanceCriticalCodeInitializerInvocation", Justification = "This method is not intended to be used in performance-critical code")]
        public override int GetHashCode()
        {
            // The hash is the epoch hash plus 17 times the hash that GetHashCodeWithError gives
            // for the residual.
            return Epoch.GetHashCode() + 17 * ResidualValue.GetHashCodeWithError();
        }

        public override string ToString()
        {
			// The invariant culture keeps '.' as the decimal separator under any current locale,
			// so 0.25 never prints as 0,25. The epoch uses its own ToString.
			return Epoch + ": " + ResidualValue.ToString(CultureInfo.InvariantCulture);
        }
    }
}
