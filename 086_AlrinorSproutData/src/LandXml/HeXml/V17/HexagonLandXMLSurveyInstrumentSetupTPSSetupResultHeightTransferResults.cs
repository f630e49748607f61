namespace Alrinor.Sprout.Data.LandXml.HeXml.V17;

using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults {
    
    private BacksightResultsType[] backsightResultsField;
    
    private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults heightResultsField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order=0)]
    public BacksightResultsType[] BacksightResults {
        get {
            return this.backsightResultsField;
        }
        set {
            this.backsightResultsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults HeightResults {
        get {
            return this.heightResultsField;
        }
        set {
            this.heightResultsField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults heightResults { get; set; }

    [System.Xml.Serialization.XmlElementAttribute("results", Order=3)]
    public BacksightResultsType[] results { get; set; }
}
