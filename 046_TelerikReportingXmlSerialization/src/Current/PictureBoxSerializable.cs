/*
 * Serializes a PictureBox, whose Value may be an image or a string, through two properties. Value
 * carries an image as base64 and Url carries a string, and their defaults mean only the one that
 * applies is written. Style is nested content, created on first access and reused.
 */
using System.ComponentModel;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class PictureBoxSerializable : Serializable<PictureBox>
    {
        StyleSerializable style;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StyleSerializable Style
        {
            get
            {
                if (this.style == null)
                {
                    this.style = new StyleSerializable(this.Component.Style);
                }
                return this.style;
            }
        }

        internal bool ShouldSerializeStyle()
        {
            return this.Component.ShouldSerializeStyle();
        }

        private void ResetStyle()
        {
            this.Component.ResetStyle();
        }

        [DefaultValue("")]
        public string Value
        {
            get
            {
                // A string Value reads as "", which matches the default, so Value is then not
                // written.
                return ImageConverter.ConvertToString(this.Component.Value as System.Drawing.Image);
            }
            set
            {
                this.Component.Value = ImageConverter.ConvertFromString(value);
            }
		}

		[DefaultValue(null)]
		public string Url
		{
			get
			{
				// An image Value reads as null, which matches the default, so Url is then not
				// written.
				return this.Component.Value as string;
			}
			set
			{
				// Setting either Url or Value replaces whatever the other one had stored.
				this.Component.Value = value;
			}
		}

        public PictureBoxSerializable(PictureBox pictureBox)
            : base(pictureBox)
        {
        }

        public PictureBoxSerializable()
            : this(new PictureBox())
        {
        }
    }
}
