using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// A data table that the page script fills from Url. Its child elements (buttons, bulk action
	/// buttons, filters, custom text) register themselves here and are rendered as data
	/// attributes of the table for the script to build its toolbar.
	/// </summary>
	[HtmlTargetElement("datatable")]
	public class DataTableTagHelper : TagHelper
	{
		public string Id { get; set; }

		public string Url { get; set; }

		public List<DataTableCustomButton> Buttons { get; } = new List<DataTableCustomButton>();

		public List<DataTableBulkActionButton> BulkActionButtons { get; } = new List<DataTableBulkActionButton>();

		public List<DataTableCustomFilter> Filters { get; } = new List<DataTableCustomFilter>();

		public DataTableCustomText CustomText { get; set; }

		public override void Init(TagHelperContext context)
		{
			base.Init(context);
			context.Items[typeof(DataTableTagHelper)] = this;
		}

		public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
		{
			// The children run first, so the lists are complete below.
			var content = await output.GetChildContentAsync();
			output.TagName = "table";
			output.TagMode = TagMode.StartTagAndEndTag;
			if (Id != null) output.Attributes.SetAttribute("id", Id);
			output.Attributes.SetAttribute("class", "sbc-datatable");
			if (Url != null) output.Attributes.SetAttribute("data-url", Url);
			output.Attributes.SetAttribute("data-buttons", JsonConvert.SerializeObject(Buttons.Select(b => new { b.Id, b.Tooltip, b.Icon, b.Text, b.Url })));
			output.Attributes.SetAttribute("data-bulk-actions", JsonConvert.SerializeObject(BulkActionButtons.Select(b => new { b.Id, b.Text, b.Url, b.BulkActionCaption, BulkActionType = b.BulkActionType.ToString() })));
			output.Attributes.SetAttribute("data-filters", JsonConvert.SerializeObject(Filters.Select(f => new { f.Value, f.Text })));
			if (CustomText != null) output.Attributes.SetAttribute("data-custom-text", JsonConvert.SerializeObject(new { CustomText.Id, CustomText.Text }));
			output.Content.SetHtmlContent(content);
		}
	}
}
