namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSPlanningParametersMetadata : MetadataObject
    {
        private static readonly Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(new Func<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(GNSSPlanningParametersMetadata.CreateProperties));
        private static readonly Alrinor.Sprout.Utility.EqualsBuilder<IGNSSPlanningParameters> EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IGNSSPlanningParameters>().Map<Alrinor.Sprout.Math.Units.GPSTime>(p => p.Epoch).Map<System.TimeSpan>(p => p.Duration).Map<double>(p => p.CutOffAngle).Map<System.Collections.Generic.List<IGNSSMessageGroup>>(p => p.MessageGroups).Map<SatelliteSystem>(p => p.SatelliteSystem).Map<System.Collections.Generic.ISet<GNSSSatelliteId>>(p => p.DisabledSatellites).Map<IGNSSPlanningSite>(p => p.Site).Map<System.Collections.Generic.List<IGNSSPlanningSite>>(p => p.SecondarySites);

        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties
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
                return typeof(GNSSPlanningParameters);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IGNSSPlanningParameters);
            }
        }

        public static bool AreEqual(IGNSSPlanningParameters a, IGNSSPlanningParameters b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSPlanningParameters, b as IGNSSPlanningParameters);
        }

        private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new System.Collections.Generic.Dictionary<string, IPropertyMetadata> { { GetString(3732), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, Alrinor.Sprout.Math.Units.GPSTime>(GetString(3732), (Alrinor.Sprout.Model.Measures.MeasureBase) new Alrinor.Sprout.Model.Measures.GPSTime(), Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false) }, { GetString(41550), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, System.TimeSpan>(GetString(41550), (Alrinor.Sprout.Model.Measures.MeasureBase) new Alrinor.Sprout.Model.Measures.TimeSpan((Alrinor.Sprout.Model.Measures.TimeSpanFormat) 1), Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.TimeSpan>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.TimeSpan>.Empty, false) }, { GetString(55116), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, double>(GetString(55116), (Alrinor.Sprout.Model.Measures.MeasureBase) new Alrinor.Sprout.Model.Measures.Angle(true), Alrinor.Sprout.Model.Constraints.CheckedConstraints<double>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<double>.Empty, false) }, { GetString(55142), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, System.Collections.Generic.List<IGNSSMessageGroup>>(GetString(55142), (Alrinor.Sprout.Model.Measures.MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.List<IGNSSMessageGroup>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.List<IGNSSMessageGroup>>.Empty, false) }, { GetString(1428), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, SatelliteSystem>(GetString(1428), (Alrinor.Sprout.Model.Measures.MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<SatelliteSystem>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<SatelliteSystem>.Empty, false) }, { GetString(55172), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, System.Collections.Generic.ISet<GNSSSatelliteId>>(GetString(55172), (Alrinor.Sprout.Model.Measures.MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.ISet<GNSSSatelliteId>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.ISet<GNSSSatelliteId>>.Empty, false) }, { GetString(55212), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, IGNSSPlanningSite>(GetString(55212), (Alrinor.Sprout.Model.Measures.MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<IGNSSPlanningSite>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<IGNSSPlanningSite>.Empty, false) }, { GetString(55224), (IPropertyMetadata) new Alrinor.Sprout.Model.PropertyMetadata<IGNSSPlanningParameters, System.Collections.Generic.List<IGNSSPlanningSite>>(GetString(55224), (Alrinor.Sprout.Model.Measures.MeasureBase) null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.List<IGNSSPlanningSite>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.List<IGNSSPlanningSite>>.Empty, false) } };
        }

        private static string GetString(int id)
        {
            // The hidden-string table is not in the repository (its stand-in yields ""); the id keeps the keys apart.
            var name = (string) l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
            return string.IsNullOrEmpty(name) ? "#" + id : name;
        }
    }
}
