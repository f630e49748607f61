namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Distance = Alrinor.Sprout.Model.Measures.Distance;
    using TimeSpanFormat = Alrinor.Sprout.Model.Measures.TimeSpanFormat;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Metadata class for GNSSInstrumentSetup
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSInstrumentSetupMetadata : MetadataObject
    {
        #region  Properties

        static GNSSInstrumentSetupMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IGNSSInstrumentSetup>()                
                .Include(x => x.StartOfOccupation)                                  
                .Include(x => x.OccupationTime)                                     
                .Include(x => x.OccupationKind)                                     
                .Include(x => x.OccupationMode)                                     
                .Include(x => x.AntennaCarrierOffset)                               
                .Include(x => x.AntennaHeight)                                      
                .Include(x => x.AntennaHeightOffset)                                
                .Include(x => x.AntennaHeightKind)                                  
                .Include(x => x.IsTiltCompensated)                                  
                .Include(x => x.Interval)                                           
                .Include(x => x.EventDescriptor)                                    
                .Include(x => x.EventTimeOffset)                                    
                .Include(x => x.PositionReferenceKind)                              
                .Include(x => x.CenteringPositionAccuracy)                          
                .Include(x => x.CenteringHeightAccuracy)                            
                .Include(x => x.VRSInfo)                                            
                .Compile();
        }

        /// <summary>
        /// Gets a dictionary of Property Metadata
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the Domain Implementation type
        /// </summary>
        public override Type DomType
        {
            get { return typeof(GNSSInstrumentSetup); }
        }

        /// <summary>
        /// Gets the Interface
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IGNSSInstrumentSetup); }
        }

        /// <summary>
        /// Gets the type this metadata is for.
        /// </summary>
        public override Type BareType
        {
            get { return typeof(GNSSInstrumentSetup); }
        }

        /// <summary>
        /// Equality check method to compare two different but equal type instances
        /// </summary>
        /// <param name="a">First object</param>
        /// <param name="b">Second object</param>
        /// <returns>True if both objects are considered equality</returns>
        public static bool AreEqual(IGNSSInstrumentSetup a, IGNSSInstrumentSetup b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return SetupMetadata.AreEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSInstrumentSetup, b as IGNSSInstrumentSetup);
        }

        #endregion

        /// <summary>
        /// Create collection of properties
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var result = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(ISetup) }));
            result.Add(
                nameof(IGNSSInstrumentSetup.StartOfOccupation),                                             // Name
                new PropertyMetadata<IGNSSInstrumentSetup, Alrinor.Sprout.Math.Units.GPSTime>(                // Property
                    nameof(IGNSSInstrumentSetup.StartOfOccupation),                                         // Name
                    new Alrinor.Sprout.Model.Measures.GPSTime(),                                              // MeasureBase
                    CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty,                              // TCChecked
                    EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty,                             // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.OccupationTime),                                                // Name
                new PropertyMetadata<IGNSSInstrumentSetup, System.TimeSpan>(                                // Property
                    nameof(IGNSSInstrumentSetup.OccupationTime),                                            // Name
                    new Alrinor.Sprout.Model.Measures.TimeSpan(TimeSpanFormat.days),                     // MeasureBase
                    CheckedConstraints<System.TimeSpan>.Empty,                                              // TCChecked
                    EnforcedConstraints<System.TimeSpan>.Empty,                                             // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.OccupationKind),                                                // Name
                new PropertyMetadata<IGNSSInstrumentSetup, OccupationKind>(                                // Property
                    nameof(IGNSSInstrumentSetup.OccupationKind),                                           // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<OccupationKind>.Empty,                                             // TCChecked
                    EnforcedConstraints<OccupationKind>.Empty,                                            // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.OccupationMode),                                                // Name
                new PropertyMetadata<IGNSSInstrumentSetup, OccupationMode>(                                // Property
                    nameof(IGNSSInstrumentSetup.OccupationMode),                                           // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<OccupationMode>.Empty,                                             // TCChecked
                    EnforcedConstraints<OccupationMode>.Empty,                                            // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.AntennaCarrierOffset),                                          // Name
                new PropertyMetadata<IGNSSInstrumentSetup, double>(                                         // Property
                    nameof(IGNSSInstrumentSetup.AntennaCarrierOffset),                                      // Name
                    new Alrinor.Sprout.Model.Measures.Distance(),                                             // MeasureBase
                    CheckedConstraints<double>.Empty,                                                       // TCChecked
                    EnforcedConstraints<double>.Empty,                                                      // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.AntennaHeight),                                                 // Name
                new PropertyMetadata<IGNSSInstrumentSetup, double>(                                         // Property
                    nameof(IGNSSInstrumentSetup.AntennaHeight),                                             // Name
                    new Alrinor.Sprout.Model.Measures.Distance(),                                             // MeasureBase
                    CheckedConstraints<double>.Empty,                                                       // TCChecked
                    EnforcedConstraints<double>.Empty,                                                      // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.AntennaHeightOffset),                                           // Name
                new PropertyMetadata<IGNSSInstrumentSetup, double>(                                         // Property
                    nameof(IGNSSInstrumentSetup.AntennaHeightOffset),                                       // Name
                    new Distance(),                                                                         // MeasureBase
                    CheckedConstraints<double>.Empty,                                                       // TCChecked
                    EnforcedConstraints<double>.Empty,                                                      // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.AntennaHeightKind),                                             // Name
                new PropertyMetadata<IGNSSInstrumentSetup, AntennaHeightKind>(                             // Property
                    nameof(IGNSSInstrumentSetup.AntennaHeightKind),                                        // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<AntennaHeightKind>.Empty,                                          // TCChecked
                    EnforcedConstraints<AntennaHeightKind>.Empty,                                         // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.IsTiltCompensated),                                             // Name
                new PropertyMetadata<IGNSSInstrumentSetup, bool>(                                           // Property
                    nameof(IGNSSInstrumentSetup.IsTiltCompensated),                                         // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<bool>.Empty,                                                         // TCChecked
                    EnforcedConstraints<bool>.Empty,                                                        // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.Interval),                                                      // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IGNSSInterval>(                                  // Property
                    nameof(IGNSSInstrumentSetup.Interval),                                                  // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IGNSSInterval>.Empty,                                                // TCChecked
                    EnforcedConstraints<IGNSSInterval>.Empty,                                               // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.EventDescriptor),                                               // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IGNSSEventDescriptor>(                           // Property
                    nameof(IGNSSInstrumentSetup.EventDescriptor),                                           // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IGNSSEventDescriptor>.Empty,                                         // TCChecked
                    EnforcedConstraints<IGNSSEventDescriptor>.Empty,                                        // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.EventTimeOffset),                                               // Name
                new PropertyMetadata<IGNSSInstrumentSetup, long>(                                           // Property
                    nameof(IGNSSInstrumentSetup.EventTimeOffset),                                           // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<long>.Empty,                                                         // TCChecked
                    EnforcedConstraints<long>.Empty,                                                        // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.PositionReferenceKind),                                         // Name
                new PropertyMetadata<IGNSSInstrumentSetup, PositionReferenceKind>(                         // Property
                    nameof(IGNSSInstrumentSetup.PositionReferenceKind),                                    // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<PositionReferenceKind>.Empty,                                      // TCChecked
                    EnforcedConstraints<PositionReferenceKind>.Empty,                                     // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.RtkReferenceInfo),                                              // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IGNSSRtkReferenceInfo>(                                 // Property
                    nameof(IGNSSInstrumentSetup.RtkReferenceInfo),                                            // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IGNSSRtkReferenceInfo>.Empty,                                                // TCChecked
                    EnforcedConstraints<IGNSSRtkReferenceInfo>.Empty,                                               // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.RtkRoverInfo),                                                  // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IGNSSRtkRoverInfo>(                                     // Property
                    nameof(IGNSSInstrumentSetup.RtkRoverInfo),                                                // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IGNSSRtkRoverInfo>.Empty,                                                    // TCChecked
                    EnforcedConstraints<IGNSSRtkRoverInfo>.Empty,                                                   // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.AttitudeInfo),                                                  // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IGNSSAttitudeInfo>(                              // Property
                    nameof(IGNSSInstrumentSetup.AttitudeInfo),                                              // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IGNSSAttitudeInfo>.Empty,                                            // TCChecked
                    EnforcedConstraints<IGNSSAttitudeInfo>.Empty,                                           // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.CenteringPositionAccuracy),                                     // Name
                new PropertyMetadata<IGNSSInstrumentSetup, double>(                                         // Property
                    nameof(IGNSSInstrumentSetup.CenteringPositionAccuracy),                                 // Name
                    new Distance(),                                                                         // MeasureBase
                    new CheckedConstraints<double>(new PositiveConstraint<double>()),                       // TCChecked
                    EnforcedConstraints<double>.Empty,                                                      // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.CenteringHeightAccuracy),                                       // Name
                new PropertyMetadata<IGNSSInstrumentSetup, double>(                                         // Property
                    nameof(IGNSSInstrumentSetup.CenteringHeightAccuracy),                                   // Name
                    new Distance(),                                                                         // MeasureBase
                    new CheckedConstraints<double>(new PositiveConstraint<double>()),                       // TCChecked
                    EnforcedConstraints<double>.Empty,                                                      // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.SetupTechnicalPoint),                                             // Name
                new PropertyMetadata<IGNSSInstrumentSetup, ITechnicalPoint>(                                // Property
                    nameof(IGNSSInstrumentSetup.SetupTechnicalPoint),                                         // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<ITechnicalPoint>.Empty,                                              // TCChecked
                    EnforcedConstraints<ITechnicalPoint>.Empty,                                             // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.SetupPosition),                                               // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IPosition>(                                      // Property
                    nameof(IGNSSInstrumentSetup.SetupPosition),                                           // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IPosition>.Empty,                                                    // TCChecked
                    EnforcedConstraints<IPosition>.Empty,                                                   // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.SourceTechnicalPoint),                                           // Name
                new PropertyMetadata<IGNSSInstrumentSetup, ITechnicalPoint>(                                // Property
                    nameof(IGNSSInstrumentSetup.SourceTechnicalPoint),                                       // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<ITechnicalPoint>.Empty,                                              // TCChecked
                    EnforcedConstraints<ITechnicalPoint>.Empty,                                             // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.SourcePosition),                                          // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IPosition>(                                      // Property
                    nameof(IGNSSInstrumentSetup.SourcePosition),                                      // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IPosition>.Empty,                                                    // TCChecked
                    EnforcedConstraints<IPosition>.Empty,                                                   // TCEnforced
                    false)                                                                                  // IsReadOnly
            );
            result.Add(
                nameof(IGNSSInstrumentSetup.VRSInfo),                                                       // Name
                new PropertyMetadata<IGNSSInstrumentSetup, IGNSSVRSInfo>(                                   // Property
                    nameof(IGNSSInstrumentSetup.VRSInfo),                                                   // Name
                    null,                                                                                   // MeasureBase
                    CheckedConstraints<IGNSSVRSInfo>.Empty,                                                 // TCChecked
                    EnforcedConstraints<IGNSSVRSInfo>.Empty,                                                // TCEnforced
                    false                                                                                   // IsReadOnly
                )
            );
            return result;
        }

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IGNSSInstrumentSetup> EqualsBuilder;
    }
}
