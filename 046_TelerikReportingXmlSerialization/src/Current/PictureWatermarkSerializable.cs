/*
 * Exposes a watermark's Image object, which may be a System.Drawing.Image, a string or a byte
 * array, as three string properties. Each returns a value only for its own form and its default
 * otherwise. Each setter replaces Image outright, so whichever is assigned last wins.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
    using System;
	using System.ComponentModel;
	using Telerik.Reporting.Drawing;

	internal class PictureWatermarkSerializable : Serializable<PictureWatermark>
	{
        [DefaultValue("")]
		public string Image
		{
			get { return ImageConverter.ConvertToString(this.Component.Image as System.Drawing.Image); }
			set { this.Component.Image = ImageConverter.ConvertFromString(value); }
		}

        [DefaultValue(null)]
		public string Value
		{
			get { return this.Component.Image as string; }
			set { this.Component.Image = value; }
		}

        [DefaultValue("")]
		public string RawData
		{
			get
			{
				byte[] imageBytes = this.Component.Image as byte[];
				if (imageBytes != null)
				{
					// For example, bytes 1, 2, 3 become "AQID".
					return Convert.ToBase64String(imageBytes);
				}
                return "";
			}

			set { this.Component.Image = Convert.FromBase64String(value); }
		}

		public PictureWatermarkSerializable(PictureWatermark watermark)
			: base(watermark)
		{
		}
        
        public PictureWatermarkSerializable() : this (new PictureWatermark())
		{
		}
	}
}
