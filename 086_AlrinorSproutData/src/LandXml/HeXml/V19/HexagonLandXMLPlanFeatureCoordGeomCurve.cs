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
    [DesignerCategory("code")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    public partial class HexagonLandXMLPlanFeatureCoordGeomCurve
    {
        private Alrinor.Sprout.Data.LandXml.V12.PointType[] itemsField;
        private ItemsChoiceType1[] itemsElementNameField;
        private string oIDField;

        /// <summary>
        /// Gets or sets the Items element.
        /// </summary>
        [XmlElement("Mid", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Order=0)]
        [XmlElement("Start", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        [XmlElement("End", typeof(Alrinor.Sprout.Data.LandXml.V12.PointType), Namespace="http://www.landxml.org/schema/LandXML-1.2", Order=0)]
        public Alrinor.Sprout.Data.LandXml.V12.PointType[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <summary>
        /// Gets or sets the ItemsElementName element.
        /// </summary>
        [XmlIgnore]
        [XmlElement("ItemsElementName", Order=1)]
        public ItemsChoiceType1[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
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
