using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    [XmlType(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlRoot(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [GeneratedCode("System.Xml", "4.7.2102.0")]
    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        private HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] crossSectSurfField;

        private double staField;

        [XmlElement("CrossSectSurf", Order = 0)]

        public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] CrossSectSurf
        {
            get
            {
                return this.crossSectSurfField;
            }
            set
            {
                this.crossSectSurfField = value;
            }
        }

        [XmlAttribute]

        public double sta
        {
            get
            {
                return this.staField;
            }
            set
            {
                this.staField = value;
            }
        }
    }
}
