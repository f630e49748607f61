using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {

/// <remarks/>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult {
    
    private object itemField;
    
    private string uniqueIDField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("HeightTransferResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults))]
    [System.Xml.Serialization.XmlElementAttribute("KnownBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults))]
    [System.Xml.Serialization.XmlElementAttribute("MultipleBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults))]
    [System.Xml.Serialization.XmlElementAttribute("ResectionResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults))]
    public object Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string uniqueID {
        get {
            return this.uniqueIDField;
        }
        set {
            this.uniqueIDField = value;
        }
    }
}
}
