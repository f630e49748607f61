/*
 * Razor tag helper that adds itself to the enclosing data table's BulkActionButtons during Init
 * and renders nothing of its own.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    [HtmlTargetElement("datatable-bulk-action-button", TagStructure = TagStructure.WithoutEndTag)]
    public class DataTableBulkActionButton : TagHelper
    {
        public string Id { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Stays "#" when the tag sets no Url.
        /// </summary>
        public string Url { get; set; } = "#";
        public string BulkActionCaption { get; set; }
        public BulkActionType BulkActionType { get; set; }

        public override void Init(TagHelperContext context)
        {
            base.Init(context);
            // Fails unless an enclosing DataTableTagHelper has stored itself in context.Items
            // under its own type.
            var parent = (DataTableTagHelper)context.Items[typeof(DataTableTagHelper)];
            parent.BulkActionButtons.Add(this);
        }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.SuppressOutput();
        }
    }
}
