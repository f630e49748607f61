/*
 * Data for the registration page: the user being registered, answers to the configurable contact
 * form entries, the language choices and the captcha text. It also holds flags for the privacy
 * notice, terms acceptance, auto-subscription and whether registration succeeded.
 */
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class RegisterViewModel
    {
        public bool Success { get; set; }

        public WcfUser User { get; set; }

        public UserContactFormEntry[] UserDataEntries { get; set; }

        public bool PrivacyNotice { get; set; }

        public IDictionary<string, string> DefaultLanguageSelection { get; set; }

        public string Captcha { get; set; }

        public bool IsAutoSubscriptionEnabled { get; set; }

        public bool IsTermsOfUseAccepted { get; set; }
    }
}
