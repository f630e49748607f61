using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.V12
{
    [GeneratedCode("System.Xml", "4.0.30319.233")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    public class AdministrativeDate
    {
        private string adminDateTypeField;
        private System.DateTime adminDateField;

        [XmlAttribute]
        public string adminDateType
        {
            get {return adminDateTypeField;}
            set {adminDateTypeField = value;}
        }

        [XmlAttribute(DataType="date")]
        public System.DateTime adminDate
        {
            get {return adminDateField;}
            set {adminDateField = value;}
        }
    }
}
