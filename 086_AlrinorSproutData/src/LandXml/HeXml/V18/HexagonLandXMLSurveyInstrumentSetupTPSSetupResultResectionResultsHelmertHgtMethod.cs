namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    [System.Xml.Serialization.XmlRootAttribute("HelmertHgtWeightMethod", Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
    public enum HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod {
        
        /// <remarks/>
        EqualWeight,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1/Distance")]
        Item1Distance,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1/Distance^2")]
        Item1Distance2,
    }    
}
