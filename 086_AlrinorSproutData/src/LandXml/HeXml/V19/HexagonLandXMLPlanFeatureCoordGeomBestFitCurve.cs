using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    /// <summary>
    /// Describes a part of the outline geometry of a feature in the XML export
    /// format.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
    [DesignerCategory("code")]
    public class HexagonLandXMLPlanFeatureCoordGeomBestFitCurve
    {
        private object itemField;
        private ItemChoiceType1 itemElementNameField;
        private string oIDField;

        /// <summary>
        /// Gets or sets the item element.
        /// </summary>
        [XmlElement("PntList3D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [XmlElement("PntList2D", typeof(string), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [XmlChoiceIdentifier("ItemElementName")]
        [XmlElement("Chain", typeof(Alrinor.Sprout.Data.LandXml.V12.Chain), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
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

        /// <summary>
        /// Gets or sets the ItemElementName element.
        /// </summary>
        [XmlElement(Order=1)]
        [XmlIgnore]
        public ItemChoiceType1 ItemElementName
        {
            get
            {
                return this.itemElementNameField;
            }
            set
            {
                this.itemElementNameField = value;
            }
        }

        /// <summary>
        /// Gets or sets the oID attribute.
        /// </summary>
        [XmlAttribute]
        public string oID
        {
            get
            {
                return this.oIDField;
            }
            set
            {
                this.oIDField = value;
            }
        }
    }
}
