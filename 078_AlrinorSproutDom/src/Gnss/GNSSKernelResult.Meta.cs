using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class GNSSKernelResultMetadata : MetadataObject
    {
        
        public GNSSKernelResultMetadata()
        {
        }

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

        
        public override  IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType => typeof(GNSSKernelResult);
        public override Type InterfaceType => typeof(IGNSSKernelResult);


        private static EqualsBuilder<IGNSSKernelResult> EqualsBuilder;

        static GNSSKernelResultMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSKernelResult>().Compile();
        }

        public static bool AreEqual(IGNSSKernelResult a, IGNSSKernelResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSKernelResult, b as IGNSSKernelResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { 
				"Positions", new PropertyMetadata<IGNSSKernelResult, List<IGNSSPosition>>("Positions", null, CheckedConstraints<List<IGNSSPosition>>.Empty, EnforcedConstraints<List<IGNSSPosition>>.Empty, false)
                }


            ,
                { 
				"Antennas", new PropertyMetadata<IGNSSKernelResult, List<IGNSSAntenna>>("Antennas", null, CheckedConstraints<List<IGNSSAntenna>>.Empty, EnforcedConstraints<List<IGNSSAntenna>>.Empty, false)
                }


            ,
                { 
				"UsedProcessingParameters", new PropertyMetadata<IGNSSKernelResult, IGNSSProcessingParameters>("UsedProcessingParameters", null, CheckedConstraints<IGNSSProcessingParameters>.Empty, EnforcedConstraints<IGNSSProcessingParameters>.Empty, false)
                }


            ,
                { 
				"KernelStatistic", new PropertyMetadata<IGNSSKernelResult, IGNSSKernelStatistic>("KernelStatistic", null, CheckedConstraints<IGNSSKernelStatistic>.Empty, EnforcedConstraints<IGNSSKernelStatistic>.Empty, false)
                }


            ,
                { 
				"AmbiguityStatistic", new PropertyMetadata<IGNSSKernelResult, IGNSSAmbiguityStatistic>("AmbiguityStatistic", null, CheckedConstraints<IGNSSAmbiguityStatistic>.Empty, EnforcedConstraints<IGNSSAmbiguityStatistic>.Empty, false)
                }


            ,
                { 
				"CycleSlips", new PropertyMetadata<IGNSSKernelResult, Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>>>("CycleSlips", null, CheckedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>>>.Empty, EnforcedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSCycleSlip>>>>.Empty, false)
                }


            ,
                { 
				"TrackingStatus", new PropertyMetadata<IGNSSKernelResult, Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>>>("TrackingStatus", null, CheckedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>>>.Empty, EnforcedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSTrackingStatus>>>>.Empty, false)
                }


            ,
                { 
				"DOPs", new PropertyMetadata<IGNSSKernelResult, List<IGNSSDOP>>("DOPs", null, CheckedConstraints<List<IGNSSDOP>>.Empty, EnforcedConstraints<List<IGNSSDOP>>.Empty, false)
                }


            ,
                { 
				"ElevationAzimuth", new PropertyMetadata<IGNSSKernelResult, Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>>("ElevationAzimuth", null, CheckedConstraints<Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>>.Empty, EnforcedConstraints<Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>>.Empty, false)
                }


            ,
                { 
				"ObservationStatistic", new PropertyMetadata<IGNSSKernelResult, Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>>>("ObservationStatistic", null, CheckedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>>>.Empty, EnforcedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, GNSSObservationNumeration>>>.Empty, false)
                }


            ,
                { 
				"Residuals", new PropertyMetadata<IGNSSKernelResult, Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>>>("Residuals", null, CheckedConstraints<Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>>>.Empty, EnforcedConstraints<Dictionary<GNSSObservable, Dictionary<GNSSSatelliteId, List<GNSSResidual>>>>.Empty, false)
                }


            ,
                { 
				"Errors", new PropertyMetadata<IGNSSKernelResult, List<IGNSSProcessingError>>("Errors", null, CheckedConstraints<List<IGNSSProcessingError>>.Empty, EnforcedConstraints<List<IGNSSProcessingError>>.Empty, false)
                }


            ,
                { 
				"CompoutedIonoModels", new PropertyMetadata<IGNSSKernelResult, List<IGNSSComputedIonoModel>>("CompoutedIonoModels", null, CheckedConstraints<List<IGNSSComputedIonoModel>>.Empty, EnforcedConstraints<List<IGNSSComputedIonoModel>>.Empty, false)
                }


            ,
                { 
				"Warnings", new PropertyMetadata<IGNSSKernelResult, List<IGNSSProcessingError>>("Warnings", null, CheckedConstraints<List<IGNSSProcessingError>>.Empty, EnforcedConstraints<List<IGNSSProcessingError>>.Empty, false)
                }


            ,
                { 
				"KernelGroup", new PropertyMetadata<IGNSSKernelResult, IGNSSKernelResult>("KernelGroup", null, CheckedConstraints<IGNSSKernelResult>.Empty, EnforcedConstraints<IGNSSKernelResult>.Empty, false)
                }

            };
        }

        private static GNSSKernelResultMetadata instance;
        }
}
