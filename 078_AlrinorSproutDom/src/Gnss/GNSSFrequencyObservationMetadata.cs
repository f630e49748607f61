using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public sealed class GNSSFrequencyObservationMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>( CreateProperties );

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return GNSSFrequencyObservationMetadata.properties.Value; }
        }

        public override Type DomType
        {
            get
            {
                return typeof( GNSSFrequencyObservation );
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof( IGNSSFrequencyObservation );
            }
        }

        private static EqualsBuilder<IGNSSFrequencyObservation> EqualsBuilder;

        static GNSSFrequencyObservationMetadata()
        {           
            var instance = new EqualsBuilder<IGNSSFrequencyObservation>();

            EqualsBuilder = instance.Include( a => a.Signal )
            .Include( a => a.Status )
            .Include( a => a.Phase )
            .Include( a => a.PRange )
            .Include( a => a.DopplerFrequency )
            .Include( a => a.ContinuousMeasurementCount )
            .Include( a => a.Quality )
            .Include( a => a.PhaseRms )
            .Include( a => a.PRangeRms )
            .Compile();
        }

        public static bool AreEqual( IGNSSFrequencyObservation a, IGNSSFrequencyObservation b )
        {
            return GNSSFrequencyObservationMetadata.EqualsBuilder.AreInterfaceEqual( a, b );
        }

        public override bool AreInterfaceEqual( object a, object b )
        {
            return GNSSFrequencyObservationMetadata.AreEqual( a as IGNSSFrequencyObservation, b as IGNSSFrequencyObservation );
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
            {
                { "Signal", new PropertyMetadata<IGNSSFrequencyObservation, Signal>( "Signal", null, CheckedConstraints<Signal>.Empty, EnforcedConstraints<Signal>.Empty, false ) },
                { "Status", new PropertyMetadata<IGNSSFrequencyObservation, FrequencyObservationStatus>( "Status", null, CheckedConstraints<FrequencyObservationStatus>.Empty, EnforcedConstraints<FrequencyObservationStatus>.Empty, false ) },
                { "Phase", new PropertyMetadata<IGNSSFrequencyObservation, System.Double>( "Phase", null, CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false ) },
                { "PRange", new PropertyMetadata<IGNSSFrequencyObservation, System.Double>( "PRange", new Distance(), CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false ) },
                { "DopplerFrequency", new PropertyMetadata<IGNSSFrequencyObservation, System.Double>( "DopplerFrequency", null, CheckedConstraints<System.Double>.Empty, EnforcedConstraints<System.Double>.Empty, false ) },
                { "ContinuousMeasurementCount", new PropertyMetadata<IGNSSFrequencyObservation, System.UInt16>( "ContinuousMeasurementCount", null, CheckedConstraints<System.UInt16>.Empty, EnforcedConstraints<System.UInt16>.Empty, false ) },
                { "Quality", new PropertyMetadata<IGNSSFrequencyObservation, System.UInt16>( "Quality", null, CheckedConstraints<System.UInt16>.Empty, EnforcedConstraints<System.UInt16>.Empty, false ) },
                { "PhaseRms", new PropertyMetadata<IGNSSFrequencyObservation, System.UInt16>( "PhaseRms", null, CheckedConstraints<System.UInt16>.Empty, EnforcedConstraints<System.UInt16>.Empty, false ) },
                { "PRangeRms", new PropertyMetadata<IGNSSFrequencyObservation, System.UInt16>( "PRangeRms", null, CheckedConstraints<System.UInt16>.Empty, EnforcedConstraints<System.UInt16>.Empty, false ) },
            };
        }
    }
}
