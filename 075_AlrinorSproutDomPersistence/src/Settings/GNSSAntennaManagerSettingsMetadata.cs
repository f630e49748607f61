namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSAntennaManagerSettingsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static Alrinor.Sprout.Utility.EqualsBuilder<IGNSSAntennaManagerSettings> EqualsBuilder;

        static GNSSAntennaManagerSettingsMetadata() 
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

            EqualsBuilder = new EqualsBuilder<IGNSSAntennaManagerSettings>()
            .Include(p => p.UnitSettings)
            .Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return GNSSAntennaManagerSettingsMetadata.properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(GNSSAntennaManagerSettings); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IGNSSAntennaManagerSettings); }
        }

        /// <summary>
        /// A static method validating equality of two objects based
        /// on GNSSAntennaManagerSettingsMetadata
        /// </summary>
        /// <param name="a">left operand</param>
        /// <param name="b">right operand</param>
        /// <returns>true if a and b are equal</returns>
        public static bool AreEqual(IGNSSAntennaManagerSettings a, IGNSSAntennaManagerSettings b) 
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// A static method validating equality of two objects based
        /// on GNSSAntennaManagerSettingsMetadata
        /// </summary>
        /// <param name="a">left operand</param>
        /// <param name="b">right operand</param>
        /// <returns>true if a and b are equal</returns>
        public override bool AreInterfaceEqual(object a, object b) 
        {
            return AreEqual(a as IGNSSAntennaManagerSettings, b as IGNSSAntennaManagerSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
			{
				{ "UnitSettings", new PropertyMetadata<IGNSSAntennaManagerSettings, IUnitSettings>("UnitSettings", null, new CheckedConstraints<IUnitSettings>(new NotNullConstraint()), EnforcedConstraints<IUnitSettings>.Empty)
				},
			};
        }
    }
}
