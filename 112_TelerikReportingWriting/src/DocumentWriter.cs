/*
 * Implements IWriter by forwarding document, page, watermark and element calls to an IDocument.
 * Element start and end calls pass through two visitor dispatchers, which pick a per-type writer
 * for each element; a third dispatcher routes watermarks by kind. WriteStartPage stores the
 * current PageSettings. Bookmark placement, page bounds and page borders all read those settings,
 * so a page must be started before elements are written to it. Clips come from the document when
 * it supports clipping, and from a writer-side factory otherwise.
 */
using Telerik.Reporting.Paging;
namespace Telerik.Reporting.Writing
{
	using System.Diagnostics;
	using System.Drawing;
	using Telerik.Reporting.Processing;

	internal class DocumentWriter : IWriter
	{		
		#region Writing data-items

		/// <summary>
		/// Routes a watermark to the text or picture writer by its concrete type. The cast assumes
		/// the page info subtype matches the watermark kind, and a mismatch throws
		/// InvalidCastException.
		/// </summary>
		class WriteWatermarkDispatcher : WatermarkVisitor<WatermarkPageInfo>
		{
			private readonly TextWatermarkWriter textWatermarkWriter;
			private readonly PictureWatermarkWriter pictureWatermarkWriter;

			public WriteWatermarkDispatcher(DocumentWriter writer)
			{
				this.textWatermarkWriter = new TextWatermarkWriter(writer);
				this.pictureWatermarkWriter = new PictureWatermarkWriter(writer);
			}

			public void DispatchWriteOperation(Watermark watermark, WatermarkPageInfo pageInfo)
			{
				// The base visitor calls whichever Visit override matches the watermark's runtime
				// type.
				base.VisitWatermark(watermark, pageInfo);
			}

			public override void VisitTextWatermark(TextWatermark watermark, WatermarkPageInfo pageInfo)
			{
				this.textWatermarkWriter.WriteWatermark(watermark, (TextWatermarkPageInfo)pageInfo);
			}

			public override void VisitPictureWatermark(PictureWatermark watermark, WatermarkPageInfo pageInfo)
			{
				this.pictureWatermarkWriter.WriteWatermark(watermark, (PictureWatermarkPageInfo)pageInfo);
			}
		}
		#endregion
		
		#region Processing and renderer dispatchers
		/// <summary>
		/// The writers are static, so all dispatchers of all DocumentWriter instances share them.
		/// Any per-call data must therefore travel through the parameters, as the writers shown
		/// here do.
		/// </summary>
		abstract class WriteOperationsDispatcher : ProcessingElementVisitor
		{
			protected readonly static TextBoxWriter TextBoxWriter = new TextBoxWriter();
			protected readonly static ProcessingElementWriter BasicWriter = new ProcessingElementWriter();
			protected readonly static BarcodeWriter BarcodeWriter = new BarcodeWriter();
			protected readonly static PictureContainerWriter PictureContainerWriter = new PictureContainerWriter();
			protected readonly static HtmlTextWriter HtmlTextWriter = new HtmlTextWriter();
            protected readonly static ShapeItemWriter ShapeItemWriter = new ShapeItemWriter();
			protected readonly static TextLineWriter TextLineWriter = new TextLineWriter();
			protected readonly static HtmlAnchorWriter HtmlAnchorWriter = new HtmlAnchorWriter();
			protected readonly static ChartWriter ChartWriter = new ChartWriter();

			protected readonly DocumentWriter owner;
			
			/// <summary>
			/// Holds the page info of the dispatch in progress, so each Visit override can pass it
			/// on.
			/// </summary>
			protected ElementPageInfo PageInfo
			{
				get; private set;
			}

			protected WriteOperationsDispatcher(DocumentWriter owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// PageInfo is set before Visit, because the overrides read it during the visit.
			/// </summary>
			public void DispatchWriteOperation(VisualElement element, ElementPageInfo pageInfo)
			{
				this.PageInfo = pageInfo;
				this.Visit(element);
			}

			/// <summary>
			/// Extension elements produce no output, on both start and end.
			/// </summary>
			protected internal override void VisitExtension(LayoutElement element)
			{
			}
		}
		
		/// <summary>
		/// Sends each element type to the StartWrite of its writer. Container types such as
		/// sections, groups, panels and tables use the basic writer.
		/// </summary>
		class WriteStartOperationsDispatcher : WriteOperationsDispatcher
		{
			public WriteStartOperationsDispatcher(DocumentWriter owner)
				: base(owner)
			{
			}

			protected internal override void Visit(TextBox textBox)
			{
				TextBoxWriter.StartWrite(textBox, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Report report)
			{
				BasicWriter.StartWrite(report, this.PageInfo, this.owner);
			}

			protected internal override void Visit(DetailSection detailSection)
			{
				BasicWriter.StartWrite(detailSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Group group)
			{
				BasicWriter.StartWrite(group, this.PageInfo, this.owner);
			}

			protected internal override void Visit(GroupSection groupSection)
			{
				BasicWriter.StartWrite(groupSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(HtmlElement htmlProcessingElement)
			{
				// The tag test is case-sensitive, so only "A" becomes a link; a tag of "a" goes to
				// the basic writer.
				if (htmlProcessingElement.TagName == "A")
					HtmlAnchorWriter.StartWrite(htmlProcessingElement, this.PageInfo, this.owner);
				else
					BasicWriter.StartWrite(htmlProcessingElement, this.PageInfo, this.owner);
			}

			protected internal override void Visit(HtmlTextElement htmlTextElement)
			{
				HtmlTextWriter.StartWrite(htmlTextElement, this.PageInfo, this.owner);
			}

			protected internal override void Visit(HtmlTextBox htmlTextBox)
			{
				BasicWriter.StartWrite(htmlTextBox, this.PageInfo, this.owner);
			}

			protected internal override void Visit(PageSection pageSection)
			{
				BasicWriter.StartWrite(pageSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Panel panel)
			{
				BasicWriter.StartWrite(panel, this.PageInfo, this.owner);
			}

			protected internal override void Visit(ReportSection reportSection)
			{
				BasicWriter.StartWrite(reportSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(SubReport subReport)
			{
				BasicWriter.StartWrite(subReport, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Barcode barcode)
			{
				BarcodeWriter.StartWrite(barcode, this.PageInfo, this.owner);
			}
            
            protected internal override void Visit(Shape shape)
			{
                ShapeItemWriter.StartWrite(shape, this.PageInfo, this.owner);
			}

			protected internal override void Visit(TextLine textLine)
			{
				TextLineWriter.StartWrite(textLine, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Table table)
			{
				BasicWriter.StartWrite(table, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Chart chart)
			{
				ChartWriter.StartWrite(chart, this.PageInfo, this.owner);
			}

			protected internal override void Visit(CheckBox checkBox)
			{
				PictureContainerWriter.StartWrite(checkBox, this.PageInfo, this.owner);
			}

			protected internal override void Visit(PictureBox pictureBox)
			{
				PictureContainerWriter.StartWrite(pictureBox, this.PageInfo, this.owner);
			}
		}

		/// <summary>
		/// Mirrors the start dispatcher type by type. Each element therefore ends in the same
		/// writer it started in, and the BeginWriteElement and EndWriteElement calls made by
		/// ProcessingElementWriter stay paired.
		/// </summary>
		class WriteEndOperationsDispatcher : WriteOperationsDispatcher
		{
			public WriteEndOperationsDispatcher(DocumentWriter owner)
				: base(owner)
			{
			}

			protected internal override void Visit(TextBox textBox)
			{
				TextBoxWriter.EndWrite(textBox, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Report report)
			{
				BasicWriter.EndWrite(report, this.PageInfo, this.owner);
			}

			protected internal override void Visit(DetailSection detailSection)
			{
				BasicWriter.EndWrite(detailSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Group group)
			{
				BasicWriter.EndWrite(group, this.PageInfo, this.owner);
			}

			protected internal override void Visit(GroupSection groupSection)
			{
				BasicWriter.EndWrite(groupSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(HtmlElement htmlProcessingElement)
			{
				// Uses the same tag test as the start side, so an anchor's start and end reach the
				// same writer.
				if (htmlProcessingElement.TagName == "A")
					HtmlAnchorWriter.EndWrite(htmlProcessingElement, this.PageInfo, this.owner);
				else
					BasicWriter.EndWrite(htmlProcessingElement, this.PageInfo, this.owner);
			}

			protected internal override void Visit(HtmlTextElement htmlTextElement)
			{
				HtmlTextWriter.EndWrite(htmlTextElement, this.PageInfo, this.owner);
			}

			protected internal override void Visit(HtmlTextBox htmlTextBox)
			{
				BasicWriter.EndWrite(htmlTextBox, this.PageInfo, this.owner);
			}

			protected internal override void Visit(PageSection pageSection)
			{
				BasicWriter.EndWrite(pageSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Panel panel)
			{
				BasicWriter.EndWrite(panel, this.PageInfo, this.owner);
			}

			protected internal override void Visit(ReportSection reportSection)
			{
				BasicWriter.EndWrite(reportSection, this.PageInfo, this.owner);
			}

			protected internal override void Visit(SubReport subReport)
			{
				BasicWriter.EndWrite(subReport, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Barcode barcode)
			{
				BarcodeWriter.EndWrite(barcode, this.PageInfo, this.owner);
			}
            
			protected internal override void Visit(Shape shape)
			{
                ShapeItemWriter.EndWrite(shape, this.PageInfo, this.owner);
			}

			protected internal override void Visit(TextLine textLine)
			{
				TextLineWriter.EndWrite(textLine, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Table table)
			{
				BasicWriter.EndWrite(table, this.PageInfo, this.owner);
			}

			protected internal override void Visit(Chart chart)
			{
				ChartWriter.EndWrite(chart, this.PageInfo, this.owner);
			}

			protected internal override void Visit(CheckBox checkBox)
			{
				PictureContainerWriter.EndWrite(checkBox, PageInfo, owner);
			}

			protected internal override void Visit(PictureBox pictureBox)
			{
				PictureContainerWriter.EndWrite(pictureBox, PageInfo, owner);
			}
		}
		#endregion
				
		#region Fields

		private readonly IDocument document;
		/// <summary>
		/// Set once in the constructor, according to the document's SupportsClip.
		/// </summary>
		private readonly IClipFactory clipFactory;
		
		private readonly WriteWatermarkDispatcher watermarkDispatcher;
		private readonly WriteStartOperationsDispatcher startDispatcher;
		private readonly WriteEndOperationsDispatcher endDispatcher;
		
		/// <summary>
		/// Defaults to false, which skips all interactive actions and adorners.
		/// </summary>
		private bool shouldWriteInteractiveActions;

        /// <summary>
        /// Read only when interactive actions are written. Adorner actions need both flags set.
        /// </summary>
        private bool shouldWriteAdorners;

        /// <summary>
        /// Null until the first WriteStartPage, and replaced on each new page.
        /// </summary>
        private PageSettings pageSettings;
		#endregion

		#region Properties
		public IDocument Document
		{
			get
			{
				return this.document;
			}
		}
				
		public bool ShouldWritePageBackground
		{
			get;
			set;
		}

		public bool ShouldWriteInteractiveActions
		{
			get
			{
				return this.shouldWriteInteractiveActions;
			}
			set
			{
				this.shouldWriteInteractiveActions = value;
			}
		}
		
        public bool ShouldWriteAdorners
        {
            get
            {
                return this.shouldWriteAdorners;
            }
            set
            {
                this.shouldWriteAdorners = value;
            }
        }

        protected PageSettings PageSettings
        {
            get { return this.pageSettings; }
        }
		#endregion
		
		/// <summary>
		/// Page background and borders are on by default, while interactive actions and adorners
		/// are off.
		/// </summary>
		public DocumentWriter(IDocument document)
		{
			this.ShouldWritePageBackground = true;
			this.document = document;
			if (document.SupportsClip)
			{
				this.clipFactory = new DocumentClipFactory(document);
			}
			else
			{
				this.clipFactory = new WriterClipFactory();
			}

			// The dispatchers capture this writer and reach the document and clip factory through
			// it.
			this.watermarkDispatcher = new WriteWatermarkDispatcher(this);
			this.startDispatcher = new WriteStartOperationsDispatcher(this);
			this.endDispatcher = new WriteEndOperationsDispatcher(this);
		}
		
		#region IWriter methods

		public IPageClip CreateClip(RectangleF clipBounds)
		{
			return this.clipFactory.CreateClip(clipBounds);
		}

		/// <summary>
		/// Places the bookmark on the current page. The coordinates are truncated by the int cast,
		/// so 12.7 becomes 12, and the node goes to the document at once.
		/// </summary>
		public void CalculateBookmarkCoordinates(BookmarkNode node, PointF position)
		{
			node.Page = this.pageSettings.PageNumber;
			node.X = (int) position.X;
			node.Y = (int) position.Y;
			
			this.document.WriteBookmark(node);
		}

		/// <summary>
		/// Conditional removes calls to this method unless the TRIAL symbol is defined where the
		/// call is compiled.
		/// </summary>
		[Conditional("TRIAL")]
		private void WriteTrialMessage()
		{
			using (StringFormat format = new StringFormat(Telerik.Reporting.Processing.RenderingDefaults.ErrorFormat))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Far;

				// The text is centred and aligned to the bottom (Far) of the client area, with its
				// box 5 units shorter.
				RectangleF clientRect = GetPageClientBounds();

				this.document.WriteText(
					Processing.RenderingDefaults.TrialMessage,
					new RectangleF(
						0,
						0,
						clientRect.Width,
						clientRect.Height - 5),
					0,
					Processing.RenderingDefaults.TrialMessageStyle,
					format);
			}
		}

		/// <summary>
		/// Gives the page size minus the margins, at origin 0,0 in client coordinates. For example,
		/// a width of 210 with margins 20 and 20 gives 170.
		/// </summary>
		private RectangleF GetPageClientBounds()
		{
			var pageSettings = this.PageSettings;
			return new RectangleF(
				0.0f,
				0.0f,
				pageSettings.PageSize.Width - (pageSettings.MarginLeft + pageSettings.MarginRight),
				pageSettings.PageSize.Height - (pageSettings.MarginTop + pageSettings.MarginBottom)
			);
		}

		void IWriter.WriteStartDocument()
		{

		}

		void IWriter.WriteEndDocument()
		{
			this.document.EndDocument();
		}

		/// <summary>
		/// The settings are stored before NewPage and the background, so those calls and later
		/// element writes see the new page.
		/// </summary>
		void IWriter.WriteStartPage(PageSettings settings)
		{
			this.pageSettings = settings;
			this.document.NewPage(settings);
			this.WritePageBackground();
		}

		/// <summary>
		/// Covers the whole page. The origin is shifted by the negative margins because drawing
		/// coordinates start at the client area. For example, margins of 10 on a 210 x 297 page
		/// give (-10,-10,210,297).
		/// </summary>
		private void WritePageBackground()
		{
			if (this.ShouldWritePageBackground)
			{
				var pageSettings = this.pageSettings;
				
				RectangleF pageRectangle = new RectangleF(
					new PointF(
						-pageSettings.MarginLeft,
						-pageSettings.MarginTop),
					pageSettings.PageSize);

				this.document.WriteBackground(pageRectangle, new PageBordersStyleAdapter(this.pageSettings));
			}
		}
		
		/// <summary>
		/// Borders are written after all page content and before SavePage, so they sit on top.
		/// </summary>
		void IWriter.WriteEndPage()
		{
			this.WritePageBorders();
			this.document.SavePage();
		}
		#endregion

		/// <summary>
		/// Draws the border around the client area. Note that it depends on
		/// ShouldWritePageBackground, not on a separate flag.
		/// </summary>
		private void WritePageBorders()
		{
			if(this.ShouldWritePageBackground)
			{
				RectangleF pageClientBounds = GetPageClientBounds();
				// The client bounds are passed both as the border rectangle and as the parent
				// clip.
				this.document.WriteBorder(BorderEdge.All, 
											pageClientBounds,
											new PageBordersStyleAdapter(this.pageSettings),
											pageClientBounds);
			}
		}

		void IWriter.WriteWatermark(Watermark watermark, WatermarkPageInfo pageInfo)
		{
			this.watermarkDispatcher.DispatchWriteOperation(watermark, pageInfo);
		}
		
		void IWriter.WriteStartElement(VisualElement element, ElementPageInfo pageInfo)
		{
			this.startDispatcher.DispatchWriteOperation(element, pageInfo);
		}

		void IWriter.WriteEndElement(VisualElement element, ElementPageInfo pageInfo)
		{
			this.endDispatcher.DispatchWriteOperation(element, pageInfo);
		}
	}
}
