/*
 * Bundles the documents, maps, threshold and corporate design sections of the user interface
 * preferences. The entity constructor passes the configuration entries to the maps and threshold
 * sections and the localizer to corporate design. The documents section always starts empty.
 */
using Microsoft.Extensions.Localization;

using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public class UserInterfacePreferencesViewModel
    {
        public UserInterfacePreferencesDocumentsViewModel Documents { get; internal set; }

        public UserInterfacePreferencesMapsViewModel Maps { get; internal set; }

        public UserInterfacePreferencesThresholdViewModel Threshold { get; internal set; }

        /// <summary>
        /// This property is get-only, so the section is fixed at construction, while the other
        /// three can be replaced within the assembly.
        /// </summary>
        public UserInterfacePreferencesCorporateDesignViewModel CorporateDesign { get; }

        public UserInterfacePreferencesViewModel()
        {
            Documents = new UserInterfacePreferencesDocumentsViewModel();
            Maps = new UserInterfacePreferencesMapsViewModel();
            Threshold = new UserInterfacePreferencesThresholdViewModel();
            CorporateDesign = new UserInterfacePreferencesCorporateDesignViewModel();
        }

        public UserInterfacePreferencesViewModel(ConfigurationEntity[] entities, IStringLocalizer lang)
        {
            Documents = new UserInterfacePreferencesDocumentsViewModel();
            Maps = new UserInterfacePreferencesMapsViewModel(entities);
            Threshold = new UserInterfacePreferencesThresholdViewModel(entities);
            // Passing lang lets corporate design validation return localized size-limit messages
            // instead of resource keys.
            CorporateDesign = new UserInterfacePreferencesCorporateDesignViewModel(lang);
        }
    }
}
