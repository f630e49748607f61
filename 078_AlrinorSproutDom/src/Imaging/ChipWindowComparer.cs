/*
 * Equality comparer for IChipWindow values, shared through the lazily created Instance. Equals
 * compares the position's X and Y with AlmostEqualInDecimalPlaces at 6 places and the width and
 * height exactly, stopping at the first mismatch. GetHashCode mixes the same four members and
 * hashes the coordinates with GetHashCodeInDecimalPlaces at the same 6 places, so the hash follows
 * the looser coordinate test.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Imaging
{
    [Serializable]
    public sealed class ChipWindowComparer : IEqualityComparer<IChipWindow>
    {
        [NonSerialized]
        private static readonly Lazy<ChipWindowComparer> InstanceFactory = new Lazy<ChipWindowComparer>( () => new ChipWindowComparer() );
        public static ChipWindowComparer Instance => InstanceFactory.Value;

        public ChipWindowComparer() { }

        public bool Equals( IChipWindow x, IChipWindow y )
        {
            // Reference equality comes first, so the same object or two nulls are equal without
            // reading any member, while a single null gives false.
            if ( ReferenceEquals( x, y ) )
                return true;
            else if ( y is null || x is null )
                return false;
            else if ( !x.Position.X.AlmostEqualInDecimalPlaces( y.Position.X, 6 ) )
            {
                return false;
            }
            else if ( !x.Position.Y.AlmostEqualInDecimalPlaces( y.Position.Y, 6 ) )
            {
                return false;
            }
            else if ( !x.Width.Equals( y.Width ) )
            {
                return false;
            }
            else
                return x.Height.Equals( y.Height );
        }

        public int GetHashCode( IChipWindow obj )
        {
            if ( obj is null )
                throw new ArgumentNullException( nameof( obj ) );
            // The hash starts from 17*29 = 493, then adds each member's hash and multiplies the
            // running total by 29 before adding the next one.
            return ( ( ( ( unchecked( 17 * 29 )
                        + obj.Position.X.GetHashCodeInDecimalPlaces( 6 ) ) * 29
                        + obj.Position.Y.GetHashCodeInDecimalPlaces( 6 ) ) * 29
                        + obj.Width.GetHashCode() ) * 29
                        + obj.Height.GetHashCode() );
        }
    }
}
