using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSIntervalMetadata : MetadataObject
    {
        #region Properties
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }
        #endregion // Properties

        #region Methods & Constructors
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "Reference", new PropertyMetadata<IGNSSInterval, Alrinor.Sprout.Math.Units.GPSTime>("Reference", new Alrinor.Sprout.Model.Measures.GPSTime(), CheckedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Units.GPSTime>.Empty, false) },
                { "LoggingRate", new PropertyMetadata<IGNSSInterval, System.TimeSpan>("LoggingRate", new Alrinor.Sprout.Model.Measures.TimeSpan(TimeSpanFormat.sec), CheckedConstraints<System.TimeSpan>.Empty, EnforcedConstraints<System.TimeSpan>.Empty, false) },
                { "OccupationKind", new PropertyMetadata<IGNSSInterval, OccupationKind>("OccupationKind", null, CheckedConstraints<OccupationKind>.Empty, EnforcedConstraints<OccupationKind>.Empty, false) },
                { "Track", new PropertyMetadata<IGNSSInterval, IGNSSTrack>("Track", null, CheckedConstraints<IGNSSTrack>.Empty, EnforcedConstraints<IGNSSTrack>.Empty, false) },
                { "TechnicalPoint", new PropertyMetadata<IGNSSInterval, ITechnicalPoint>("TechnicalPoint", null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false) },
                { "OffsetN", new PropertyMetadata<IGNSSInterval, double>("OffsetN", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "OffsetE", new PropertyMetadata<IGNSSInterval, double>("OffsetE", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "OffsetZ", new PropertyMetadata<IGNSSInterval, double>("OffsetZ", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "AntennaHeightKind", new PropertyMetadata<IGNSSInterval, AntennaHeightKind>("AntennaHeightKind", null, CheckedConstraints<AntennaHeightKind>.Empty, EnforcedConstraints<AntennaHeightKind>.Empty, false) },
                { "HeightOffset", new PropertyMetadata<IGNSSInterval, System.TimeSpan>("HeightOffset", new Alrinor.Sprout.Model.Measures.TimeSpan(TimeSpanFormat.sec), CheckedConstraints<System.TimeSpan>.Empty, EnforcedConstraints<System.TimeSpan>.Empty, false) },
                { "AzimuthOffset", new PropertyMetadata<IGNSSInterval, double>("AzimuthOffset", new Alrinor.Sprout.Model.Measures.Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Meteo", new PropertyMetadata<IGNSSInterval, List<IMeteoSensor>>("Meteo", null, CheckedConstraints<List<IMeteoSensor>>.Empty, EnforcedConstraints<List<IMeteoSensor>>.Empty, false) },
                { "Tilt", new PropertyMetadata<IGNSSInterval, List<ITiltSensor>>("Tilt", null, CheckedConstraints<List<ITiltSensor>>.Empty, EnforcedConstraints<List<ITiltSensor>>.Empty, false) }
            };
        }
        #endregion // Methods & Constructors
        #region Properties (MetadataObject)
        public override Type DomType { get { return typeof(GNSSInterval); } }
        public override Type InterfaceType { get { return typeof(IGNSSInterval); } }
        internal static GNSSIntervalMetadata Instance = new GNSSIntervalMetadata();
        #endregion // Properties (MetadataObject)

        #region Methods
        private static EqualsBuilder<IGNSSInterval> EqualsBuilder = new EqualsBuilder<IGNSSInterval>()
            .GenerateFrom<IGNSSInterval>(GNSSIntervalMetadata.Instance)
            .Compile();

        public static bool AreEqual(IGNSSInterval a, IGNSSInterval b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSInterval, b as IGNSSInterval);
        }
        #endregion // Methods
    }
}
