using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.opengis.net/gml")]
    public class CompositeSolidType : AbstractSolidType
    {
        private SolidPropertyType[] solidMemberField;

        [XmlElement("solidMember", Order = 0)]
        public SolidPropertyType[] solidMember
        {
            get
            {
                return solidMemberField;
            }
            set
            {
                solidMemberField = value;
            }
        }
    }
}
