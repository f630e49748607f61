using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Paging
{
	/// <summary>
	/// Plain settings for one printed page, passed to IPageHandler.StartPage.
	/// </summary>
	internal class PageSettings
    {
        public int PageNumber { get; set; }

        public SizeF PageSize { get; set; }

        /// <summary>
        /// The column settings describe multi-column layout of the body.
        /// </summary>
        public int ColumnCount { get; set; }

        public float ColumnSpacing { get; set; }

        public float MarginLeft { get; set; }

        public float MarginTop { get; set; }

        public float MarginRight { get; set; }

        public float MarginBottom { get; set; }

        public float PageHeaderHeight { get; set; }

        public float PageFooterHeight { get; set; }

		/// <summary>
		/// Gets or sets the page background image.
		/// </summary>
		public IBackgroundImage BackgroundImage { get; set; }

        /// <summary>
		/// Gets or sets the page background color.
		/// </summary>
		public Color BackgroundColor { get; set; }

		/// <summary>
		/// Gets or sets the page border color.
		/// </summary>
		public IBorderColor BorderColor { get; set; }

		/// <summary>
		/// Gets or sets the page border style.
		/// </summary>
		public IBorderStyle BorderStyle { get; set; }

		/// <summary>
		/// Gets or sets the page border width.
		/// </summary>
		public IBorderWidth BorderWidth { get; set; }
    }
}
