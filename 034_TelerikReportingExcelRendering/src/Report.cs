/*
 * Turns a processed report into a single Excel worksheet. The constructor reads device-info
 * settings, and Render then either writes the report's error text into one cell or builds the page
 * header and footer sections, adjusts item positions and collects a grid of positions from all
 * items. RenderInternal creates one column and one row for each gap between neighbouring grid
 * positions, sets page settings and renders the child items. It then writes page sections either
 * as native header/footer strings or as frozen rows. Native strings are built by splitting the
 * report width into left, center and right thirds and placing each text box by its horizontal
 * midpoint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Drawing;
using System.Drawing;
using System.Diagnostics;

namespace Telerik.Reporting.ExcelRendering
{
    internal class Report : RenderingSectionContainer
    {
        /// <summary>
        /// These are keys looked up in the device-info hashtable by SetParameters.
        /// </summary>
        public static class Parameters
        {
            public const string Unit = "Unit";
            public const string Precision = "Precision";
            public const string UseNativePageHeader = "UseNativePageHeader";
            public const string UseNativePageFooter = "UseNativePageFooter";
			/// <summary>
			/// When present, these keys take precedence over UseNativePageHeader and
			/// UseNativePageFooter.
			/// </summary>
			public const string DefaultPageHeader = "DefaultPageHeader";
			public const string DefaultPageFooter = "DefaultPageFooter";
            public const string ShowGridlines = "ShowGridlines";
        }

        /// <summary>
        /// One horizontal band (left, center or right) of a native header or footer string,
        /// covering points in [Left, Right) and collecting the encoded text of the text boxes
        /// placed in it.
        /// </summary>
        private class PageSectionPart
        {
            public PageSectionPart(string prefix, int left, int right)
            {
                this.prefix = prefix;
                this.left = left;
                this.right = right;
            }

            string prefix;
            int left;
            int right;
            StringBuilder builder = new StringBuilder();
			bool renderFontFamily = true; // make sure to render the font family on first call to Append()

            public string Text
            {
                // A band that receives no text still yields its prefix alone, so the final string
                // always has all three section codes.
                get { return this.prefix + this.builder;}
            }

            public int Left 
            {
                get { return this.left; }
            }

            public int Right
            {
                get { return this.right; }
            }

			public bool RenderFontFamily
			{
				get { return this.renderFontFamily; }
			}

            public void Append(string text)
            {
				// Only the first text appended to a band carries the font name and size codes, so
				// they are written once per band.
				this.renderFontFamily = false;
                this.builder.Append(text);
            }
        }

        // one trial message row span
        public const int TrialMessageRowSpan = 1;

		/// <summary>
		/// Invoked once, with page 1 of 1, before the page sections are built.
		/// </summary>
		private readonly EvaluateHeaderFooterExpressions evalHeaderFooterCallback;
        private readonly Telerik.Reporting.Processing.Report processingReport;

		bool isSubReport = false;
		private IWorksheet worksheet;
		Hashtable renderingContext;
		/// <summary>
		/// Unit.Empty means the width has not been computed yet, and Width fills this in lazily.
		/// </summary>
		Unit reportWidth = Unit.Empty;
		Section pageHeader;
		Section pageFooter;

		/// <summary>
		/// Gets or sets a value that indicates whether to show the sheet's gridlines.
		/// </summary>
		internal bool ShowGridlines
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the precision unit type.
		/// </summary>
        private UnitType PrecisionUnitType
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the precision.
		/// </summary>
		private float Precision
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a value indicating whether to render the report's page header section using native Page Header/Footer of the sheet.
		/// </summary>
		internal bool UseNativePageHeader
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a value indicating whether to render the report's page footer section using native Page Header/Footer of the sheet.
		/// </summary>
		internal bool UseNativePageFooter
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the width of the report.
		/// </summary>
		public override Telerik.Reporting.Drawing.Unit Width
		{
			get
			{
				// The width is the rightmost edge of the top-level items. With no items it stays
				// Empty and is recomputed on each read; otherwise it is cached.
				if (this.reportWidth.IsEmpty)
				{
					Unit newRight = Unit.Empty;
					if (this.Items != null && this.Items.Count > 0)
					{
						foreach (RenderingItem item in this.Items)
						{
							if (item.Right > newRight)
							{
								newRight = item.Right;
							}
						}
					}

					this.reportWidth = newRight;
				}

				return this.reportWidth;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is sub report.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is sub report; otherwise, <c>false</c>.
		/// </value>
		public bool IsSubReport
		{
			get { return this.isSubReport; }
			set { this.isSubReport = value; }
		}

        /// <summary>
        /// This constructor does not call SetParameters, so precision, unit and the page-section
        /// and gridline flags keep their type defaults.
        /// </summary>
        public Report(Telerik.Reporting.Processing.Report reportInstance)
            : base(reportInstance)
        {
            this.processingReport = reportInstance;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="Report"/> class.
		/// </summary>
		public Report(Telerik.Reporting.Processing.Report reportInstance, 
			Hashtable renderingContext, 
			Hashtable deviceInfo,
			EvaluateHeaderFooterExpressions evalHeaderFooterCallback)
            : this(reportInstance)
		{
			this.renderingContext = renderingContext;
			this.evalHeaderFooterCallback = evalHeaderFooterCallback;
			// deviceInfo must not be null, because SetParameters calls ContainsKey on it.
			this.SetParameters(deviceInfo);
			Telerik.Reporting.Processing.RenderingDefaults.SetProductName(deviceInfo);
		}

		/// <summary>
		/// Renders the report into an Excel document.
		/// </summary>
		/// <param name="workbook">Excel workbook to render into.</param>
		public void Render(IWorkbook workbook)
		{
			this.worksheet = workbook.AddWorksheet();
			this.worksheet.Name = this.processingReport.DocumentName;
            this.worksheet.ShowGridlines = this.ShowGridlines;

            // A report that failed processing gets only its error message, with no layout grid or
            // page sections.
            if (this.processingReport.HasError)
			{
                RenderErrorReport();
			}
			else
			{
				// Sections are created before positions are adjusted and collected, so a header or
				// footer inserted into Items also gets its own grid rows.
				this.CreatePageHeaderFooterSections();

				// The same unit and precision are later given to the layout engine, which treats
				// positions closer than the precision as one grid line.
				this.AdjustItemsPosition(this.PrecisionUnitType, this.Precision);

                TableLayoutEngine tableEngine = new TableLayoutEngine(PrecisionUnitType, Precision);
                TableLayoutInfo layoutInfo = tableEngine.CollectLayoutInfo(this);

				this.Render(this.worksheet, layoutInfo);
			}
		}

		/// <summary>
		/// Renders the report into an Excel worksheet.
		/// </summary>
		/// <param name="worksheet">Excel worksheet to render into.</param>
		/// <param name="layoutInfo">Information about the table positions.</param>
		protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			// Only the top-level report builds the column and row grid and sets page settings; a
			// sub-report renders into the grid of the sheet it belongs to.
			if (!this.IsSubReport)
			{
				//add columns
				for (int i = 1; i < layoutInfo.XPositions.Count; i++)
				{
					// N sorted positions give N-1 columns. For example, positions 0, 1 and 2.5
					// inches give columns of 1 and 1.5 inches. Column widths go to the worksheet
					// in pixels and row heights in points.
					Unit columnWidth = new Unit(layoutInfo.XPositions[i] - layoutInfo.XPositions[i - 1], layoutInfo.WorkingUnit);
					worksheet.AddColumn(columnWidth.ChangeType(UnitType.Pixel).Value);
				}

				//add rows
				for (int i = 1; i < layoutInfo.YPositions.Count; i++)
				{
					Unit rowHeight = new Unit(layoutInfo.YPositions[i] - layoutInfo.YPositions[i - 1], layoutInfo.WorkingUnit);
					worksheet.AddRow(rowHeight.ChangeType(UnitType.Point).Value);
				}

				Report.SetPageSettings(worksheet, this.processingReport.PageSettings);
			}

			// Child items are rendered only after every column and row exists.
			base.RenderInternal(worksheet, layoutInfo);

			if (!this.IsSubReport)
			{
				// Page sections are handled after the items are rendered, so the header's range
				// and row span are read from the rendered section.
				this.RenderPageSections(worksheet);
			}
		}

		private void SetParameters(Hashtable deviceInfo)
		{
			// The defaults are Point and a precision of 1, so two positions less than 1pt apart
			// count as the same grid line.
			this.PrecisionUnitType = Report.GetValue<UnitType>(deviceInfo, Report.Parameters.Unit, UnitType.Point);
			// GetValue falls back to the default when the stored value is not exactly of type T; a
			// boxed int or a string such as "1" stored under Precision gives 1.
			this.Precision = Report.GetValue<float>(deviceInfo, Report.Parameters.Precision, 1);
			// The DefaultPage keys win when present. Otherwise the UseNative keys are read, and
			// the header is non-native by default while the footer is native by default.
			string defaultPageHeaderKey = Report.Parameters.UseNativePageHeader;
			if (deviceInfo.ContainsKey(Report.Parameters.DefaultPageHeader))
			{
				defaultPageHeaderKey = Report.Parameters.DefaultPageHeader;
			}
			string defaultPageFooterKey = Report.Parameters.UseNativePageFooter;
			if (deviceInfo.ContainsKey(Report.Parameters.DefaultPageFooter))
			{
				defaultPageFooterKey = Report.Parameters.DefaultPageFooter;
			}
			this.UseNativePageHeader = Report.GetValue<bool>(deviceInfo, defaultPageHeaderKey, false);
			this.UseNativePageFooter = Report.GetValue<bool>(deviceInfo, defaultPageFooterKey, true);
			this.ShowGridlines = Report.GetValue<bool>(deviceInfo, Report.Parameters.ShowGridlines, false);
		}

        private void RenderErrorReport()
        {
            SetPageSettings(this.worksheet, this.processingReport.PageSettings);

            // The single error cell is as wide and tall as the report's measurements: the width is
            // given in pixels for the column and the height in points for the row.
            double xPosition = Unit.Mm(this.processingReport.Measurements.Width).ChangeType(UnitType.Pixel).Value;
            double yPosition = Unit.Mm(this.processingReport.Measurements.Height).ChangeType(UnitType.Point).Value;
            this.worksheet.AddColumn(xPosition);
            this.worksheet.AddRow(yPosition);
            IRange range = this.worksheet.GetRange(0, 0, 1, 1);
            RenderTextRange(range, this.processingReport.StyleRaw, this.processingReport.Error);
        }

        private static void SetPageSettings(IWorksheet worksheet, Telerik.Reporting.Drawing.PageSettings pageSettings)
        {
            SizeU paperSize = pageSettings.PaperSize;
            // The paper size goes to the worksheet in millimetres and the margins in inches, and
            // margins are set only when the worksheet exposes a Margins object.
            worksheet.PageSize = new SizeF(paperSize.Width.ToMm(), paperSize.Height.ToMm());
            worksheet.Landscape = pageSettings.Landscape;

            if (worksheet.Margins != null)
            {
                MarginsU margins = pageSettings.Margins;
                worksheet.Margins.Left = UnitConverter.ToInches(margins.Left);
                worksheet.Margins.Right = UnitConverter.ToInches(margins.Right);
                worksheet.Margins.Top = UnitConverter.ToInches(margins.Top);
                worksheet.Margins.Bottom = UnitConverter.ToInches(margins.Bottom);
            }

            worksheet.BackgroundImage = pageSettings.BackgroundImage.ImageData;
        }

        /// <summary>
        /// Calls to this method take effect only when the TRIAL symbol is defined. It adds a
        /// 27-point row, merges it across colCount columns with the trial message, and freezes one
        /// more row so the message stays visible.
        /// </summary>
        [Conditional("TRIAL")]
        private static void InsertTrialMessage(IWorksheet worksheet, int colCount)
        {
            worksheet.AddRow(27d);
            IRange trialMessageRange = worksheet.GetRange(0, 0, colCount, 1);
            trialMessageRange.Value = RenderingDefaults.TrialMessage;
            trialMessageRange.Merged = true;

            using (System.Drawing.Font errorFont = RenderingDefaults.CreateErrorFont())
            {
                trialMessageRange.ApplyFont(errorFont);
            }
            trialMessageRange.Color = RenderingDefaults.ErrorColor;
            trialMessageRange.HorizontalAlignment = HorizontalAlignment.Center;
            trialMessageRange.TextWrap = true;

            worksheet.FrozenRows += 1;
        }

        private void RenderPageSections(IWorksheet worksheet)
        {
            if (this.pageHeader != null)
            {
                // A native header becomes the sheet's header string. Otherwise the header was
                // inserted as the first item, and freezing its rows keeps it visible while
                // scrolling.
                if (this.UseNativePageHeader == true)
                {
                    worksheet.PageHeader = Report.GetPageSectionContent(this.pageHeader, this.Width);
                }
                else
                {
                    worksheet.FrozenRows += this.pageHeader.Range.RowSpan;
                }
            }

            // A non-native footer needs nothing here, because it was appended as the last item and
            // was rendered with the body.
            if (this.UseNativePageFooter == true)
            {
                if (this.pageFooter != null)
                {
                    worksheet.PageFooter = Report.GetPageSectionContent(this.pageFooter, this.Width);
                }
            }
        }

        /// <summary>
        /// Returns null when the section is missing, not visible or not printed on the page.
        /// Callers pass PrintOnFirstPage because the whole report becomes one sheet.
        /// </summary>
        private static Section CreatePageSection(Telerik.Reporting.Processing.PageSection section, bool printOnPage)
        {
            Section sectionItem = null;
            if (section != null
                && section.Measurements.Visible)
            {
                if (printOnPage)
                {
                    sectionItem = (Section)RenderingItemFactory.CreateItem(section);
                }
            }

            return sectionItem;
        }

		private void CreatePageHeaderFooterSections()
		{
			if (this.evalHeaderFooterCallback != null)
			{
				//ensure expressions are evaluated before rendering
				this.evalHeaderFooterCallback(1, 1, this.processingReport);
			}

			Telerik.Reporting.Processing.PageSection headerSection = this.processingReport.PageHeader;
			if (headerSection != null)
			{
				// The section is measured first so that Measurements.Visible is valid when
				// CreatePageSection checks it.
				Telerik.Reporting.Processing.LayoutElement.MeasureElement(headerSection);
				this.pageHeader = CreatePageSection(headerSection, headerSection.PrintOnFirstPage);
			}

			Telerik.Reporting.Processing.PageSection footerSection = this.processingReport.PageFooter;
			if (footerSection != null)
			{
				Telerik.Reporting.Processing.LayoutElement.MeasureElement(footerSection);
				this.pageFooter = CreatePageSection(footerSection, footerSection.PrintOnFirstPage);
			}

			if (this.UseNativePageHeader == false && this.pageHeader != null)
			{
				// Inserting at index 0 puts the header above the body, and the footer below is
				// appended after it.
				this.Items.Insert(0, this.pageHeader);
			}

			if (this.UseNativePageFooter == false && this.pageFooter != null)
			{
				this.Items.Add(this.pageFooter);
			}
		}

        static string GetPageSectionContent(Section pageSection, Unit totalWidth)
		{
			// The width is truncated to whole points and split into thirds. For 540pt the bands
			// are [0,180), [180,360) and [360,540), giving a string of the form "&L…&C…&R…". A
			// text box whose midpoint is at or beyond the total width falls in no band and is left
			// out.
			int totalW = (int)totalWidth.ChangeType(UnitType.Point).Value;
			int leftW = totalW / 3;
			int centerW = totalW * 2 / 3;
			int rightW = totalW;

			List<PageSectionPart> parts = new List<PageSectionPart>();
			parts.Add(new PageSectionPart("&L", 0, leftW));
			parts.Add(new PageSectionPart("&C", leftW, centerW));
			parts.Add(new PageSectionPart("&R", centerW, rightW));

			// Offsets start at the section's left so item positions are measured against the band
			// boundaries.
			float offset = pageSection.Left.ChangeType(UnitType.Point).Value;

			Report.FillTextParts(pageSection, offset, parts);

			StringBuilder sb = new StringBuilder();
			foreach (PageSectionPart part in parts)
			{
				sb.Append(part.Text);
			}

			return sb.ToString();
		}

        private static void FillTextParts(RenderingItemContainer container, float offset, List<PageSectionPart> parts)
        {
            List<RenderingItem> items = new List<RenderingItem>();
            foreach (var item in container.Items)
            {
                items.Add(item);
            }

            // Items are sorted with LRTBComparer, so texts that fall in the same band are appended
            // in that comparer's order.
            items.Sort(new Comparison<RenderingItem>(RenderingItemContainer.LRTBComparer));

            foreach (RenderingItem item in items)
            {
                if (item is TextBox)
                {
                    TextBox textbox = (TextBox)item;
                    string text = textbox.Text;
                    Telerik.Reporting.Drawing.IStyle style = ((Telerik.Reporting.Processing.TextBox)textbox.LayoutElement).StyleRaw;
                    float itemLeft = textbox.Left.ChangeType(UnitType.Point).Value;
                    // The item's horizontal middle plus offset; a text box is placed by its
                    // middle.
                    float itemMid = itemLeft + offset + textbox.Width.ChangeType(UnitType.Point).Value / 2;
                    foreach (PageSectionPart part in parts)
                    {
                        // The band test is half-open, so a midpoint exactly on a boundary such as
                        // 180pt goes to the band on the right, here the center one.
                        if (part.Left <= itemMid
                            && itemMid < part.Right)
                        {
                            string partText = CreateHeaderFooterString(text, style.Font, part.RenderFontFamily);
                            part.Append(partText);
                        }
                    }
                }
                else if (item is RenderingItemContainer)
                {
                    // The offsets of nested containers add up, so a child's position is measured
                    // in the coordinates of the page section.
                    float offsetNew = offset + item.Left.ChangeType(UnitType.Point).Value;
                    FillTextParts((RenderingItemContainer)item, offsetNew, parts);
                }
            }
        }

        /// <summary>
        /// Builds one item's header/footer code: optional quoted font name and size, style toggles,
        /// the escaped text, the same toggles again, and a trailing space that separates it from
        /// the next item in the band.
        /// </summary>
        private static string CreateHeaderFooterString(string text, Telerik.Reporting.Drawing.IFont font, bool renderFontFamily)
        {
            StringBuilder builder = new StringBuilder();
			if (renderFontFamily)
			{
				string fontFamily = font.Name;
				if (!String.IsNullOrEmpty(fontFamily))
				{
					builder.Append("&").Append("\"");
					Report.EncodeHeaderFooterString(builder, fontFamily);
					builder.Append("\"");
				}

                Unit fontSize = font.Size;
				// The size is rounded to 3 decimals, so 10.5pt gives "&10.5 ". The space after the
				// number keeps text that starts with a digit from being read as part of the size.
				double fontSizeValue = Math.Round(fontSize.ChangeType(UnitType.Point).Value, 3);
				if (fontSizeValue != 0)
				{
					builder.Append("&").Append(fontSizeValue);
					//whitespace separator
					builder.Append(" ");
				}
			}

            StringBuilder decoratorsBuilder = new StringBuilder();
            // Each toggle is written both before the text and, through decoratorsBuilder, after
            // it, so the style is switched on and then off again around this item's text only.
            if (font.Italic)
            {
                builder.Append("&I");
                decoratorsBuilder.Append("&I");
            }

            if (font.Bold)
            {
                builder.Append("&B");
                decoratorsBuilder.Append("&B");
            }

            if (font.Underline)
            {
                builder.Append("&u");
                decoratorsBuilder.Append("&u");
            }

            if (font.Strikeout)
            {
                builder.Append("&s");
                decoratorsBuilder.Append("&s");
            }

            // The text is trimmed before escaping, so leading and trailing whitespace never
            // reaches the header.
            Report.EncodeHeaderFooterString(builder, text.Trim());
            if (decoratorsBuilder.Length > 0)
            {
                builder.Append(decoratorsBuilder);
            }

			builder.Append(" ");

            return builder.ToString();
        }

		/// <summary>
		/// Escapes in place: a backslash or double quote gets a backslash in front, and an
		/// ampersand is doubled, so A&amp;"B becomes A&amp;&amp;\"B. Scanning begins at the old
		/// length so earlier content is not escaped twice. Each i++ after an insert steps onto the
		/// original character, and the loop step then moves past it. If either argument is null,
		/// nothing is appended.
		/// </summary>
		private static void EncodeHeaderFooterString(StringBuilder output, string input)
		{
			if (output != null
				&& input != null)
			{
				int iStart = output.Length;

				output.Append(input);

				for (int i = iStart; i < output.Length; i++)
				{
					if (output[i] == '\\' || output[i] == '\"')
					{
						output.Insert(i, '\\');
						i++;
					}
					else if (output[i] == '&')
					{
						output.Insert(i, '&');
						i++;
					}
				}
			}
		}

		/// <summary>
		/// Returns the stored value only when the key exists and the value is of type T; in every
		/// other case, including a null entry, it returns defaultValue.
		/// </summary>
		private static T GetValue<T>(IDictionary dict, string key, T defaultValue)
		{
			return dict.Contains(key) && dict[key] is T ? (T)dict[key] : defaultValue;
		}
	}
}
