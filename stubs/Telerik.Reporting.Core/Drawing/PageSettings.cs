// Stand-in for the reporting engine's page settings of a report (Telerik.Reporting.Drawing.PageSettings); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class PageSettings
    {
        private BackgroundImage backgroundImage;
        private readonly IStyle pageStyle = new Style();

        public PageSettings()
        {
            this.Margins = new MarginsU();
        }

        public MarginsU Margins { get; set; }

        public SizeU PaperSize { get; set; }

        public bool Landscape { get; set; }

        public System.Drawing.Printing.PaperKind PaperKind { get; set; }

        public System.Drawing.Color BackgroundColor
        {
            get { return this.pageStyle.BackgroundColor; }
            set { this.pageStyle.BackgroundColor = value; }
        }

        public IBorderColor BorderColor
        {
            get { return this.pageStyle.BorderColor; }
        }

        public IBorderStyle BorderStyle
        {
            get { return this.pageStyle.BorderStyle; }
        }

        public IBorderWidth BorderWidth
        {
            get { return this.pageStyle.BorderWidth; }
        }

        public BackgroundImage BackgroundImage
        {
            get { return this.backgroundImage ?? (this.backgroundImage = new BackgroundImage(null)); }
        }

        internal bool ShouldSerializeBackgroundImage()
        {
            return this.backgroundImage != null && this.backgroundImage.ImageData != null;
        }

        internal void ResetBackgroundImage()
        {
            this.backgroundImage = null;
        }
    }
}
