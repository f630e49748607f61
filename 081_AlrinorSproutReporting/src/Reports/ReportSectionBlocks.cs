namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Reporting.Properties;

    /// <summary>
    /// The report section to preview blocks.
    /// </summary>
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionBlocks : ReportTemplateBase<ReportTemplateModel>
    {
        // Template content
        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            IEnumerable<IBlock> blocks = Model.DynamicParameters.Blocks;
            int blockIndex = 1;

            WriteLiteral("<header>");
            Write(Resources.CodeTableReport_Blocks);
            WriteLiteral("</header>\r\n<table class=\"column-and-fixed-width\"><thead><tr><th>#</th><th>");
            Write(Resources.CodeTableReport_BlockName);
            WriteLiteral("</th><th>");
            Write(Resources.CodeTableReport_Preview);
            WriteLiteral("</th><th>");
            Write(Resources.CodesReport_Description);
            WriteLiteral("</th><th>");
            Write(Resources.CodeTableReport_BlockAttributeName);
            WriteLiteral("</th><th>");
            Write(Resources.CodeTableReport_Prompt);
            WriteLiteral("</th><th>");
            Write(Resources.CodeTableReport_DefaultValue);
            WriteLiteral("</th></tr></thead><tbody>");

            foreach (var block in blocks)
            {
                string previewImage = string.Empty;
                if (block.PreviewThumbnail != null)
                {
                    string base64Image = Convert.ToBase64String((byte[])block.PreviewThumbnail);
                    previewImage = string.Format("data:image/png;base64,{0}", base64Image);
                }

                int rowCount = block.AttributeDefinitions != null && block.AttributeDefinitions.Count > 0
                    ? block.AttributeDefinitions.Count
                    : 1;

                for (int attributeIndex = 0; attributeIndex < rowCount; attributeIndex++)
                {
                    WriteLiteral("<tr>");
                    if (attributeIndex == 0)
                    {
                        WriteLiteral("<td rowspan=\"");
                        Write(rowCount);
                        WriteLiteral("\">");
                        Write(blockIndex);
                        WriteLiteral("</td>");

                        WriteLiteral("<td rowspan=\"");
                        Write(rowCount);
                        WriteLiteral("\">");
                        Write(block.Name);
                        WriteLiteral("</td>");

                        if (!string.IsNullOrEmpty(previewImage))
                        {
                            WriteLiteral("<td class=\"text-center\" rowspan=\"");
                            Write(rowCount);
                            WriteLiteral("\"><img src=\"");
                            Write(previewImage);
                            WriteLiteral("\" alt=\"Image\"></td>");
                        }
                        else
                        {
                            WriteLiteral("<td class=\"text-center\" rowspan=\"");
                            Write(rowCount);
                            WriteLiteral("\"></td>");
                        }

                        WriteLiteral("<td rowspan=\"");
                        Write(rowCount);
                        WriteLiteral("\">");
                        Write(block.Description);
                        WriteLiteral("</td>");
                    }

                    WriteLiteral("\r\n");

                    if (block.AttributeDefinitions != null && attributeIndex < block.AttributeDefinitions.Count)
                    {
                        var def = block.AttributeDefinitions[attributeIndex];
                        WriteLiteral("<td>");
                        Write(Format.AsText(def.Tag));
                        WriteLiteral("</td>");
                        WriteLiteral("<td>");
                        Write(Format.AsText(def.Prompt));
                        WriteLiteral("</td>");
                        WriteLiteral("<td>");
                        Write(def.Default);
                        WriteLiteral("</td>");
                    }
                    else
                    {
                        WriteLiteral("<td></td>");
                        WriteLiteral("<td></td>");
                        WriteLiteral("<td></td>");
                    }

                    WriteLiteral("</tr>");
                }

                blockIndex++;
            }

            WriteLiteral("</tbody></table>");
        }
    }
}
