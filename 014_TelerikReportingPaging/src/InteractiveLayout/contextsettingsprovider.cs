/*
 * Supplies page geometry and rendering-state settings for the interactive layout. It reads the
 * page range from the device info dictionary, paging counters and flags from the rendering context
 * dictionary, and header, footer and paper sizes from the processed report. Page width follows the
 * report's own measured width rather than the paper. Margins and column spacing are zero and a
 * single column is used, so only the page height comes from the paper. Page settings and paper
 * size are captured once in the constructor.
 */
using System.Collections;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging.InteractiveLayout
{
	class ContextSettingsProvider : IContextSettingsProvider
	{
		readonly Processing.Report report;
		readonly IDictionary renderingContext;
		readonly IDictionary deviceInfo;
		readonly Drawing.PageSettings pageSettings;
		readonly SizeU paperSize;

        public ContextSettingsProvider(Processing.Report report, IDictionary renderingContext, IDictionary deviceInfo)
		{
			this.report = report;
			this.renderingContext = renderingContext;
			this.deviceInfo = deviceInfo;
			this.pageSettings = report.PageSettings;
			this.paperSize = pageSettings.PaperSize;
		}

		public int StartPage
		{
			get
			{
				return GetValue<int>(deviceInfo, "StartPage", 0);
			}
		}

		public int EndPage
		{
			get
			{
				return GetValue<int>(deviceInfo, "EndPage", 0);
			}
		}

		public bool BOF
		{
			get
			{
				return GetValue<bool>(renderingContext, "BOF", true);
			}
		}

		public bool EOF
		{
			get
			{
				return GetValue<bool>(renderingContext, "EOF", true);
			}
		}

		public bool InteractiveLayout
		{
			get { return true; }
		}

		public double PageWidth
		{
            // Width comes from the report's measured width, not the paper, so the page is as wide
            // as the report body.
            get { return report.Measurements.Width; }
		}

		public double PageHeight
		{
            get 
            {
                // Landscape swaps the axes, so the paper width becomes the page height; 210 x 297
                // mm paper in landscape gives a 210 mm high page.
                if (pageSettings.Landscape)
                {
                    return paperSize.Width.ToMm();
                }
                else
                {
                    return paperSize.Height.ToMm();
                }
            }
		}

		public double MarginLeft
		{
			get { return 0; }			
		}

		public double MarginRight
		{
			get { return 0; }
		}

		public double MarginTop
		{
			get { return 0; }
		}

		public double MarginBottom
		{
			get { return 0; }
		}

		public double ColumnSpacing
		{
			get { return 0; }
		}

		public int ColumnCount
		{
			get { return 1; }
		}

		public double PageHeaderHeight
		{
			get 
			{
                // A report in error, or one without a page header, reserves no header height; the
                // footer follows the same rule.
                if (!report.HasError && report.PageHeader != null)
                {
                    return report.PageHeader.Height.ToMm();
                }
                return 0.0;
			}
		}

		public double PageFooterHeight
		{
			get 
			{
                if (!report.HasError && report.PageFooter != null)
                {
                    return report.PageFooter.Height.ToMm();
                }
                return 0.0;
            }
		}

		public int ProcessedPageCount
		{
			get 
			{ 
				return GetValue<int>(renderingContext, "ProcessedPageCount", 0); 
			}
		}

		public int OutputPageCount
		{
			get 
			{ 
				return GetValue<int>(renderingContext, "OutputPageCount", 0); 
			}
		}

		public int RenderPageNumber
		{
			get 
			{ 
				return GetValue<int>(renderingContext, "RenderPageNumber", 0); 
			}
		}

		public int RenderPageCount
		{
			get
			{
				// The key read is "RenderPagesCount", with a plural, unlike the property name.
				return GetValue<int>(renderingContext, "RenderPagesCount", 0);
			}
		}

		public bool CountOnly
		{
			get 
			{ 
				// Uses the shared ContextHelper lookup rather than the local GetValue, and
				// defaults to false when the key is absent.
				return ContextHelper.GetValue<bool>(renderingContext, "CountOnly", false); 
			}
		}

		public bool SupportsMargins
		{
			get 
			{
				return false;
			}
		}

		public bool SupportsVerticalTextAlignment
		{
			get 
			{ 
				return ContextHelper.GetValue<bool>(deviceInfo, "SupportsVerticalTextAlignment", true);
			}
		}

        /// <summary>
        /// Returns the stored value only when the key exists and the value is of type T; a missing
        /// key, or a value of another type such as a string "3" where an int is asked for, yields
        /// defaultValue.
        /// </summary>
        static T GetValue<T>(IDictionary dict, string key, T defaultValue)
		{
            if (dict.Contains(key) && dict[key] is T)
			{
				return (T)dict[key];
			}
			else
			{
				return defaultValue;
			}
		}
	}
}
