/*
 * Exposes a BackgroundImage for XML serialization, writing its image as a base64 string through
 * ImageConverter.
 */
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class BackgroundImageSerializable : Serializable<BackgroundImage>
    {
        /// <summary>
        /// A missing image reads as "", so it matches this default and is not written.
        /// </summary>
        [DefaultValue("")]
        public string ImageData
        {
            get
            {
                return ImageConverter.ConvertToString(this.Component.ImageData);
            }

            set
            {
                this.Component.ImageData = ImageConverter.ConvertFromString(value);
            }
        }

		/// <summary>
		/// Parameterless form used when reading; the image has no owning ReportObject.
		/// </summary>
		public BackgroundImageSerializable()
			: base(new BackgroundImage((ReportObject)null))
		{
        }

		public BackgroundImageSerializable(BackgroundImage backgroundImage)
			: base(backgroundImage)
		{
		}
    }
}
