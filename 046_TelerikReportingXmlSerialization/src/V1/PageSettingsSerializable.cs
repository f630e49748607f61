/*
 * Extends the current page settings wrapper with PaperSize and Margins blocks written as nested
 * content. PaperSize is a view that writes width and height back into the wrapped settings. The
 * constructor binds Margins to the settings' own margins, so values read from XML land on the
 * component.
 */
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.V1
{
    class PageSettingsSerializable : Current.PageSettingsSerializable
    {
        PaperSize paperSize;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PaperSize PaperSize
        {
            get
            {
                if (paperSize == null)
                {
                    // Created once over the wrapped settings and then reused.
                    return paperSize = new PaperSize(this.Component);
                }

                return paperSize;
            }
        }

        MarginsSerializable margins;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MarginsSerializable Margins
        {
            get
            {
                if (margins == null)
                {
                    margins = new MarginsSerializable();
                }

                return margins;
            }
        }

		public PageSettingsSerializable(PageSettings pageSettings)
			: base(pageSettings)
		{
			// Both constructors reach this line, so margins always wrap the settings' own
			// MarginsU.
			this.margins = new MarginsSerializable(pageSettings.Margins);
		}

        public PageSettingsSerializable()
            : this(new PageSettings())
        {
        }
    }
}
