/*
 * Supplies page geometry and rendering-state settings for physical page output. It combines the
 * report's page settings (paper size, orientation, margins), its column layout and its header and
 * footer heights with the page range from device info and the paging counters from the rendering
 * context. Both page dimensions follow the paper and swap in landscape. Margins come from the page
 * settings in millimetres, and device info can switch margin support off. Page settings and paper
 * size are read once, when the provider is built.
 */
using System.Collections;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging.PhysicalPageLayout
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
            get { return false; }
		}

		public double PageWidth
		{
			get 
			{
                // Landscape swaps the paper axes, so 210 x 297 mm paper gives a page 297 mm wide
                // and 210 mm high.
                if (pageSettings.Landscape) 
                {
                    return paperSize.Height.ToMm();
                }
                else
                {
                    return paperSize.Width.ToMm();
                }
			}
		}

		public double PageHeight
		{
            get 
            {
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
			get { return pageSettings.Margins.Left.ToMm(); }			
		}

		public double MarginRight
		{
			get { return pageSettings.Margins.Right.ToMm(); }
		}

		public double MarginTop
		{
			get { return pageSettings.Margins.Top.ToMm(); }
		}

		public double MarginBottom
		{
			get { return pageSettings.Margins.Bottom.ToMm(); }
		}

		public double ColumnSpacing
		{
			get { return report.ColumnSpacing.ToMm(); }
		}

		public int ColumnCount
		{
			get 
			{ 
				// A report ColumnCount of zero or below is raised to 1, so at least one column is
				// always reported.
				return System.Math.Max(1, report.ColumnCount); 
			}
		}

		public double PageHeaderHeight
		{
			get 
			{
                // No header height is reserved when the report is in error or has no page header.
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
				return ContextHelper.GetValue<bool>(renderingContext, "CountOnly", false); 
			}
		}

		public bool SupportsMargins
		{
			get 
			{
				// Defaults to true, so margins apply unless device info stores false under this
				// key.
				return ContextHelper.GetValue<bool>(deviceInfo, "SupportsMargins", true);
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
        /// Returns the stored value only when the key exists and holds a T; a missing key or a
        /// value of another type gives defaultValue.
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
