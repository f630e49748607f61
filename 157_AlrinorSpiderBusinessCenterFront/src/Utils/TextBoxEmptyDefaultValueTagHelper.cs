/*
 * Tag helper that blanks an input's value attribute when the bound model value equals the one
 * given in sbc-empty-if, so a placeholder default such as zero shows as an empty box.
 */
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    [HtmlTargetElement("input", Attributes = "sbc-empty-if")]
    public class TextBoxEmptyDefaultValueTagHelper : TagHelper
    {
        [HtmlAttributeName("asp-for")]
        public ModelExpression For { get; set; }

        [HtmlAttributeName("sbc-empty-if")]
        public object EmptyValue { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            // && binds tighter than ||: both null counts as equal, else Model.Equals decides, so a
            // boxed int 0 matches int 0 but not long 0.
            var addValue = For.Model == null && EmptyValue == null ||
                           For.Model != null && For.Model.Equals(EmptyValue);

            if (addValue)
            {
                // SetAttribute replaces the value already generated by asp-for rather than adding
                // a second one.
                output.Attributes.SetAttribute("value", "");
            }
        }
    }
}
