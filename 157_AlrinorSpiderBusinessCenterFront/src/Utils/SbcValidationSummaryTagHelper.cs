/*
 * Tag helper that renders model-state errors inside a dismissible alert box for a div carrying
 * sbc-validation-summary. Process first checks the model state and the chosen mode, then builds
 * the alert from a close link, an optional heading, a warning icon and the error list produced by
 * the injected IHtmlGenerator, and appends it to the div. A valid model state produces no markup
 * at all.
 */
using System;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    /// <summary>
    /// The attribute value selects the ValidationSummary mode and defaults to All.
    /// </summary>
    [HtmlTargetElement("div", Attributes = SbcValidationSummaryAttributeName)]
    public class SbcValidationSummaryTagHelper : TagHelper
    {
        private const string SbcValidationSummaryAttributeName = "sbc-validation-summary";

        public SbcValidationSummaryTagHelper(IHtmlGenerator generator)
        {
            Generator = generator;
        }

        [HtmlAttributeNotBound]
        [ViewContext]
        public ViewContext ViewContext { get; set; }

        [HtmlAttributeName(SbcValidationSummaryAttributeName)]
        public ValidationSummary ValidationSummaryMode { get; set; } = ValidationSummary.All;
        
        /// <summary>
        /// Inserted into the CSS class, so "warning" gives "alert alert-warning alert-block".
        /// </summary>
        public string AlertType { get; set; } = "danger";

        /// <summary>
        /// Left empty, no h4 is emitted.
        /// </summary>
        public string Heading { get; set; } = "";

        [HtmlAttributeNotBound]
        protected IHtmlGenerator Generator { get; }
        

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (output == null)
            {
                throw new ArgumentNullException(nameof(output));
            }

            // With no errors the whole div, including its own attributes, is suppressed.
            if (ViewContext.ViewData.ModelState.IsValid)
            {
                output.SuppressOutput();
                return;
            }

            // With mode None the div is still rendered as written, but without the alert or the
            // error list.
            if (ValidationSummaryMode == ValidationSummary.None)
            {
                return;
            }
            
            // Marks the host div so styles and scripts can find the summary.
            output.AddClass("validationSummary", HtmlEncoder.Default);

            var divDanger = new TagBuilder("div");
            divDanger.AddCssClass("alert alert-" + AlertType + " alert-block");

            var dismissCrossTagBuilder = new TagBuilder("a");
            dismissCrossTagBuilder.AddCssClass("close");
            dismissCrossTagBuilder.Attributes.Add("data-dismiss", "alert");
            dismissCrossTagBuilder.Attributes.Add("aria-hidden", "true");
            // The close link shows a multiplication sign; data-dismiss lets the alert script close
            // the box.
            dismissCrossTagBuilder.InnerHtml.AppendHtml("&times;");
            var headerTagBuilder = new TagBuilder("h4");
            if (!string.IsNullOrWhiteSpace(Heading))
            {
                headerTagBuilder.AddCssClass("alert-heading");
                // Heading is appended as raw HTML, so any markup in it is rendered rather than
                // escaped.
                headerTagBuilder.InnerHtml.AppendHtml(Heading);
            }

            var iconic = new TagBuilder("i");
            iconic.AddCssClass("fa-fw fa fa-warning");
            // ModelOnly excludes property errors, so only model-level errors are listed; All lists
            // every error.
            var unorderedListBuilder = Generator.GenerateValidationSummary(
                ViewContext,
                excludePropertyErrors: ValidationSummaryMode == ValidationSummary.ModelOnly,
                message: null,
                headerTag: null,
                htmlAttributes: null);

            // Order matters for layout: close link, optional heading, icon, then the list.
            divDanger.InnerHtml.AppendHtml(dismissCrossTagBuilder);
            if (headerTagBuilder.HasInnerHtml)
            {
                divDanger.InnerHtml.AppendHtml(headerTagBuilder);
            }

            divDanger.InnerHtml.AppendHtml(iconic);
            divDanger.InnerHtml.AppendHtml(unorderedListBuilder);
            output.Content.AppendHtml(divDanger);
        }
    
    }
}
