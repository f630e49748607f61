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
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", IsNullable=false)]
    [DesignerCategory("code")]
    [Serializable]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.9", AnonymousType=true)]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    public class HexagonLandXMLPlanFeatureCoordGeomSpline
    {
        private Alrinor.Sprout.Data.LandXml.V12.Chain chainField;
        private string oIDField;
        private string methodField;

        /// <summary>
        /// Gets or sets the LandXML 1.2 Chain element.
        /// </summary>
        [XmlElement(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
        public Alrinor.Sprout.Data.LandXml.V12.Chain Chain
        {
            get
            {
                return this.chainField;
            }
            set
            {
                this.chainField = value;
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

        /// <summary>
        /// Gets or sets the method attribute.
        /// </summary>
        [XmlAttribute]
        public string method
        {
            get
            {
                return this.methodField;
            }
            set
            {
                this.methodField = value;
            }
        }
    }
}
