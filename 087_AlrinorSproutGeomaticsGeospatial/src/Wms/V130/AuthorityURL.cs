using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/wms")]
    [XmlRoot(Namespace = "http://www.opengis.net/wms", IsNullable = false)]
    public class AuthorityURL
    {
        private OnlineResource onlineResourceField;

        private string nameField;

        [XmlElement(Order = 0)]
        public OnlineResource OnlineResource
        {
            get
            {
                return onlineResourceField;
            }
            set
            {
                onlineResourceField = value;
            }
        }

        [XmlAttribute(DataType = "NMTOKEN")]
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
            }
        }
    }
}
