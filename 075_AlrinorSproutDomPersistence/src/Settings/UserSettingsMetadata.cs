/*
 * Describes the user settings domain type to the model layer: which concrete class and interface
 * it belongs to, which named properties it has, and how two instances are compared. Property
 * metadata is held in a static lazily created dictionary, so every metadata instance shares one
 * table, built on first read of Properties. Equality works in two steps: the object-typed
 * AreInterfaceEqual casts both arguments to IUserSettings and hands them to the static AreEqual,
 * which delegates to the shared EqualsBuilder. CreateProperties lists nineteen properties, and
 * only the three nested settings objects carry a not-null constraint.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>metadata for UserSettings.</summary>
    [System.Serializable]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class UserSettingsMetadata : global::Alrinor.Sprout.Model.MetadataObject
    {
        /// <summary>This metadatas properties.</summary>
        private static System.Lazy<System.Collections.Generic.IDictionary<string,Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        
        /// <summary>Equality method which is based on all the properties.</summary>
        private static Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings> EqualsBuilder;
        
        /// <summary>See <see cref="IMetadataObject.Properties"/></summary>
        public override System.Collections.Generic.IDictionary<string,Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            // The dictionary is static, so all UserSettingsMetadata instances return the same
            // table rather than one each.
            get
            {
                // Reading Value runs the Lazy factory on first access only; every later read
                // returns that same dictionary instance.
                return properties.Value;
            }
        }
        
        /// <summary>See <see cref="IMetadataObject.DomType"/></summary>
        public override System.Type DomType
        {
            get
            {
                // DomType names the concrete class, while InterfaceType below names the interface;
                // the property metadata entries and the equality check are both typed against the
                // interface.
                return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.UserSettings);
            }
        }
        
        /// <summary>See <see cref="IMetadataObject.InterfaceType"/></summary>
        public override System.Type InterfaceType
        {
            get
            {
                // This is the type that AreInterfaceEqual casts its arguments to and that every
                // property metadata entry is declared on.
                return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings);
            }
        }
        
        /// <summary>Checks whether the two values are equal or not.</summary>
        /// <param name="a">Value a to compare.</param>
        /// <param name="b">Value b to compare.</param>
        /// <returns>True if the values are equal, False otherwise.</returns>
        public static bool AreEqual(Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings a, Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings b)
        {
            // Both arguments go to the shared static builder unchanged, so the result depends only
            // on the properties that builder was configured to include, and null handling is left
            // to it.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <summary>Checks whether the two values are equal or not.</summary>
        /// <param name="a">Value a to compare.</param>
        /// <param name="b">Value b to compare.</param>
        /// <returns>True if the values are equal, False otherwise.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // The as casts turn any argument that does not implement IUserSettings into null
            // instead of throwing, so comparing, for example, a string with a settings object
            // passes null and the settings object on to AreEqual.
            return UserSettingsMetadata.AreEqual((a as global::Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings), (b as global::Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings));
        }
        
        /// <summary>Initializes all properties specified in property</summary>
        private static System.Collections.Generic.Dictionary<string,Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            // Keys use the default ordinal, case-sensitive string comparer, and Add throws
            // ArgumentException on a repeated key, so each property name can be listed only once
            // here.
            System.Collections.Generic.Dictionary<string,Alrinor.Sprout.Model.IPropertyMetadata> dictionary = new System.Collections.Generic.Dictionary<string,Alrinor.Sprout.Model.IPropertyMetadata>();
            // The checked not-null constraint matches the setter check seen in
            // CoordinateSystemManagerSettings, where assigning null to UnitSettings throws; no
            // enforced constraints are added.
            dictionary.Add("UnitSettings", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>("UnitSettings", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>(new global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>[] {
                            new Alrinor.Sprout.Model.Constraints.NotNullConstraint()}), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>.Empty, false));
            // Both constraint sets are empty, so any ImageGroupViewerWindowArrangement value
            // passes the metadata checks.
            dictionary.Add("ImageGroupViewerWindowArrangement", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.ImageGroupViewerWindowArrangement>("ImageGroupViewerWindowArrangement", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.ImageGroupViewerWindowArrangement>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.ImageGroupViewerWindowArrangement>.Empty, false));
            // This string has no constraint, so a null or empty adapter name passes the metadata checks.
            dictionary.Add("GraphicsAdapter", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, string>("GraphicsAdapter", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false));
            // A bool without constraints accepts both values; nothing is checked for this flag.
            dictionary.Add("CheckForUpdateOnStartup", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("CheckForUpdateOnStartup", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            // The projection type and camera mode are both stored as unconstrained strings, so the
            // metadata requires neither to be filled in.
            dictionary.Add("ProjectionType", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, string>("ProjectionType", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false));
            dictionary.Add("CameraMode", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, string>("CameraMode", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false));
            // This and the next two rendering flags are plain unconstrained booleans, so each can
            // be true or false independently of the others as far as this metadata goes.
            dictionary.Add("LightingEnabled", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("LightingEnabled", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("WireframeEnabled", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("WireframeEnabled", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("SolidEnabled", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("SolidEnabled", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            // No constraint limits this float, so zero, negative values and NaN all pass the
            // metadata checks.
            dictionary.Add("LightIntensity", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, float>("LightIntensity", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<float>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<float>.Empty, false));
            // Like LightIntensity, the point size is an unconstrained float with no lower or upper
            // bound.
            dictionary.Add("PointSize", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, float>("PointSize", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<float>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<float>.Empty, false));
            // The relief and look-around flags carry no constraints, so their values are accepted
            // independently of the other rendering flags.
            dictionary.Add("ReliefEnabled", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("ReliefEnabled", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("LookAroundEnabled", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("LookAroundEnabled", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            // The value type is a concrete string-to-DateTime dictionary with no constraints, so
            // neither a null dictionary nor its keys or timestamps are checked by this metadata.
            dictionary.Add("PredefinedTypesLastLoadTime", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, System.Collections.Generic.Dictionary<string,System.DateTime>>("PredefinedTypesLastLoadTime", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.Dictionary<string,System.DateTime>>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.Dictionary<string,System.DateTime>>.Empty, false));
            // Another unconstrained boolean, accepted as either value.
            dictionary.Add("ShowCrosshair", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("ShowCrosshair", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            // The color has empty checked and enforced constraint sets, so every Color value is
            // accepted.
            dictionary.Add("BackgroundColor", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Media.Color>("BackgroundColor", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Media.Color>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Media.Color>.Empty, false));
            // The proxy settings carry the same not-null checked constraint as UnitSettings, so
            // null is rejected when these constraints are checked.
            dictionary.Add("ProxySettings", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>("ProxySettings", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>(new global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>[] {
                            new Alrinor.Sprout.Model.Constraints.NotNullConstraint()}), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>.Empty, false));
            // MvsHostSettings is the third and last entry with a not-null constraint; all other
            // entries use the Empty constraint sets.
            dictionary.Add("MvsHostSettings", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>("MvsHostSettings", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>(new global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>[] {
                            new Alrinor.Sprout.Model.Constraints.NotNullConstraint()}), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>.Empty, false));
            // The device kind has no constraints, so the metadata accepts any DeviceKind value.
            dictionary.Add("SFMDevice", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Imaging.Applications.DeviceKind>("SFMDevice", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Imaging.Applications.DeviceKind>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Imaging.Applications.DeviceKind>.Empty, false));
            // The concrete Dictionary is returned, but Properties exposes it only through the
            // IDictionary interface.
            return dictionary;
        }
        
        /// <summary>Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Persistence.Settings.UserSettingsMetadata"/> class.</summary>
        public UserSettingsMetadata()
        {
        }
    }
}
