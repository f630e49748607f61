namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed partial class GeospatialServiceSettingsMetadata : Alrinor.Sprout.Model.MetadataObject
    {
        static System.Lazy<System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        static Alrinor.Sprout.Utility.EqualsBuilder<IGeospatialServiceSettings> EqualsBuilder;

        static GeospatialServiceSettingsMetadata Instance;

        public override IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties { get { return properties.Value; } }

        public override Type DomType { get { return typeof(GeospatialServiceSettings); } }

        public override Type InterfaceType { get { return typeof(IGeospatialServiceSettings); } }

        public static bool AreEqual(IGeospatialServiceSettings a, IGeospatialServiceSettings b) { return EqualsBuilder.AreInterfaceEqual(a, b); }

        public override bool AreInterfaceEqual(object a, object b) { return AreEqual(a as IGeospatialServiceSettings, b as IGeospatialServiceSettings); }

        private static Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>
            {
                { "Name", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("Name", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "Url", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("Url", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "ServiceKind", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("ServiceKind", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "LayerName", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("LayerName", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "StyleName", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("StyleName", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "Username", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("Username", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "EncryptedPassword", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("EncryptedPassword", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "RememberCredentials", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("RememberCredentials", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) },
                { "ConnectOnStartup", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("ConnectOnStartup", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) },
                { "TermsAndConditions", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("TermsAndConditions", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "ProviderSite", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("ProviderSite", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "IsActive", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("IsActive", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) },
                { "Title", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("Title", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "Copyright", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("Copyright", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "DisabledLayers", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, ISet<string>>("DisabledLayers", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<ISet<string>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ISet<string>>.Empty, false) },
                { "InvertAxisOrientation", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("InvertAxisOrientation", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) }
            };
        }
    }
}
