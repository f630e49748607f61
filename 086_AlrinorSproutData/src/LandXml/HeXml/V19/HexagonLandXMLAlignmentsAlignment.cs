using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [DesignerCategory("code")]
    public class HexagonLandXMLAlignmentsAlignment
    {
        private HexagonLandXMLAlignmentsAlignmentDisplayAttributes displayAttributesField;

        private HexagonLandXMLAlignmentsAlignmentCrossSect[] crossSectField;

        private HexagonLandXMLAlignmentsAlignmentTunnelProfiles tunnelProfilesField;

        private string nameField;

        [XmlElement(Order = 0)]

        public HexagonLandXMLAlignmentsAlignmentDisplayAttributes DisplayAttributes
        {
            get
            {
                return this.displayAttributesField;
            }
            set
            {
                this.displayAttributesField = value;
            }
        }

        [XmlElement("CrossSect", Order = 1)]

        public HexagonLandXMLAlignmentsAlignmentCrossSect[] CrossSect
        {
            get
            {
                return this.crossSectField;
            }
            set
            {
                this.crossSectField = value;
            }
        }

        [XmlElement(Order = 2)]

        public HexagonLandXMLAlignmentsAlignmentTunnelProfiles TunnelProfiles
        {
            get
            {
                return this.tunnelProfilesField;
            }
            set
            {
                this.tunnelProfilesField = value;
            }
        }

        [XmlAttribute]

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
}
