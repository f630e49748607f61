/*
 * Applies the stored rules to one settings object, and can also forget every rule. A product or
 * manufacturer name looked up by the object's runtime type wins over the global name. The chosen
 * names are written into the settings context, and nothing is written for a name that comes out
 * null.
 */
namespace Alrinor.Sprout.Configuration
{
    using System.Configuration;

    public sealed partial class SettingRules
    {
        /// <summary>
        /// Hands the product and manufacturer of the setting's type (or the defaults) to the
        /// setting's context, where the storage providers read them.
        /// </summary>
        internal void ApplyRules(object setting)
        {
            // Only ApplicationSettingsBase objects have a context to write into; anything else is
            // left untouched.
            var applicationSettings = setting as ApplicationSettingsBase;
            if (applicationSettings == null)
            {
                return;
            }

            string product;
            // The lookup uses the object's runtime type, not the declared type of the argument.
            if (!this.ProductNameByType.TryGetValue(setting.GetType(), out product))
            {
                product = this.ProductName;
            }

            string manufacturer;
            if (!this.ManufacturerNameByType.TryGetValue(setting.GetType(), out manufacturer))
            {
                manufacturer = this.ManufacturerName;
            }

            // A null name leaves any value already in the context as it was.
            if (product != null)
            {
                applicationSettings.Context[SettingsContextExtensions.ProductKey] = product;
            }

            if (manufacturer != null)
            {
                applicationSettings.Context[SettingsContextExtensions.ManufacturerKey] = manufacturer;
            }
        }

        /// <summary>Forgets every rule.</summary>
        internal void ClearRules()
        {
            this.addedProviders.Clear();
            this.consoleAliases.Clear();
            this.groupAliasByGroup.Clear();
            this.groupAliasBySetting.Clear();
            this.manufacturerNameByType.Clear();
            this.manufacturerNameBySetting.Clear();
            this.productNameByType.Clear();
            this.productNameBySetting.Clear();
            this.providerBySetting.Clear();
            this.providerByType.Clear();
            this.providerPriorities.Clear();
            this.settingAliases.Clear();
            // The global names go back to null, so a later ApplyRules writes nothing until new
            // rules are added.
            this.manufacturerName = null;
            this.productName = null;
        }
    }
}
