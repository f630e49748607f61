/*
 * Describes the GNSS observations record for the model layer: the properties it carries, their
 * defaults and constraints, and how two IGNSSObservations values compare. The static constructor
 * compiles the equality builder at once, but the property table waits behind a Lazy until
 * Properties is first read. AreEqual and AreInterfaceEqual both lead into that one builder.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

using GPSTime = Alrinor.Sprout.Math.Units.GPSTime;

namespace Alrinor.Sprout.Dom.Gnss
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.SerializableAttribute()]
    public sealed class GNSSObservationsMetadata : MetadataObject
    {
        #region Constants
        /// <summary>
        /// Holds known values for the DataFormat property; only one is defined here.
        /// </summary>
        public static class DataFormat
        {
            public const string PPI = "PPI";
        }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Only the fields listed here take part in AreEqual: Satellites and BlobData are
        /// described below but never compared, so two records differing only there count as equal.
        /// </summary>
        static GNSSObservationsMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSObservations>()
                .Include(o => o.DataFormat)
                .Include(o => o.FirstEpoch)
                .Include(o => o.LastEpoch)
                .Include(o => o.EpochCount)
                .Include(o => o.ByteCount)
                .Include(o => o.System)
                .Include(o => o.BlobKeys)
                .Compile();

            // A Lazy created with a factory uses the default thread-safe mode, so CreateProperties
            // runs at most once even when several threads read Properties for the first time
            // together.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();

            // DataFormat is the only property with a checked constraint, a non-null check; none of
            // the nine entries has enforced constraints, and each passes false as its last
            // argument.
            properties.Add("DataFormat", new PropertyMetadata<IGNSSObservations, string>("DataFormat", null, new CheckedConstraints<string>(new NotNullConstraint()), EnforcedConstraints<string>.Empty, false));
            // The type argument resolves to the Math.Units GPSTime through the alias above, but
            // the default is built as Model.Measures.GPSTime; the two epoch entries are the only
            // ones with a non-null default.
            properties.Add("FirstEpoch", new PropertyMetadata<IGNSSObservations, GPSTime>("FirstEpoch", new Model.Measures.GPSTime(), CheckedConstraints<GPSTime>.Empty, EnforcedConstraints<GPSTime>.Empty, false));
            properties.Add("LastEpoch", new PropertyMetadata<IGNSSObservations, GPSTime>("LastEpoch", new Model.Measures.GPSTime(), CheckedConstraints<GPSTime>.Empty, EnforcedConstraints<GPSTime>.Empty, false));
            properties.Add("EpochCount", new PropertyMetadata<IGNSSObservations, int>("EpochCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add("ByteCount", new PropertyMetadata<IGNSSObservations, int>("ByteCount", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add("System", new PropertyMetadata<IGNSSObservations, SatelliteSystem>("System", null, CheckedConstraints<SatelliteSystem>.Empty, EnforcedConstraints<SatelliteSystem>.Empty, false));
            properties.Add("Satellites", new PropertyMetadata<IGNSSObservations, ISet<GNSSSatelliteId>>("Satellites", null, CheckedConstraints<ISet<GNSSSatelliteId>>.Empty, EnforcedConstraints<ISet<GNSSSatelliteId>>.Empty, false));
            properties.Add("BlobData", new PropertyMetadata<IGNSSObservations, byte[]>("BlobData", null, CheckedConstraints<byte[]>.Empty, EnforcedConstraints<byte[]>.Empty, false));
            properties.Add("BlobKeys", new PropertyMetadata<IGNSSObservations, List<string>>("BlobKeys", null, CheckedConstraints<List<string>>.Empty, EnforcedConstraints<List<string>>.Empty, false));

            return properties;
        }
        #endregion

        #region Properties
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(GNSSObservations);

        public override Type InterfaceType => typeof(IGNSSObservations);
        #endregion

        #region Public Methods
        /// <summary>
        /// Unlike BeidouAlmanacMetadata, no base metadata comparison is chained here; the result
        /// comes from this type's builder alone.
        /// </summary>
        public static bool AreEqual(IGNSSObservations a, IGNSSObservations b) => EqualsBuilder.AreInterfaceEqual(a, b);

        /// <summary>
        /// Objects that do not implement IGNSSObservations reach AreEqual as null through the as
        /// cast.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IGNSSObservations, b as IGNSSObservations);
        #endregion

        #region Fields
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IGNSSObservations> EqualsBuilder;
        #endregion
    }
}
