using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSAmbiguityStatisticMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static GNSSAmbiguityStatisticMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            var equalsBuilder = new Utility.EqualsBuilder<IGNSSAmbiguityStatistic>();
            var param = Expression.Parameter(typeof(IGNSSAmbiguityStatistic), "a");
            EqualsBuilder = 
                equalsBuilder
                    .Include(Expression.Lambda<Func<IGNSSAmbiguityStatistic, System.TimeSpan>>(
                        Expression.Property(param, typeof(IGNSSAmbiguityStatistic).GetMethod("get_TimeForIndependentFix", new Type[] { })), param))
                    .Include(Expression.Lambda<Func<IGNSSAmbiguityStatistic, double>>(
                        Expression.Property(param, typeof(IGNSSAmbiguityStatistic).GetMethod("get_PercentageOfFixedAmbiguities", new Type[] { })), param))
                    .Include(Expression.Lambda<Func<IGNSSAmbiguityStatistic, double>>(
                        Expression.Property(param, typeof(IGNSSAmbiguityStatistic).GetMethod("get_PercentageOfNotFixedAmbiguities", new Type[] { })), param))
                    .Include(Expression.Lambda<Func<IGNSSAmbiguityStatistic, double>>(
                        Expression.Property(param, typeof(IGNSSAmbiguityStatistic).GetMethod("get_PercentageOfNotUsedAmbiguities", new Type[] { })), param))
                    .Include(Expression.Lambda<Func<IGNSSAmbiguityStatistic, List<GNSSAmbiguityStatus>>>(
                        Expression.Property(param, typeof(IGNSSAmbiguityStatistic).GetMethod("get_AmbiguityStatus", new Type[] { })), param))
                    .Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(GNSSAmbiguityStatistic); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IGNSSAmbiguityStatistic); }
        }

        private static Utility.EqualsBuilder<IGNSSAmbiguityStatistic> EqualsBuilder { get; set; }

        public static bool AreEqual(IGNSSAmbiguityStatistic a, IGNSSAmbiguityStatistic b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSAmbiguityStatistic, b as IGNSSAmbiguityStatistic);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
            {
                {"TimeForIndependentFix", new PropertyMetadata<IGNSSAmbiguityStatistic, System.TimeSpan>("TimeForIndependentFix", new Model.Measures.TimeSpan(TimeSpanFormat.sec), CheckedConstraints<System.TimeSpan>.Empty, EnforcedConstraints<System.TimeSpan>.Empty, false)},
                {"PercentageOfFixedAmbiguities", new PropertyMetadata<IGNSSAmbiguityStatistic, double>("PercentageOfFixedAmbiguities", new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
                {"PercentageOfNotFixedAmbiguities", new PropertyMetadata<IGNSSAmbiguityStatistic, double>("PercentageOfNotFixedAmbiguities", new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
                {"PercentageOfNotUsedAmbiguities", new PropertyMetadata<IGNSSAmbiguityStatistic, double>("PercentageOfNotUsedAmbiguities", new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)},
                {"AmbiguityStatus", new PropertyMetadata<IGNSSAmbiguityStatistic, List<GNSSAmbiguityStatus>>("AmbiguityStatus", null, CheckedConstraints<List<GNSSAmbiguityStatus>>.Empty, EnforcedConstraints<List<GNSSAmbiguityStatus>>.Empty, false)},
                {"SatelliteAmbiguityStatus", new PropertyMetadata<IGNSSAmbiguityStatistic, Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>>>("SatelliteAmbiguityStatus", null, CheckedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>>>.Empty, EnforcedConstraints<Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>>>.Empty, false)},
                {"AmbiguityNumeration", new PropertyMetadata<IGNSSAmbiguityStatistic, Dictionary<SatelliteSystem, GNSSAmbiguityNumeration>>("AmbiguityNumeration", null, CheckedConstraints<Dictionary<SatelliteSystem, GNSSAmbiguityNumeration>>.Empty, EnforcedConstraints<Dictionary<SatelliteSystem, GNSSAmbiguityNumeration>>.Empty, false)},
                {"AmbiguityFrequencyBandCoverage", new PropertyMetadata<IGNSSAmbiguityStatistic, Dictionary<FrequencyBand, GNSSAmbiguityCoverage>>("AmbiguityFrequencyBandCoverage", null, CheckedConstraints<Dictionary<FrequencyBand, GNSSAmbiguityCoverage>>.Empty, EnforcedConstraints<Dictionary<FrequencyBand, GNSSAmbiguityCoverage>>.Empty, false)},
                {"AmbiguityFrequencyCoverage", new PropertyMetadata<IGNSSAmbiguityStatistic, Dictionary<GNSSFrequency, GNSSAmbiguityCoverage>>("AmbiguityFrequencyCoverage", null, CheckedConstraints<Dictionary<GNSSFrequency, GNSSAmbiguityCoverage>>.Empty, EnforcedConstraints<Dictionary<GNSSFrequency, GNSSAmbiguityCoverage>>.Empty, false)},
            };
        }
    }
}
