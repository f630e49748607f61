namespace Alrinor.Sprout.Dom.Stakeout.Applications {
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using MetadataObject = Alrinor.Sprout.Model.MetadataObject;
    using MetadataTypeAttribute = Alrinor.Sprout.Model.MetadataTypeAttribute;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.SerializableAttribute()]
    public sealed class RoadXSlopeStakeoutResultMetadata : MetadataObject {
        
        private static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        private static Alrinor.Sprout.Utility.EqualsBuilder<IRoadXSlopeStakeoutResult> EqualsBuilder;

        static RoadXSlopeStakeoutResultMetadata()
        {
            properties = new System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IRoadXSlopeStakeoutResult>().Compile();
        }

        private static RoadXSlopeStakeoutResultMetadata _instance;

        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }
        
        public override System.Type DomType {
            get {
                return typeof(RoadXSlopeStakeoutResult);
            }
        }
        
        public override System.Type InterfaceType {
            get {
                return typeof(IRoadXSlopeStakeoutResult);
            }
        }
        
        public static bool AreEqual(IRoadXSlopeStakeoutResult a, IRoadXSlopeStakeoutResult b) {
            if (!EqualsBuilder.AreInterfaceEqual(a, b)) {
                return false;
            }
            if (!RoadStakeoutResultMetadata.AreEqual(a, b)) {
                return false;
            }
            return RoadXSlopmiviLorResultMetadata.AreEqual(a, b);
        }
        
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual((a as IRoadXSlopeStakeoutResult), (b as IRoadXSlopeStakeoutResult));
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IRoadStakeoutResult), typeof(IRoadXSlopmiviLorResult)));
        }
        
        public RoadXSlopeStakeoutResultMetadata() {
        }
    }
}
