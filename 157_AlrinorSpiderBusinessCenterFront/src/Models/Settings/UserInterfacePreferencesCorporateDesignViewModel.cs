/*
 * Validates the themes of a corporate design form: each theme needs a Base64 banner of at most 50
 * MB once decoded. Messages are localized only when the instance was built with a localizer;
 * otherwise the raw resource key is returned.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Settings
{
    public class UserInterfacePreferencesCorporateDesignViewModel : IValidatableObject
    {
        private readonly IStringLocalizer _lang;

        public ThemeViewModel Themes { get; set; }

        public UserInterfacePreferencesCorporateDesignViewModel()
        {
        }

        public UserInterfacePreferencesCorporateDesignViewModel(IStringLocalizer lang)
        {
            _lang = lang;
        }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (Themes != null)
            {
                // When Themes is set, ThemesList must be non-null, because it is enumerated
                // directly.
                foreach (var t in Themes.ThemesList)
                {
                    if (t.Banner == null)
                    {
                        yield return new ValidationResult("IDS_SETTINGS_INVALID_FORMAT_LOGO");
                    }
                    else if (t.Banner != null && Convert.FromBase64String(t.Banner).Length > (50 * 1024 * 1024))
                    {
                        // The limit is 50 * 1024 * 1024 = 52,428,800 decoded bytes. The "50" fills
                        // the placeholder in the localized text. Convert.FromBase64String throws
                        // on text that is not valid Base64.
                        yield return new ValidationResult(_lang != null ? string.Format(_lang.Raw("IDS_SETTINGS_MAX_SIZE_LIMIT_IN_MB_REACHED_LOGO"), "50") : "IDS_SETTINGS_MAX_SIZE_LIMIT_IN_MB_REACHED_LOGO");
                    }
                }
            }
        }
    }
}
