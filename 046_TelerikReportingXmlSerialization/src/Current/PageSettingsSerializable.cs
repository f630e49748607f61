/*
 * Wraps PageSettings so that its background image is written as nested content through
 * BackgroundImageSerializable. The ShouldSerialize and Reset methods leave the choice to the
 * component.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.Current
{
    class PageSettingsSerializable : Serializable<Telerik.Reporting.Drawing.PageSettings>
    {
        BackgroundImageSerializable backgroundImage;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BackgroundImageSerializable BackgroundImage
        {
            // Created on first access and reused afterwards, so reading into it and writing from
            // it use the same wrapped BackgroundImage.
            get
            {
                if (this.backgroundImage == null)
                {
                    this.backgroundImage = new BackgroundImageSerializable(this.Component.BackgroundImage);
                }
                return this.backgroundImage;
            }
        }

        /// <summary>
        /// Found by name under the component model's ShouldSerialize/Reset naming convention for
        /// the BackgroundImage property.
        /// </summary>
        internal bool ShouldSerializeBackgroundImage()
        {
            return this.Component.ShouldSerializeBackgroundImage();
        }

        private void ResetBackgroundImage()
        {
            this.Component.ResetBackgroundImage();
        }

        public PageSettingsSerializable()
            : this(new Telerik.Reporting.Drawing.PageSettings())
        {
        }

        public PageSettingsSerializable(Telerik.Reporting.Drawing.PageSettings component) : base(component)
        {
        }
    }
}
