namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Detailed meta data for the <see cref="GNSSAntennaImportOptions" /> object.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSAntennaImportOptionsMetadata : MetadataObject
    {
        #region Fields

        #region Static Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<IGNSSAntennaImportOptions> EqualsBuilder;

        static GNSSAntennaImportOptionsMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSAntennaImportOptions>().Include(a => a.OverrideAntennaCalibrationAgency).Include(a => a.Agency).Compile();
        }
        #endregion

        #endregion

        #region Public Properties
        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        /// <inheritdoc/>
        public override Type DomType => typeof(GNSSAntennaImportOptions);
        /// <inheritdoc/>
        public override Type InterfaceType => typeof(IGNSSAntennaImportOptions);
        #endregion

        #region Public Methods
        /// <summary>
        /// Compares two instances of the <see cref="IGNSSAntennaImportOptions" /> type.
        /// </summary>
        /// <param name="a">The first instance</param>
        /// <param name="b">The second instance</param>
        /// <returns>true if both are equal</returns>
        public static bool AreEqual(IGNSSAntennaImportOptions a, IGNSSAntennaImportOptions b) =>
            EqualsBuilder.AreInterfaceEqual(a, b);
        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IGNSSAntennaImportOptions, b as IGNSSAntennaImportOptions);
        #endregion

        #region Implementation
        private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata>
        {

          { "OverrideAntennaCalibrationAgency", new PropertyMetadata<IGNSSAntennaImportOptions, bool>(
            "OverrideAntennaCalibrationAgency",
            null,
            CheckedConstraints<bool>.Empty,
            EnforcedConstraints<bool>.Empty,
            false) },

          { "Agency", new PropertyMetadata<IGNSSAntennaImportOptions, string>(
            "Agency",
            null,
            CheckedConstraints<string>.Empty,
            EnforcedConstraints<string>.Empty,
            false) },
        };
        #endregion
    }
}
