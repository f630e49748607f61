using System;
using System.Collections.Generic;

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSPppMeasurementInfoMetadata : MetadataObject
    {


        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<IGNSSPppMeasurementInfo> EqualsBuilder = new EqualsBuilder<IGNSSPppMeasurementInfo>()
                .HasInterfaceProperty(x => x.GNSSInstrumentSetup)
                .HasInterfaceProperty(x => x.StartOfOccupation)
                .HasInterfaceProperty(x => x.OccupationTime)
                .HasInterfaceProperty(x => x.OccupationKind)
                .HasInterfaceProperty(x => x.OccupationMode)
                .HasInterfaceProperty(x => x.AntennaCarrierOffset)
                .HasInterfaceProperty(x => x.AntennaHeight)
                .HasInterfaceProperty(x => x.AntennaHeightOffset)
                .HasInterfaceProperty(x => x.AntennaHeightKind)
                .HasInterfaceProperty(x => x.SystemUsed)
                .HasInterfaceProperty(x => x.SystemUsedToFix)
                .HasInterfaceProperty(x => x.DOP)
                .HasInterfaceProperty(x => x.GpsSvInfo)
                .HasInterfaceProperty(x => x.GlonassSvInfo)
                .HasInterfaceProperty(x => x.GalileoSvInfo)
                .HasInterfaceProperty(x => x.BeidouSvInfo)
                .HasInterfaceProperty(x => x.QzssSvInfo)
                .HasInterfaceProperty(x => x.AntennaInfo)
                .HasInterfaceProperty(x => x.InstrumentInfo)
                .HasInterfaceProperty(x => x.IsTiltCompensated)
                .HasInterfaceProperty(x => x.AttitudeInfo)
                .HasInterfaceProperty(x => x.Velocity)
                ;

        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(GNSSPppMeasurementInfo);
        public override Type InterfaceType => typeof(IGNSSPppMeasurementInfo);

        public static bool AreEqual(IGNSSPppMeasurementInfo a, IGNSSPppMeasurementInfo b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual((a as IGNSSPppMeasurementInfo), (b as IGNSSPppMeasurementInfo));
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "PosAutoRecordInterval", new PropertyMetadata<IGNSSPppMeasurementInfo, string>("PosAutoRecordInterval", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "StartOfOccupation", new PropertyMetadata<IGNSSPppMeasurementInfo, Alrinor.Sprout.Math.Units.GPSTime>("StartOfOccupation", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false) },
                { "UTCDeltaTime", new PropertyMetadata<IGNSSPppMeasurementInfo, System.TimeSpan>("UTCDeltaTime", new Alrinor.Sprout.Model.Measures.TimeSpan(TimeSpanFormat.sec), CheckedConstraints<System.TimeSpan>.Empty, EnforcedConstraints<System.TimeSpan>.Empty, false) },
                { "OccupationKind", new PropertyMetadata<IGNSSPppMeasurementInfo, OccupationKind>("OccupationKind", null, CheckedConstraints<OccupationKind>.Empty, EnforcedConstraints<OccupationKind>.Empty, false) },
                { "OccupationMode", new PropertyMetadata<IGNSSPppMeasurementInfo, OccupationMode>("OccupationMode", null, CheckedConstraints<OccupationMode>.Empty, EnforcedConstraints<OccupationMode>.Empty, false) },
                { "AccuracyLimit", new PropertyMetadata<IGNSSPppMeasurementInfo, double>("AccuracyLimit", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "PpkMaxResidual", new PropertyMetadata<IGNSSPppMeasurementInfo, double>("PpkMaxResidual", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "MaxHrms", new PropertyMetadata<IGNSSPppMeasurementInfo, double>("MaxHrms", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "AntennaHeightKind", new PropertyMetadata<IGNSSPppMeasurementInfo, AntennaHeightKind>("AntennaHeightKind", null, CheckedConstraints<AntennaHeightKind>.Empty, EnforcedConstraints<AntennaHeightKind>.Empty, false) },
                { "SatelliteSystem", new PropertyMetadata<IGNSSPppMeasurementInfo, SatelliteSystem>("SatelliteSystem", null, CheckedConstraints<SatelliteSystem>.Empty, EnforcedConstraints<SatelliteSystem>.Empty, false) },
                { "EphemerisSource", new PropertyMetadata<IGNSSPppMeasurementInfo, SatelliteSystem>("EphemerisSource", null, CheckedConstraints<SatelliteSystem>.Empty, EnforcedConstraints<SatelliteSystem>.Empty, false) },
                { "DOP", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSDOP>("DOP", null, CheckedConstraints<IGNSSDOP>.Empty, EnforcedConstraints<IGNSSDOP>.Empty, false) },
                { "BasePosition", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSSvInfo>("BasePosition", null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false) },
                { "CalculationInfo", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSSvInfo>("CalculationInfo", null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false) },
                { "AntennaInfo", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSSvInfo>("AntennaInfo", null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false) },
                { "InstrumentInfo", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSSvInfo>("InstrumentInfo", null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false) },
                { "DataCollected", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSSvInfo>("DataCollected", null, CheckedConstraints<IGNSSSvInfo>.Empty, EnforcedConstraints<IGNSSSvInfo>.Empty, false) },
                { "Solution", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSAntennaInfo>("Solution", null, CheckedConstraints<IGNSSAntennaInfo>.Empty, EnforcedConstraints<IGNSSAntennaInfo>.Empty, false) },
                { "Refraction", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSInstrumentInfo>("Refraction", null, CheckedConstraints<IGNSSInstrumentInfo>.Empty, EnforcedConstraints<IGNSSInstrumentInfo>.Empty, false) },
                { "Error", new PropertyMetadata<IGNSSPppMeasurementInfo, bool>("Error", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "ErrorMessage", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSAttitudeInfo>("ErrorMessage", null, CheckedConstraints<IGNSSAttitudeInfo>.Empty, EnforcedConstraints<IGNSSAttitudeInfo>.Empty, false) },
                { "Velocity", new PropertyMetadata<IGNSSPppMeasurementInfo, IGNSSVelocity>("Velocity", null, CheckedConstraints<IGNSSVelocity>.Empty, EnforcedConstraints<IGNSSVelocity>.Empty, false) },
                };
        }

        public GNSSPppMeasurementInfoMetadata()
            : base()
        {
        }
    }
}
