/*
 * Exposes a PageSettings object through IStyle. Only the background colour and image and the
 * border colour, style and width are forwarded, and only for reading. Every other member, and the
 * BackgroundColor setter, throws NotSupportedException, so callers may touch only the forwarded
 * ones.
 */
using System;
using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Paging 
{
    class PageBordersStyleAdapter : IStyle
    {
        readonly PageSettings pageSettings;

        public PageBordersStyleAdapter(PageSettings pageSettings)
        {
            this.pageSettings = pageSettings;
        }

        /// <summary>
        /// Reading works but setting throws, so style code cannot change the page colour through
        /// this adapter.
        /// </summary>
        public Color BackgroundColor
        {
            get { return this.pageSettings.BackgroundColor; }
            set { throw new NotSupportedException(); }
        }

        public IBackgroundImage BackgroundImage
        {
            get { return this.pageSettings.BackgroundImage; }
        }

        public IBorderColor BorderColor
        {
            get { return this.pageSettings.BorderColor; }
        }

        public IBorderStyle BorderStyle
        {
            get { return this.pageSettings.BorderStyle; }
        }

        public IBorderWidth BorderWidth
        {
            get { return this.pageSettings.BorderWidth; }
        }

        /// <summary>
        /// The text, line, font and padding members from here on have no page-level source and
        /// throw on every get and set.
        /// </summary>
        public Color Color
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public IFont Font
        {
            get { throw new NotSupportedException(); }
        }

        public LineStyle LineStyle
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public Unit LineWidth
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public IPadding Padding
        {
            get { throw new NotSupportedException(); }
        }

        public HorizontalAlign TextAlign
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public VerticalAlign VerticalAlign
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public Unit TextIndent
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ReportObject also throws, so code that goes from a style to its owning object cannot use
        /// this adapter.
        /// </summary>
        public ReportObject ReportObject
        {
            get { throw new NotSupportedException(); }
        }
    }
}
