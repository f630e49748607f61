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
            get
            {
                // The dictionary is built on the first read only, so every caller after that
                // shares the same instance rather than getting a copy.
                return properties.Value;
            }
        }
        
        /// <summary>See <see cref="IMetadataObject.DomType"/></summary>
        public override System.Type DomType
        {
            get
            {
                return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.UserSettings);
            }
        }
        
        /// <summary>See <see cref="IMetadataObject.InterfaceType"/></summary>
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings);
            }
        }
        
        /// <summary>Checks whether the two values are equal or not.</summary>
        /// <param name="a">Value a to compare.</param>
        /// <param name="b">Value b to compare.</param>
        /// <returns>True if the values are equal, False otherwise.</returns>
        public static bool AreEqual(Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings a, Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings b)
        {
            // The comparison goes through the IUserSettings interface, so two different classes
            // that implement it can still count as equal when their property values match.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <summary>Checks whether the two values are equal or not.</summary>
        /// <param name="a">Value a to compare.</param>
        /// <param name="b">Value b to compare.</param>
        /// <returns>True if the values are equal, False otherwise.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // The "as" cast turns any argument that does not implement IUserSettings into null
            // instead of throwing, so a value of the wrong type is compared as a null value.
            return UserSettingsMetadata.AreEqual((a as global::Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings), (b as global::Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings));
        }
        
        /// <summary>Initializes all properties specified in property</summary>
        private static System.Collections.Generic.Dictionary<string,Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            // Each key must equal the name passed to its PropertyMetadata and must appear only
            // once, since Dictionary.Add throws ArgumentException on a duplicate key.
            System.Collections.Generic.Dictionary<string,Alrinor.Sprout.Model.IPropertyMetadata> dictionary = new System.Collections.Generic.Dictionary<string,Alrinor.Sprout.Model.IPropertyMetadata>();
            // Only UnitSettings, SendHardwareInformation and MatchingLetterColor have a
            // NotNullConstraint in their checked constraints. Every other entry uses the Empty
            // constraint sets, so metadata rejects none of their values.
            dictionary.Add("UnitSettings", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>("UnitSettings", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>(new global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>[] {
                            new Alrinor.Sprout.Model.Constraints.NotNullConstraint()}), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings>.Empty, false));
            // All entries pass null as the second argument and false as the last one. A new entry
            // should follow the same pattern unless it needs different behaviour.
            dictionary.Add("DefaultViewerWindowsArrangement", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.ImageGroupViewerWindowArrangement>("DefaultViewerWindowsArrangement", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.ImageGroupViewerWindowArrangement>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.ImageGroupViewerWindowArrangement>.Empty, false));
            // This string has no constraint, so a null or empty path passes the metadata checks.
            dictionary.Add("UserPersonalDataFolderPath", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, string>("UserPersonalDataFolderPath", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false));
            dictionary.Add("IsUserScanRegionDefinitionByMeanValue", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("IsUserScanRegionDefinitionByMeanValue", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            // The proxy server name and port are both stored as unconstrained strings, so the
            // metadata neither checks the port as a number nor requires it to be filled in.
            dictionary.Add("HttpProxyServerName", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, string>("HttpProxyServerName", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false));
            dictionary.Add("HttpProxyPort", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, string>("HttpProxyPort", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false));
            dictionary.Add("AutoConnectMvs", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("AutoConnectMvs", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("AutoUrlResolverMvs", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("AutoUrlResolverMvs", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("ApplicationHelpIsActive", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("ApplicationHelpIsActive", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("ApplicationHelpIsTransparent", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, float>("ApplicationHelpIsTransparent", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<float>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<float>.Empty, false));
            dictionary.Add("ApplicationHelpIsWhite", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, float>("ApplicationHelpIsWhite", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<float>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<float>.Empty, false));
            dictionary.Add("ApplicationHelpWindowLeft", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("ApplicationHelpWindowLeft", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("ApplicationHelpWindowTop", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("ApplicationHelpWindowTop", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            // This is a reference-type value without a NotNullConstraint, so it may be null as
            // well as empty.
            dictionary.Add("TermsOfUsageConfirmed", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, System.Collections.Generic.Dictionary<string,System.DateTime>>("TermsOfUsageConfirmed", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.Collections.Generic.Dictionary<string,System.DateTime>>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.Collections.Generic.Dictionary<string,System.DateTime>>.Empty, false));
            dictionary.Add("UserAccepted", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, bool>("UserAccepted", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false));
            dictionary.Add("LastInstallationTimes", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Media.Color>("LastInstallationTimes", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Media.Color>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Media.Color>.Empty, false));
            // This entry has the same NotNullConstraint as UnitSettings, so setting it to null
            // fails the checked constraints.
            dictionary.Add("ProxySettings", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>("ProxySettings", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>(new global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>[] {
                            new Alrinor.Sprout.Model.Constraints.NotNullConstraint()}), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IProxySettings>.Empty, false));
            // This is the third entry that must not be null. Its value type is IMvsHostSettings.
            dictionary.Add("MvsHostSettings", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>("MvsHostSettings", null, new global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>(new global::Alrinor.Sprout.Model.Constraints.ICheckableConstraint<Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>[] {
                            new Alrinor.Sprout.Model.Constraints.NotNullConstraint()}), global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Persistence.Settings.IMvsHostSettings>.Empty, false));
            dictionary.Add("SFMDevice", new global::Alrinor.Sprout.Model.PropertyMetadata<Alrinor.Sprout.Dom.Persistence.Settings.IUserSettings, Alrinor.Sprout.Dom.Imaging.Applications.DeviceKind>("SFMDevice", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Dom.Imaging.Applications.DeviceKind>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Dom.Imaging.Applications.DeviceKind>.Empty, false));
            // The returned dictionary stays mutable, so anyone holding the shared Properties
            // instance can add to it or remove from it.
            return dictionary;
        }
        
        /// <summary>Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Persistence.Settings.UserSettingsMetadata"/> class.</summary>
        public UserSettingsMetadata()
        {
        }
    }
}
