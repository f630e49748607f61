/*
 * Razor tag helper that adds itself to the enclosing data table's Buttons list during Init, so the
 * table holds this tag's values, and suppresses its own output.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    [HtmlTargetElement("datatable-button", TagStructure = TagStructure.WithoutEndTag)]
    public class DataTableCustomButton : TagHelper
    {
        public string Id { get; set; }
        public string Tooltip { get; set; }
        public string Icon { get; set; }
        public string Text { get; set; }
        public string Url { get; set; } = "#";

        public override void Init(TagHelperContext context)
        {
            base.Init(context);
            // Needs an enclosing DataTableTagHelper stored in context.Items under its type;
            // otherwise this line fails.
            var parent = (DataTableTagHelper)context.Items[typeof(DataTableTagHelper)];
            parent.Buttons.Add(this);
        }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.SuppressOutput();
        }
    }
}
