/*
 * Holds one satellite's elevation and azimuth as an immutable serializable value, optionally
 * tagged with the epoch they refer to and a visibility status. Only the two constructors set the
 * fields, and the shorter one fills in a default epoch and status. Equality and hashing match
 * epochs exactly and compare both angles through the AlmostEqual tolerance from the math library.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    public struct GNSSElevationAzimuth : IEquatable<GNSSElevationAzimuth>
    {
        /// <summary>
        /// These short DataMember names form the serialized contract, so renaming any of them
        /// changes the wire format.
        /// </summary>
        [DataMember(Name = "e")]
        public readonly GPSTime Epoch;

        [DataMember(Name = "s")]
        public readonly Visibility Status; 

        [DataMember(Name = "v")]
        public readonly double Elevation;
        
        [DataMember(Name = "a")]
        public readonly double Azimuth;
        
        public GNSSElevationAzimuth(GPSTime epoch, Visibility status, double elevation, double azimuth)
        {
            Epoch = epoch;
            Status = status;
            Elevation = elevation;
            Azimuth = azimuth;
        }

        public GNSSElevationAzimuth(double elevation, double azimuth)
        {
            // Without a known time, the epoch falls back to GPSTime.MinValue and the direction is
            // treated as visible.
            Epoch = GPSTime.MinValue;
            Status = Visibility.Visible;
            Elevation = elevation;
            Azimuth = azimuth;
        }

        public bool Equals(GNSSElevationAzimuth other)
        {
            // Epochs count as equal when they are the same reference, or when a non-null
            // Epoch.Equals accepts the other one. The two angles only need to be almost equal.
            return (ReferenceEquals(Epoch, other.Epoch) || Epoch != null && Epoch.Equals(other.Epoch)) && Elevation.AlmostEqual(other.Elevation) && Azimuth.AlmostEqual(other.Azimuth);
        }

        public override bool Equals(object obj)
        {
            return obj is GNSSElevationAzimuth && Equals((GNSSElevationAzimuth)obj);
        }
        
        [SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode", Justification = "I think ReSharper is wrong here")]
        [SuppressMessage("ReSharper", "Unity.PerformanceCriticalCodeInitializerInvocation", Justification = "This method is not intended to be used in performance-critical code")]
        public override int GetHashCode()
        {
            return (Epoch != null ? Epoch.GetHashCode() : 0) + 17 * Elevation.GetHashCodeWithError() + 29 * Azimuth.GetHashCodeWithError();
        }
        
        public enum Visibility
        {
            /// <summary>
            /// Visible is 0, so a default-constructed struct reports Visible.
            /// </summary>
            Visible = 0,
            BeyondCutOffAngle,
            Obstructed,
            // Names that 069's GNSS charts use (visibility intervals, rising/setting ranges).
            Unknown,
            NotPossible,
            Setting,
            Invisible
        }
    }
}
