/*
 * Equality, hashing and freezing for feature coding settings: the typed Equals requires the base
 * settings to match before comparing display strings through EqualsBuilder, and the hash mixes in
 * the base hash so that equal objects hash alike.
 */
using System;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class FeatureCodingSettings
    {
        //
        // instance methods
        //
        public bool Equals( FeatureCodingSettings other )
        {
            if ( !base.Equals( (PersistenceSettings)other ) ) return false;
            return EqualsBuilder.AreEqual( this, other );
        }

        public override bool Equals( object obj )
        {
            // An object that is not a FeatureCodingSettings becomes null here, so the typed
            // overload decides the result.
            return Equals( obj as FeatureCodingSettings );
        }

        public bool Equals( IFeatureCodingSettings other )
        {
            return FeatureCodingSettingsMetadata.AreEqual( this, other );
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode() );
        }

        public FeatureCodingSettings AsReadOnly()
        {
            // Freezes this same instance rather than a copy, so every holder of it sees it
            // read-only.
            MakeReadOnly();

            return this;
        }

        public FeatureCodingSettings AsConstant()
        {
            MakeConstant();

            return this;
        }
    }
}
