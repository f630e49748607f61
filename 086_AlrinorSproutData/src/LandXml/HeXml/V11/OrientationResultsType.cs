using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V11
{
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1")]
    [XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.1", IsNullable = false)]
    public class OrientationResultsType
    {

        private double stdDevHzOrientationField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public double stdDevHzOrientation
        {
            get
            {
                return this.stdDevHzOrientationField;
            }
            set
            {
                this.stdDevHzOrientationField = value;
            }
        }
    }
}
