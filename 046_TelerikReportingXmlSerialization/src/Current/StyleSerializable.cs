/*
 * Wraps a Style so that its background image is written as nested content through a
 * BackgroundImageSerializable created on first access and reused. ShouldSerializeBackgroundImage
 * and ResetBackgroundImage are passed on to the style itself. The parameterless constructor
 * supplies a fresh Style to read into.
 */
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.Current
{
	class StyleSerializable : Serializable<Style>
    {
		BackgroundImageSerializable backgroundImage;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BackgroundImageSerializable BackgroundImage
		{
			get
			{
				if (this.backgroundImage == null)
				{
					this.backgroundImage = new BackgroundImageSerializable(this.Component.BackgroundImage);
				}
				return this.backgroundImage;
			}
		}

        internal bool ShouldSerializeBackgroundImage()
        {
            return this.Component.ShouldSerializeBackgroundImage();
        }

        private void ResetBackgroundImage()
        {
            this.Component.ResetBackgroundImage();
        }

        public StyleSerializable(Style style)
			: base(style)
		{
        }

		public StyleSerializable()
			: this(new Style())
		{
		}
    }
}
