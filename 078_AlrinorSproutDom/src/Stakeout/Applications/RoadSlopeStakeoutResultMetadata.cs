namespace Alrinor.Sprout.Dom.Stakeout.Applications {
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using MetadataObject = Alrinor.Sprout.Model.MetadataObject;
    using MetadataTypeAttribute = Alrinor.Sprout.Model.MetadataTypeAttribute;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.SerializableAttribute()]
    public sealed class RoadSlopeStakeoutResultMetadata : MetadataObject {
        
        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        
        private static Alrinor.Sprout.Utility.EqualsBuilder<IRoadSlopeStakeoutResult> EqualsBuilder;

        private static RoadSlopeStakeoutResultMetadata _instance;
        
        static RoadSlopeStakeoutResultMetadata() {
            {
                EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IRoadSlopeStakeoutResult>().Include((Expression<System.Func<IRoadSlopeStakeoutResult, IPosition>>)(v => v.DesignPosition)).Compile();
                properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            }
        }
        
        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }
        
        public override System.Type DomType {
            get {
                return typeof(RoadSlopeStakeoutResult);
            }
        }
        
        public override System.Type InterfaceType {
            get {
                return typeof(IRoadSlopeStakeoutResult);
            }
        }

        public static bool AreEqual(IRoadSlopeStakeoutResult a, IRoadSlopeStakeoutResult b) {
            if (!EqualsBuilder.AreInterfaceEqual(a, b)) {
                return false;
            }
            if (!RoadStakeoutResultMetadata.AreEqual(a, b)) {
                return false;
            }
            return RoadSlopmiviLorResultMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual((a as IRoadSlopeStakeoutResult), (b as IRoadSlopeStakeoutResult));
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IRoadStakeoutResult), typeof(IRoadSlopmiviLorResult)));
        }
        
        public RoadSlopeStakeoutResultMetadata() {
        }
    }
}
