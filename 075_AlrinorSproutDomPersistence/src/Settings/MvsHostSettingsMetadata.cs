namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using Base = Alrinor.Sprout.Model.MetadataObject;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class MvsHostSettingsMetadata : Base
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static EqualsBuilder<IMvsHostSettings> EqualsBuilder;

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get
            {
                return typeof(MvsHostSettings);
            }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get
            {
                return typeof(IMvsHostSettings);
            }
        }

        public static bool AreEqual(IMvsHostSettings a, IMvsHostSettings b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IMvsHostSettings, b as IMvsHostSettings);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "HostName", new PropertyMetadata<IMvsHostSettings, string>(
                        name: "HostName",
                        measure: null,
                        enforcedConstraints: EnforcedConstraints<string>.Empty,
                        checkedConstraints: CheckedConstraints<string>.Empty)
                },
                {
                    "HostPort", new PropertyMetadata<IMvsHostSettings, int>(
                        name: "HostPort",
                        measure: null,
                        enforcedConstraints: EnforcedConstraints<int>.Empty,
                        checkedConstraints: CheckedConstraints<int>.Empty)
                },
                {
                    "Credentials", new PropertyMetadata<IMvsHostSettings, INetworkCredentialInfo>(
                        name: "Credentials",
                        measure: null,
                        enforcedConstraints: EnforcedConstraints<INetworkCredentialInfo>.Empty,
                        checkedConstraints: CheckedConstraints<INetworkCredentialInfo>.Empty)
                },
            };
        }

        static MvsHostSettingsMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IMvsHostSettings>()
                .Include(it => it.HostName)
                .Include(it => it.HostPort)
                .Include(it => it.Credentials)
                .Compile();
        }
    }
}
