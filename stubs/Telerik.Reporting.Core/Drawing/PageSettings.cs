// Stand-in for the reporting engine's page settings of a report (Telerik.Reporting.Drawing.PageSettings); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class PageSettings
    {
        private BackgroundImage backgroundImage;

        public PageSettings()
        {
            this.Margins = new MarginsU();
        }

        public MarginsU Margins { get; set; }

        public SizeU PaperSize { get; set; }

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
