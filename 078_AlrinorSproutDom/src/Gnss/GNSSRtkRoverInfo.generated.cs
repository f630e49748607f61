using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents metadata for the IGNSSRtkRoverInfo type.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification = "Ignore, we just don't have anything else to serialize.")]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSRtkRoverInfoMetadata:MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
        public override Type DomType
        {
            get
            {
                return typeof(GNSSRtkRoverInfo);
            }
        }
        public override Type InterfaceType
        {
            get
            {
                return typeof(IGNSSRtkRoverInfo);
            }
        }
        private static EqualsBuilder<IGNSSRtkRoverInfo> EqualsBuilder=new EqualsBuilder<IGNSSRtkRoverInfo>().Include(p => p.ConfidenceIndicator).Include(p => p.MessageFormat).Include(p => p.NetworkConnection).Include(p => p.ReferenceStationCount).Include(p => p.PositionCount).Include(p => p.IsInsideNetwork).Compile();
        public static bool AreEqual(IGNSSRtkRoverInfo a, IGNSSRtkRoverInfo b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSRtkRoverInfo, b as IGNSSRtkRoverInfo);
        }
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "ConfidenceIndicator", new PropertyMetadata<IGNSSRtkRoverInfo, int>("ConfidenceIndicator", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
                },
                {
                    "MessageFormat", new PropertyMetadata<IGNSSRtkRoverInfo, CorrectionMessageFormat>("MessageFormat", null, CheckedConstraints<CorrectionMessageFormat>.Empty, EnforcedConstraints<CorrectionMessageFormat>.Empty, false)
                },
                {
                    "NetworkConnection", new PropertyMetadata<IGNSSRtkRoverInfo, IGNSSNetworkConnection>("NetworkConnection", null, CheckedConstraints<IGNSSNetworkConnection>.Empty, EnforcedConstraints<IGNSSNetworkConnection>.Empty, false)
                },
                {
                    "ReferenceStationCount", new PropertyMetadata<IGNSSRtkRoverInfo, int>("ReferenceStationCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
                },
                {
                    "PositionCount", new PropertyMetadata<IGNSSRtkRoverInfo, int>("PositionCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
                },
                {
                    "IsInsideNetwork", new PropertyMetadata<IGNSSRtkRoverInfo, bool>("IsInsideNetwork", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
                }
            };
        }
    }
}
