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
                { "LastLocalSettingsPath", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("LastLocalSettingsPath", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "LastGlobalSettingsPath", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("LastGlobalSettingsPath", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "EndpointId", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("EndpointId", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "Username", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("Username", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "OrganizationId", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("OrganizationId", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "ProjectId", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("ProjectId", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "AccessSuccessfulTimestamp", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("AccessSuccessfulTimestamp", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "IsSitePathDetectionForced", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("IsSitePathDetectionForced", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) },
                { "IsDeduce3DPipeCenter", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("IsDeduce3DPipeCenter", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) },
                { "TrackedApplicationId", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("TrackedApplicationId", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "ManifestAppId", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("ManifestAppId", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "IsEnteringSurfaceStationCoordinatesAsNotional", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("IsEnteringSurfaceStationCoordinatesAsNotional", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) },
                { "SiteFilePath", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("SiteFilePath", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "UnreadableProperty", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, string>("UnreadableProperty", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { "Devices", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, ISet<string>>("Devices", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<ISet<string>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ISet<string>>.Empty, false) },
                { "AccessSuccessful", new Alrinor.Sprout.Model.PropertyMetadata<IGeospatialServiceSettings, bool>("AccessSuccessful", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) }
            };
        }
    }
}
