/*
 * Tag helper that turns any input carrying sbc-password-eye into a show/hide password toggle by
 * adding data attributes read by client script, plus a localized tooltip taken from the request's
 * IStringLocalizer. The attributes are added whenever the attribute is present, since Process does
 * not read PasswordEyeActive.
 */
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    [HtmlTargetElement("input", Attributes = "sbc-password-eye")]
    public class SbcPasswordEyeTagHelper : TagHelper
    {
        [ViewContext]
        public ViewContext ViewContext { get; set; }

        [HtmlAttributeName("sbc-password-eye")]
        public bool PasswordEyeActive { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            var localizer = ViewContext.HttpContext.RequestServices.GetRequiredService<IStringLocalizer>();

            // Attributes lowercase in HTML.
            output.Attributes.Add("data-toggle", "password");
            output.Attributes.Add("data-eye-class", "fa icon-append");
            output.Attributes.Add("data-eye-open-class", "fa-eye-slash");
            output.Attributes.Add("data-eye-close-class", "fa-eye");
            // new-password asks browsers not to autofill a stored password into this field.
            output.Attributes.Add("autocomplete", "new-password");

            // The tooltip text comes from the IDS_SHOWHIDEPASSWORD_TOOLTIP resource via the
            // request-scoped localizer.
            output.Attributes.Add("data-message", localizer.Attr("IDS_SHOWHIDEPASSWORD_TOOLTIP"));
        }
    }
}
