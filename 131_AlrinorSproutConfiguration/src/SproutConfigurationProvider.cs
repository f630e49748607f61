#region Using Directives

using System;
using System.Collections;
using System.Configuration;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;

using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Configuration
{
    /// <summary>
    /// This is our override of default .NET SettingProvider 
    /// </summary>
    public sealed class SproutConfigurationProvider : SettingsProvider
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the currently running application.
        /// An override of this property is necessary because the <see cref="SaveProperty">Save</see> 
        /// and <see cref="OnSavingProperties">OnSavingProperties</see> methods cannot function if the 
        /// value of the <b>ApplicationName</b> property is a null reference (<b>Nothing</b> in Visual Basic).        
        /// </summary>        
        public override string ApplicationName
        {
            get
            {
                // "Sprout" is passed as the group, but GetSettingValue matches its default lookup
                // on assembly-qualified names. If nothing is stored, this returns null.
                object applicationName = SettingManager.Instance.GetSettingValue("Sprout", "Sprout.ApplicationName");
                return applicationName != null ? applicationName.ToString() : null;
            }
            set { SettingManager.Instance.WriteSettingValue("Sprout", "Sprout.ApplicationName", value); }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Retrieves property values from the ISettingValues.
        /// </summary>
        /// <param name="context">The System.Configuration.SettingsContext describing the current application use.</param>
        /// <param name="collection">A System.Configuration.SettingsPropertyCollection containing the System.Configuration.SettingsProperty
        ///   objects to be retrieved.</param>
        /// <returns>
        /// A System.Configuration.SettingsPropertyValueCollection containing the values read from the data
        ///   source.
        /// </returns>
        /// <seealso cref="SettingsProvider.GetPropertyValues"/>
        public override SettingsPropertyValueCollection GetPropertyValues(
            SettingsContext context, SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection result = new SettingsPropertyValueCollection();

            // Only System-kind properties whose name appears in the requested collection are
            // loaded; the others are given their default values below.
            var settings = (from s in AppDomainUtility.GetAllTypesFromAllLoadedAssemblies()
                            where s.GetCustomAttributes(typeof(SettingClassAttribute), true).Length == 1
                            from p in s.GetProperties()
                            from ca in p.GetCustomAttributes(typeof(SettingKindAttribute), true)
                            where (ca as SettingKindAttribute).SettingKind == SettingKind.System
                            select new Tuple<SettingsProperty, SettingMetadata, string>(collection.OfType<SettingsProperty>().FirstOrDefault(i => i.Name == p.Name), 
                                new SettingMetadata(s.AssemblyQualifiedName, p.Name), 
                                p.PropertyType.Name)).Where(s => s.Item1 != null);
            
            foreach (var pair in settings)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(pair.Item1);

                string output = SettingManager.Instance.GetSettingValue(
                    pair.Item2.Group, 
                    pair.Item2.SettingName) as string;
                
                // Blank or non-string stored values are skipped, as are type-name mismatches, so
                // the framework falls back to its own defaults for them.
                if (!String.IsNullOrWhiteSpace(output) && pair.Item3.ToString() == value.Property.PropertyType.Name)
                {
                    value.SerializedValue = output;
                    // Values are marked clean and not yet deserialised, so the framework
                    // deserialises SerializedValue itself and does not save it back at once.
                    value.IsDirty = false;
                    value.Deserialized = false;
                    result.Add(value);
                }
            }

            foreach (SettingsProperty property in collection)
            {
                if (result[property.Name] == null)
                {
                    result.Add(new SettingsPropertyValue(property));
                }
            }

            return result;
        }

        /// <summary>
        /// Initializes the configuration provider with the property values or metadata specified.
        /// </summary>
        /// <param name="name">The name of the configuration provider.</param>
        /// <param name="config">A name/value collection of the configuration provider's properties and their values.</param>
        public override void Initialize(string name, NameValueCollection config)
        {
        }

        /// <summary>
        /// Stores the collection of property values to the ISettingValues.
        /// </summary>
        /// <param name="context">The System.Configuration.SettingsContext describing the current application usage.</param>
        /// <param name="collection">A System.Configuration.SettingsPropertyValueCollection containing the values to be stored.</param>
        /// <seealso cref="SettingsProvider.SetPropertyValues"/>
        public override void SetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyValueCollection collection)
        {
            // The group comes from the context's "SettingClassName" entry. If that entry is
            // absent, the null group makes WriteSettingValues throw.
            SettingManager.Instance.WriteSettingValues(context, 
                context.OfType<DictionaryEntry>().SingleOrDefault(i => (string)i.Key == "SettingClassName").Value as string, 
                collection.OfType<System.Configuration.SettingsPropertyValue>().ToDictionary(k => k.Name, v => v.PropertyValue));
        }
        #endregion
    }
}
