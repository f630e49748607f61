using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V321
{
    /// <remarks/>
    [SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.opengis.net/gml/3.2")]
    [XmlRootAttribute("ImageCRS", Namespace = "http://www.opengis.net/gml/3.2", IsNullable = false)]
    public class ImageCRSType : AbstractCRSType
    {

        private object itemField;

        private ImageDatumPropertyType imageDatumField;

        /// <remarks/>
        [XmlElementAttribute("affineCS", typeof(AffineCSPropertyType), Order = 0)]
        [XmlElementAttribute("cartesianCS", typeof(CartesianCSPropertyType), Order = 0)]
        [XmlElementAttribute("usesObliqueCartesianCS", typeof(ObliqueCartesianCSPropertyType), Order = 0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Order = 1)]
        public ImageDatumPropertyType imageDatum
        {
            get
            {
                return this.imageDatumField;
            }
            set
            {
                this.imageDatumField = value;
            }
        }

        public ImageCRSType()
        {
            this.imageDatumField = new ImageDatumPropertyType();
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool ItemSpecified
        {
            get { return !object.Equals(this.itemField, null); }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool imageDatumSpecified
        {
            get { return !object.Equals(this.imageDatumField, null); }
        }
    }
}
