namespace Alrinor.Sprout.Dom.Tps
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable]
    public sealed class TPSInstrumentInfoMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(TPSInstrumentInfoMetadata.CreateProperties));
        private static EqualsBuilder<ITPSInstrumentInfo> EqualsBuilder = new EqualsBuilder<ITPSInstrumentInfo>().Include<System.DateTime>(p0 => p0.Created).Include<string>(p0 => p0.Manufacturer).Include<string>(p0 => p0.Name).Include<string>(p0 => p0.Type).Include<string>(p0 => p0.Family).Include<string>(p0 => p0.SerialNumber).Include<VersionInfo>(p0 => p0.FirmwareVersion).Include<string>(p0 => p0.EDMSerialNumber).Include<VersionInfo>(p0 => p0.EDMFirmwareVersion).Include<VersionInfo>(p0 => p0.ATRFirmwareVersion).Include<VersionInfo>(p0 => p0.PowerSearchFirmwareVersion).Include<double>(p0 => p0.HorizontalAngleAccuracy).Include<double>(p0 => p0.VerticalAngleAccuracy).Compile();

        public static bool AreEqual(ITPSInstrumentInfo a, ITPSInstrumentInfo b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSInstrumentInfo, b as ITPSInstrumentInfo);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata> { { 
            "Created"     , new PropertyMetadata<ITPSInstrumentInfo, System.DateTime>(
            "Created"
                                    , new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateOnly), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) } , { 
            "Manufacturer"     , new PropertyMetadata<ITPSInstrumentInfo, string>(
            "Manufacturer"
                                    , null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) } , { 
            "Name"     , new PropertyMetadata<ITPSInstrumentInfo, string>(
            "Name"
                                    , null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) } , { 
            "Type"     , new PropertyMetadata<ITPSInstrumentInfo, string>(
            "Type"
                                    , null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) } , { 
            "Family"     , new PropertyMetadata<ITPSInstrumentInfo, string>(
            "Family"
                                    , null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) } , { 
            "SerialNumber"     , new PropertyMetadata<ITPSInstrumentInfo, string>(
            "SerialNumber"
                                    , null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) } , { 
            "FirmwareVersion"     , new PropertyMetadata<ITPSInstrumentInfo, VersionInfo>(
            "FirmwareVersion"
                                    , null, CheckedConstraints<VersionInfo>.Empty, EnforcedConstraints<VersionInfo>.Empty, false) } , { 
            "EDMSerialNumber"     , new PropertyMetadata<ITPSInstrumentInfo, string>(
            "EDMSerialNumber"
                                    , null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) } , { 
            "EDMFirmwareVersion"     , new PropertyMetadata<ITPSInstrumentInfo, VersionInfo>(
            "EDMFirmwareVersion"
                                    , null, CheckedConstraints<VersionInfo>.Empty, EnforcedConstraints<VersionInfo>.Empty, false) } , { 
            "ATRFirmwareVersion"     , new PropertyMetadata<ITPSInstrumentInfo, VersionInfo>(
            "ATRFirmwareVersion"
                                    , null, CheckedConstraints<VersionInfo>.Empty, EnforcedConstraints<VersionInfo>.Empty, false) } , { 
            "PowerSearchFirmwareVersion"     , new PropertyMetadata<ITPSInstrumentInfo, VersionInfo>(
            "PowerSearchFirmwareVersion"
                                    , null, CheckedConstraints<VersionInfo>.Empty, EnforcedConstraints<VersionInfo>.Empty, false) } , { 
            "HorizontalAngleAccuracy"     , new PropertyMetadata<ITPSInstrumentInfo, double>(
            "HorizontalAngleAccuracy"
                                    , new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) } , { 
            "VerticalAngleAccuracy"     , new PropertyMetadata<ITPSInstrumentInfo, double>(
            "VerticalAngleAccuracy"
                                    , new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) } };
        }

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
                return typeof(TPSInstrumentInfo);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(ITPSInstrumentInfo);
            }
        }
    }
}
