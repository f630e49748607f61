/*
 * Razor tag helper that adds its Value and Text to the enclosing data table's Filters during Init
 * and renders no markup of its own.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    [HtmlTargetElement("datatable-filter", TagStructure = TagStructure.WithoutEndTag)]
    public class DataTableCustomFilter : TagHelper
    {
        public int Value { get; set; }
        public string Text { get; set; }
    
        public override void Init(TagHelperContext context)
        {
            base.Init(context);
            // The cast fails unless an enclosing data table helper has stored itself in
            // context.Items.
            var parent = (DataTableTagHelper)context.Items[typeof(DataTableTagHelper)];
            parent.Filters.Add(this);
        }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.SuppressOutput();
        }
    }
}
