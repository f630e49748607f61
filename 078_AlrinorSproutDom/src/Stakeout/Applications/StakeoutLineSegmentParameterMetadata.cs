using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class StakeoutLineSegmentParameterMetadata : MetadataObject
    {
        static StakeoutLineSegmentParameterMetadata()
        {
            properties = new Lazy<IDictionary<string,IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IStakeoutLineSegmentParameter>().
                                Include (x => x.FeatureId).
                                Include (x => x.StartPointId).
                                Include (x => x.StartPosition).
                                Include (x => x.EndPointId).
                                Include (x => x.EndPosition).
                                Include (x => x.Length).
                                Include (x => x.Azimuth).
                                Include (x => x.Grade).
                                Compile ();
        }
        
        public override IDictionary<string, IPropertyMetadata> Properties 
        {
            get
            {
                return properties.Value;
            }
        }

        public override System.Type DomType
        {
            get
            {
                return typeof(StakeoutLineSegmentParameter);
            }
        }

        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IStakeoutLineSegmentParameter);
            }
        }

        public static bool AreEqual (IStakeoutLineSegmentParameter a, IStakeoutLineSegmentParameter b)
        {
            if(!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;
            return StakeoutPointParameterMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual (object a, object b)
        {
            return AreEqual (a as IStakeoutLineSegmentParameter, b as IStakeoutLineSegmentParameter);
        }
       
    	private static Dictionary<string, IPropertyMetadata> CreateProperties ()
		{    	
        	return new Dictionary<string,IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof (StakeoutPointParameter))){
                {"FeatureId", new PropertyMetadata< IStakeoutLineSegmentParameter, System.String >("FeatureId", measure: null, checkedConstraints: null, enforcedConstraints: null) },
                {"StartPointId", new PropertyMetadata< IStakeoutLineSegmentParameter, System.String >("StartPointId", measure: null, checkedConstraints: null, enforcedConstraints: null) },
                {"StartPosition", new PropertyMetadata< IStakeoutLineSegmentParameter, IPosition >("StartPosition", new Ordinate(), checkedConstraints: null, enforcedConstraints: null) },
                {"EndPointId", new PropertyMetadata< IStakeoutLineSegmentParameter, System.String >("EndPointId", measure: null, checkedConstraints: null, enforcedConstraints: null) },
                {"EndPosition", new PropertyMetadata< IStakeoutLineSegmentParameter, IPosition >("EndPosition", new Ordinate(), checkedConstraints: null, enforcedConstraints: null) },
                {"Length", new PropertyMetadata< IStakeoutLineSegmentParameter, System.Double >("Length", new Distance(), checkedConstraints: null, enforcedConstraints: null) },
                {"Azimuth", new PropertyMetadata< IStakeoutLineSegmentParameter, System.Double >("Azimuth", new Angle(true), checkedConstraints: null, enforcedConstraints: null) },
                {"Grade", new PropertyMetadata< IStakeoutLineSegmentParameter, System.Double >("Grade", new Angle(true), checkedConstraints: null, enforcedConstraints: null) }
            };
		}
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IStakeoutLineSegmentParameter> EqualsBuilder;
    }
}
