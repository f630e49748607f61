/*
 * Razor tag helper that sets itself as the enclosing data table's CustomText during Init, so a
 * second such tag replaces the first, and renders nothing.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    [HtmlTargetElement("datatable-custom-text", TagStructure = TagStructure.WithoutEndTag)]
    public class DataTableCustomText : TagHelper
    {
        public string Id { get; set; }
        public string Text { get; set; }

        public override void Init(TagHelperContext context)
        {
            base.Init(context);
            // Depends on the parent table helper having stored itself in context.Items first.
            var parent = (DataTableTagHelper)context.Items[typeof(DataTableTagHelper)];
            parent.CustomText = this;
        }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.SuppressOutput();
        }
    }
}
