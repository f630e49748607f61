namespace Alrinor.Sprout.Data.LandXml.HeXml.V17
{
    using System.Xml.Serialization;

    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
    public class HexagonLandXMLSurveyInstrumentSetupTPSImage : TPSImage {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TPSImageExteriorOrientation exteriorOrientation { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double inclinationLength { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double horizDirectionAngle { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizDirectionAngleSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Alrinor.Sprout.Data.LandXml.V12.DocFileRef fileRef { get; set; }
    }
}
