namespace Alrinor.Sprout.Dom.Gnss {
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    
    
    /// <summary>
    /// Class to provide meta data for <see cref="GNSSProposedBaseline"/>.
    /// </summary>
    [SerializableAttribute()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSProposedBaselineMetadata : MetadataObject {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        private static EqualsBuilder<IGNSSProposedBaseline> EqualsBuilder;
        
        static GNSSProposedBaselineMetadata() {
            EqualsBuilder = new EqualsBuilder<IGNSSProposedBaseline>().Include((a) => a.Position).Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
        
        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }
        
        public override Type DomType {
            get {
                return typeof(GNSSProposedBaseline);
            }
        }
        
        public override Type InterfaceType {
            get {
                return typeof(IGNSSProposedBaseline);
            }
        }
        
        public static bool AreEqual(IGNSSProposedBaseline a, IGNSSProposedBaseline b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual((a as IGNSSProposedBaseline), (b as IGNSSProposedBaseline));
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata> {
                {
                    nameof(IGNSSProposedBaseline.Position),
                    new PropertyMetadata<IGNSSProposedBaseline, IGNSSPosition>(nameof(IGNSSProposedBaseline.Position), null, CheckedConstraints<IGNSSPosition>.Empty, EnforcedConstraints<IGNSSPosition>.Empty, false)},
                {
                    nameof(IGNSSProposedBaseline.ProcessingTool),
                    new PropertyMetadata<IGNSSProposedBaseline, ProcessingTool>(nameof(IGNSSProposedBaseline.ProcessingTool), null, CheckedConstraints<ProcessingTool>.Empty, EnforcedConstraints<ProcessingTool>.Empty, false)}};
        }
    }
}
