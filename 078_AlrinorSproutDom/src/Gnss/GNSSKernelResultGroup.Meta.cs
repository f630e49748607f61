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
    public sealed partial class GNSSKernelResultGroupMetadata : MetadataObject
    {
        
        public GNSSKernelResultGroupMetadata()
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

        public override Type DomType => typeof(GNSSKernelResultGroup);
        public override Type InterfaceType => typeof(IGNSSKernelResultGroup);


        private static EqualsBuilder<IGNSSKernelResultGroup> EqualsBuilder;

        static GNSSKernelResultGroupMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSKernelResultGroup>().Compile();
        }

        public static bool AreEqual(IGNSSKernelResultGroup a, IGNSSKernelResultGroup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSKernelResultGroup, b as IGNSSKernelResultGroup);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { 
				"KernelResults", new PropertyMetadata<IGNSSKernelResultGroup, List<IGNSSKernelResult>>("KernelResults", null, CheckedConstraints<List<IGNSSKernelResult>>.Empty, EnforcedConstraints<List<IGNSSKernelResult>>.Empty, false)
                }

            };
        }

        private static GNSSKernelResultGroupMetadata instance;
    }
}
