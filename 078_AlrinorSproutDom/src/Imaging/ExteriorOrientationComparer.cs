/*
 * Equality comparer for IExteriorOrientation values, shared through the lazily created Instance.
 * Equals tests the principal point's X, Y and Z, then the Phi, Theta and Kappa angles, each with
 * AlmostEqualInDecimalPlaces at 12 places, and returns false at the first member that differs.
 * GetHashCode folds the same six members through GetHashCodeInDecimalPlaces at the same 12 places,
 * so the hash and Equals read the same fields at the same precision.
 */
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Imaging
{
    [Serializable]
    public sealed class ExteriorOrientationComparer : IEqualityComparer<IExteriorOrientation>
    {
        [NonSerialized]
        private static readonly Lazy<ExteriorOrientationComparer> InstanceFactory
                 = new Lazy<ExteriorOrientationComparer>( () =>
                 new ExteriorOrientationComparer() );

        public static ExteriorOrientationComparer Instance => InstanceFactory.Value;

        public ExteriorOrientationComparer() { }

        public bool Equals( IExteriorOrientation x, IExteriorOrientation y )
        {
            // The same reference, including two nulls, is equal without reading any member, and
            // one null alone gives false.
            if ( ReferenceEquals( x, y ) )
                return true;
            else if ( y is null || x is null )
                return false;
            else if ( !x.PrincipalPoint.X.AlmostEqualInDecimalPlaces( y.PrincipalPoint.X, 12 ) )
            {
                return false;
            }
            else if ( !x.PrincipalPoint.Y.AlmostEqualInDecimalPlaces( y.PrincipalPoint.Y, 12 ) )
            {
                return false;
            }
            else if ( !x.PrincipalPoint.Z.AlmostEqualInDecimalPlaces( y.PrincipalPoint.Z, 12 ) )
            {
                return false;
            }
            else if ( !x.Phi.AlmostEqualInDecimalPlaces( y.Phi, 12 ) )
            {
                return false;
            }
            else if ( !x.Theta.AlmostEqualInDecimalPlaces( y.Theta, 12 ) )
            {
                return false;
            }
            else
                return x.Kappa.AlmostEqualInDecimalPlaces( y.Kappa, 12 );
        }

        /// <summary>
        /// A null argument throws ArgumentNullException instead of producing a hash value.
        /// </summary>
        public int GetHashCode( IExteriorOrientation obj )
        {
            if ( obj is null )
                throw new ArgumentNullException( nameof( obj ) );
            // The running value starts at 17*29 = 493, and for each of the six members, in Equals
            // order, the member's hash is added and the total is multiplied by 29.
            return ( ( ( ( ( ( unchecked( 17 * 29 )
                        + obj.PrincipalPoint.X.GetHashCodeInDecimalPlaces( 12 ) ) * 29
                        + obj.PrincipalPoint.Y.GetHashCodeInDecimalPlaces( 12 ) ) * 29
                        + obj.PrincipalPoint.Z.GetHashCodeInDecimalPlaces( 12 ) ) * 29
                        + obj.Phi.GetHashCodeInDecimalPlaces( 12 ) ) * 29
                        + obj.Theta.GetHashCodeInDecimalPlaces( 12 ) ) * 29
                        + obj.Kappa.GetHashCodeInDecimalPlaces( 12 ) );
        }
    }
}
