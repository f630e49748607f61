using System.Xml.Serialization;
using System.ComponentModel;
namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://xml.hexagon.com/schema/HeXML-1.9")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://xml.hexagon.com/schema/HeXML-1.9", IsNullable = false)]
    [DesignerCategory("code")]
    public partial class HexagonLandXMLCoordinateSystemProjectionCustomizedProjection
    {

        private CustomizedProjectionKind customizedProjectionKindField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CustomizedProjectionKind customizedProjectionKind
        {
            get
            {
                return this.customizedProjectionKindField;
            }
            set
            {
                this.customizedProjectionKindField = value;
            }
        }
    }
}
