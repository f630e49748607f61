/*
 * Builds the general system settings form model from a flat list of key/value configuration
 * entries. The parameterless constructor sets defaults. The entries constructor chains to it first
 * and then overwrites only the properties whose keys appear, so any key that is absent keeps its
 * default. Values arrive as strings and are turned into strings, booleans, an integer or a string
 * array, depending on the key. Data-annotation validation checks the forwarding list and the
 * support email when the model is validated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public class SystemSettingsGeneralViewModel
    {
        public string DefaultLanguage { get; set; }
        public string AgencyName { get; set; }
        public bool DisableUserSignUp { get; set; }
        public bool DisableUserLogin { get; set; }
        public bool DisableSiteMapOnLoginPage { get; set; }
        public bool EnableCustomerSubscriptionRenewal { get; set; }
        public bool DisableUserNameChange { get; set; }
        public bool DisableUserPasswordChange { get; set; }
        public bool EnableForwardIncomingMails { get; set; }

        /// <summary>
        /// Tied to EnableForwardIncomingMails through RequiredIf with RequireNonEmptyStringArray
        /// set. The message is a localization key, like the IDS_ keys passed to the localizer
        /// elsewhere, not display text.
        /// </summary>
        [RequiredIf(nameof(EnableForwardIncomingMails), RequireNonEmptyStringArray = true,
            ErrorMessage = "IDS_SETTINGS_SELECT_ATLEAST_ONE_EMAIL_TO_FORWARD_LIST")]
        public string[] ForwardIncomingMailsList { get; set; }
        /// <summary>
        /// No entry key fills this list here. It starts as an empty array and stays that way unless
        /// a caller sets it.
        /// </summary>
        public string[] AllEmailIDsList { get; set; }
        /// <summary>
        /// Accepts dot-separated local parts before the @. After it comes either dotted host labels
        /// of one to 64 characters ending in a 2 to 6 letter suffix, or a dotted four-number
        /// address with an optional port of up to five digits. RegularExpressionAttribute lets a
        /// null or empty value pass, so the empty default is valid.
        /// </summary>
        [RegularExpression("^([\\w\\!\\#$\\%\\&\\'*\\+\\-\\/\\=\\?\\^`{\\|\\}\\~]+\\.)*[\\w\\!\\#$\\%\\&\\'\u200C\u200B*\\+\\-\\/\\=\\?\\^`{\\|\\}\\~]+@((((([a-zA-Z0-9]{1}[a-zA-Z0-9\\-]{0,62}[a-zA-Z0-9]{1})|[\u200C\u200Ba-zA-Z])\\.)+[a-zA-Z]{2,6})|(\\d{1,3}\\.){3}\\d{1,3}(\\:\\d{1,5})?)$", ErrorMessage = "IDS_USERS_VIEW_DF_EMAIL_FORMAT_ERR")]
        public string SupportEmail { get; set; }
        public string AdminHomePage { get; set; }
        public bool DisableNtripAndGpuidUsernameChange { get; set; }
        public bool DisableNtripAndGpuidPasswordChange { get; set; }
        public bool ShopOnLogin { get; set; }
        public bool AutomaticSubscription { get; set; }
        /// <summary>
        /// InitGeneralDefaults does not set this, so it stays 0 unless a parsable LogSize entry is
        /// present.
        /// </summary>
        public int LogSize { get; set; }

        public SystemSettingsGeneralViewModel()
        {
            InitGeneralDefaults();
        }

        /// <summary>
        /// A null array leaves every property at the values set by the chained parameterless
        /// constructor.
        /// </summary>
        public SystemSettingsGeneralViewModel(ConfigurationEntity[] entities)
            : this()
        {
            if (entities == null)
            {
                return;
            }

            InitGeneralViewModel(entities);
        }

        /// <summary>
        /// Flags and LogSize not listed here keep the false or 0 they get by default. The arrays
        /// start empty rather than null, so they are non-null after construction unless an entry
        /// replaces them.
        /// </summary>
        private void InitGeneralDefaults()
        {
            AgencyName = "";
            DefaultLanguage = "";
            DisableNtripAndGpuidUsernameChange = false;
            DisableNtripAndGpuidPasswordChange = false;
            DisableUserNameChange = false;
            DisableUserPasswordChange = false;
            EnableForwardIncomingMails = false;
            ForwardIncomingMailsList = new string[] { };
            SupportEmail = string.Empty;
            AllEmailIDsList = new string[] { };
            AdminHomePage = "";
            ShopOnLogin = false;
        }

        private void InitGeneralViewModel(ConfigurationEntity[] entities)
        {
            // Entries are applied in array order, so when a key appears twice the later value
            // wins. Keys with no matching case are ignored.
            foreach (var entity in entities)
            {
                // Keys must match exactly, including letter case, because a switch on a string
                // compares ordinally.
                switch (entity.Key)
                {
                    case "DefaultLanguage":
                        {
                            DefaultLanguage = entity.Value;
                            break;
                        }

                    case "AgencyName":
                        {
                            AgencyName = entity.Value;
                            break;
                        }

                    case "SBCAdminHomePage":
                        {
                            AdminHomePage = entity.Value;
                            break;
                        }

                    case "LogSize":
                        {
                            // Invariant culture with NumberStyles.Number accepts text such as
                            // "1,024" → 1024 or " 50 " → 50. A value that fails to parse leaves
                            // LogSize unchanged.
                            if (int.TryParse(entity.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out int i))
                            {
                                LogSize = i;
                            }

                            break;
                        }                        

                    case "AutomaticSubscription":
                        {
                            AutomaticSubscription = "false".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "DisableUserSignUp":
                        {
                            // This flag and the similar ones below are true only for the text
                            // "true" in any letter case. Any other value, including null, gives
                            // false.
                            DisableUserSignUp = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "DisableUserLogin":
                        {
                            DisableUserLogin = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "DisableSiteMapOnLoginPage":
                        {
                            DisableSiteMapOnLoginPage = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "EnableCustomerSubscriptionRenewal":
                        {
                            EnableCustomerSubscriptionRenewal = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    // The stored key spells Username with a lower-case n, unlike the property, and
                    // the case must be matched exactly.
                    case "DisableUsernameChange":
                        {
                            DisableUserNameChange = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "DisableUserpasswordChange":
                        {
                            DisableUserPasswordChange = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "EnableForwardIncomingMails":
                        {
                            // Convert.ToBoolean accepts "true" or "false" in any case, ignoring
                            // surrounding white space, and returns false for null. Any other text
                            // throws FormatException, which propagates out of the constructor and
                            // skips the remaining entries.
                            EnableForwardIncomingMails = Convert.ToBoolean(entity.Value);
                            break;
                        }

                    case "ForwardIncomingMailsList":
                        {
                            // Values are separated by semicolons, so "a;b" yields two entries and
                            // "a;;b" yields three with an empty middle one. An empty value yields
                            // a single empty string, and entries are not trimmed.
                            ForwardIncomingMailsList = entity.Value.Split(';');
                            break;
                        }

                    case "SupportEmail":
                        {
                            SupportEmail = entity.Value;
                            break;
                        }

                    case "DisableNtripAndGpuidUsernameChange":
                        {
                            DisableNtripAndGpuidUsernameChange = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }

                    case "DisableNtripAndGpuidPasswordChange":
                        {
                            DisableNtripAndGpuidPasswordChange = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }                    

                    // ShopOnLogin is true when the stored value is true, as the sign-in page reads it.
                    case "ShopOnLoginPage":
                        {
                            ShopOnLogin = "true".Equals(entity.Value, StringComparison.OrdinalIgnoreCase);
                            break;
                        }
                }
            }
        }
    }
}
