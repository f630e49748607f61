namespace Alrinor.Sprout.Data.LandXml.HeXml.V17;

using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult {
    private object itemField;

    private string uniqueIDField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("HeightTransferResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("KnownBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("MultipleBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("ResectionResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults), Order=0)]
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
