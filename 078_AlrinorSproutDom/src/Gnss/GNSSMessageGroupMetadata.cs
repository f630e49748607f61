using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model.Constraints;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSMessageGroupMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());
        private static Utility.EqualsBuilder<IGNSSMessageGroup> EqualsBuilder;

        static GNSSMessageGroupMetadata()
        {
            EqualsBuilder = new Utility.EqualsBuilder<IGNSSMessageGroup>().Compile();
        }
        private static GNSSMessageGroupMetadata instance;

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType { get { return typeof(GNSSMessageGroup); } }

        public override Type InterfaceType { get { return typeof(IGNSSMessageGroup); } }

        public static bool AreEqual(IGNSSMessageGroup a, IGNSSMessageGroup b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return GroupableMetadata.AreEqual(a, b);
            }

            return false;
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSMessageGroup, b as IGNSSMessageGroup);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(GroupableMetadata), }))
            {
                { "GpsAlmanac", new PropertyMetadata<IGNSSMessageGroup, List<IGpsAlmanac>>("GpsAlmanac", null, CheckedConstraints<List<IGpsAlmanac>>.Empty, EnforcedConstraints<List<IGpsAlmanac>>.Empty, false) },
                { "GpsEphemeris", new PropertyMetadata<IGNSSMessageGroup, List<IGpsEphemeris>>("GpsEphemeris", null, CheckedConstraints<List<IGpsEphemeris>>.Empty, EnforcedConstraints<List<IGpsEphemeris>>.Empty, false) },
                { "GpsIonoUtc", new PropertyMetadata<IGNSSMessageGroup, List<IGpsIonoUtc>>("GpsIonoUtc", null, CheckedConstraints<List<IGpsIonoUtc>>.Empty, EnforcedConstraints<List<IGpsIonoUtc>>.Empty, false) },
                { "GlonassAlmanac", new PropertyMetadata<IGNSSMessageGroup, List<IGlonassAlmanac>>("GlonassAlmanac", null, CheckedConstraints<List<IGlonassAlmanac>>.Empty, EnforcedConstraints<List<IGlonassAlmanac>>.Empty, false) },
                { "GlonassEphemeris", new PropertyMetadata<IGNSSMessageGroup, List<IGlonassEphemeris>>("GlonassEphemeris", null, CheckedConstraints<List<IGlonassEphemeris>>.Empty, EnforcedConstraints<List<IGlonassEphemeris>>.Empty, false) },
                { "GlonassClock", new PropertyMetadata<IGNSSMessageGroup, List<IGlonassClock>>("GlonassClock", null, CheckedConstraints<List<IGlonassClock>>.Empty, EnforcedConstraints<List<IGlonassClock>>.Empty, false) },
                { "GalileoAlmanac", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoAlmanac>>("GalileoAlmanac", null, CheckedConstraints<List<IGalileoAlmanac>>.Empty, EnforcedConstraints<List<IGalileoAlmanac>>.Empty, false) },
                { "GalileoEphemeris", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoEphemeris>>("GalileoEphemeris", null, CheckedConstraints<List<IGalileoEphemeris>>.Empty, EnforcedConstraints<List<IGalileoEphemeris>>.Empty, false) },
                { "GalileoClock", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoClock>>("GalileoClock", null, CheckedConstraints<List<IGalileoClock>>.Empty, EnforcedConstraints<List<IGalileoClock>>.Empty, false) },
                { "GalileoIono", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoIono>>("GalileoIono", null, CheckedConstraints<List<IGalileoIono>>.Empty, EnforcedConstraints<List<IGalileoIono>>.Empty, false) },
                { "BeidouAlmanac", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouAlmanac>>("BeidouAlmanac", null, CheckedConstraints<List<IBeidouAlmanac>>.Empty, EnforcedConstraints<List<IBeidouAlmanac>>.Empty, false) },
                { "BeidouEphemeris", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouEphemeris>>("BeidouEphemeris", null, CheckedConstraints<List<IBeidouEphemeris>>.Empty, EnforcedConstraints<List<IBeidouEphemeris>>.Empty, false) },
                { "BeidouClock", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouClock>>("BeidouClock", null, CheckedConstraints<List<IBeidouClock>>.Empty, EnforcedConstraints<List<IBeidouClock>>.Empty, false) },
                { "BeidouIono", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouIono>>("BeidouIono", null, CheckedConstraints<List<IBeidouIono>>.Empty, EnforcedConstraints<List<IBeidouIono>>.Empty, false) },
                { "QzssAlmanac", new PropertyMetadata<IGNSSMessageGroup, List<IQzssAlmanac>>("QzssAlmanac", null, CheckedConstraints<List<IQzssAlmanac>>.Empty, EnforcedConstraints<List<IQzssAlmanac>>.Empty, false) },
                { "QzssEphemeris", new PropertyMetadata<IGNSSMessageGroup, List<IQzssEphemeris>>("QzssEphemeris", null, CheckedConstraints<List<IQzssEphemeris>>.Empty, EnforcedConstraints<List<IQzssEphemeris>>.Empty, false) },
                { "QzssIonoUtc", new PropertyMetadata<IGNSSMessageGroup, List<IQzssIonoUtc>>("QzssIonoUtc", null, CheckedConstraints<List<IQzssIonoUtc>>.Empty, EnforcedConstraints<List<IQzssIonoUtc>>.Empty, false) },
                { "PreciseEphemeris", new PropertyMetadata<IGNSSMessageGroup, List<IGNSSPreciseEphemeris>>("PreciseEphemeris", null, CheckedConstraints<List<IGNSSPreciseEphemeris>>.Empty, EnforcedConstraints<List<IGNSSPreciseEphemeris>>.Empty, false) },
                { "GlobalRegionalIonoModels", new PropertyMetadata<IGNSSMessageGroup, List<IGNSSGlobalRegionalIonoModel>>("GlobalRegionalIonoModels", null, CheckedConstraints<List<IGNSSGlobalRegionalIonoModel>>.Empty, EnforcedConstraints<List<IGNSSGlobalRegionalIonoModel>>.Empty, false) },
            };
        }
    }
}
