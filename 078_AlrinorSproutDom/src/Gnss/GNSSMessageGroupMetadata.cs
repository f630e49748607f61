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
                { "Almanacs", new PropertyMetadata<IGNSSMessageGroup, List<IGpsAlmanac>>("Almanacs", null, CheckedConstraints<List<IGpsAlmanac>>.Empty, EnforcedConstraints<List<IGpsAlmanac>>.Empty, false) },
                { "Ephemerides", new PropertyMetadata<IGNSSMessageGroup, List<IGpsEphemeris>>("Ephemerides", null, CheckedConstraints<List<IGpsEphemeris>>.Empty, EnforcedConstraints<List<IGpsEphemeris>>.Empty, false) },
                { "IonoUtc", new PropertyMetadata<IGNSSMessageGroup, List<IGpsIonoUtc>>("IonoUtc", null, CheckedConstraints<List<IGpsIonoUtc>>.Empty, EnforcedConstraints<List<IGpsIonoUtc>>.Empty, false) },
                { "GlonassAlmanacs", new PropertyMetadata<IGNSSMessageGroup, List<IGlonassAlmanac>>("GlonassAlmanacs", null, CheckedConstraints<List<IGlonassAlmanac>>.Empty, EnforcedConstraints<List<IGlonassAlmanac>>.Empty, false) },
                { "GlonassEphemerides", new PropertyMetadata<IGNSSMessageGroup, List<IGlonassEphemeris>>("GlonassEphemerides", null, CheckedConstraints<List<IGlonassEphemeris>>.Empty, EnforcedConstraints<List<IGlonassEphemeris>>.Empty, false) },
                { "GlonassClocks", new PropertyMetadata<IGNSSMessageGroup, List<IGlonassClock>>("GlonassClocks", null, CheckedConstraints<List<IGlonassClock>>.Empty, EnforcedConstraints<List<IGlonassClock>>.Empty, false) },
                { "GalileoAlmanacs", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoAlmanac>>("GalileoAlmanacs", null, CheckedConstraints<List<IGalileoAlmanac>>.Empty, EnforcedConstraints<List<IGalileoAlmanac>>.Empty, false) },
                { "GalileoEphemerides", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoEphemeris>>("GalileoEphemerides", null, CheckedConstraints<List<IGalileoEphemeris>>.Empty, EnforcedConstraints<List<IGalileoEphemeris>>.Empty, false) },
                { "GalileoClocks", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoClock>>("GalileoClocks", null, CheckedConstraints<List<IGalileoClock>>.Empty, EnforcedConstraints<List<IGalileoClock>>.Empty, false) },
                { "GalileoIono", new PropertyMetadata<IGNSSMessageGroup, List<IGalileoIono>>("GalileoIono", null, CheckedConstraints<List<IGalileoIono>>.Empty, EnforcedConstraints<List<IGalileoIono>>.Empty, false) },
                { "BeidouAlmanacs", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouAlmanac>>("BeidouAlmanacs", null, CheckedConstraints<List<IBeidouAlmanac>>.Empty, EnforcedConstraints<List<IBeidouAlmanac>>.Empty, false) },
                { "BeidouEphemerides", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouEphemeris>>("BeidouEphemerides", null, CheckedConstraints<List<IBeidouEphemeris>>.Empty, EnforcedConstraints<List<IBeidouEphemeris>>.Empty, false) },
                { "BeidouClocks", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouClock>>("BeidouClocks", null, CheckedConstraints<List<IBeidouClock>>.Empty, EnforcedConstraints<List<IBeidouClock>>.Empty, false) },
                { "BeidouIono", new PropertyMetadata<IGNSSMessageGroup, List<IBeidouIono>>("BeidouIono", null, CheckedConstraints<List<IBeidouIono>>.Empty, EnforcedConstraints<List<IBeidouIono>>.Empty, false) },
                { "QzssAlmanacs", new PropertyMetadata<IGNSSMessageGroup, List<IQzssAlmanac>>("QzssAlmanacs", null, CheckedConstraints<List<IQzssAlmanac>>.Empty, EnforcedConstraints<List<IQzssAlmanac>>.Empty, false) },
                { "QzssEphemerides", new PropertyMetadata<IGNSSMessageGroup, List<IQzssEphemeris>>("QzssEphemerides", null, CheckedConstraints<List<IQzssEphemeris>>.Empty, EnforcedConstraints<List<IQzssEphemeris>>.Empty, false) },
                { "QzssIonoUtc", new PropertyMetadata<IGNSSMessageGroup, List<IQzssIonoUtc>>("QzssIonoUtc", null, CheckedConstraints<List<IQzssIonoUtc>>.Empty, EnforcedConstraints<List<IQzssIonoUtc>>.Empty, false) },
                { "PreciseEph", new PropertyMetadata<IGNSSMessageGroup, List<IGNSSPreciseEphemeris>>("PreciseEph", null, CheckedConstraints<List<IGNSSPreciseEphemeris>>.Empty, EnforcedConstraints<List<IGNSSPreciseEphemeris>>.Empty, false) },
                { "GnssGlobalRegionalIono", new PropertyMetadata<IGNSSMessageGroup, List<IGNSSGlobalRegionalIonoModel>>("GnssGlobalRegionalIono", null, CheckedConstraints<List<IGNSSGlobalRegionalIonoModel>>.Empty, EnforcedConstraints<List<IGNSSGlobalRegionalIonoModel>>.Empty, false) },
            };
        }
    }
}
