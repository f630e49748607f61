using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {

/// <remarks/>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults {
    
    private BacksightResultsType[] backsightResultsField;
    
    private OrientationResultsType orientationResultsField;
    
    private HeightResultsType heightResultsField;
    
    private bool useHgtTransferField;
    
    private bool scaleUsedField;
    
    private System.Nullable<double> calcScaleField;
    
    public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults() {
        this.heightResultsField = new HeightResultsType();
        this.orientationResultsField = new OrientationResultsType();
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("BacksightResults")]
    public BacksightResultsType[] BacksightResults {
        get {
            return this.backsightResultsField;
        }
        set {
            this.backsightResultsField = value;
        }
    }
    
    /// <remarks/>
    public OrientationResultsType OrientationResults {
        get {
            return this.orientationResultsField;
        }
        set {
            this.orientationResultsField = value;
        }
    }
    
    /// <remarks/>
    public HeightResultsType HeightResults {
        get {
            return this.heightResultsField;
        }
        set {
            this.heightResultsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool useHgtTransfer {
        get {
            return this.useHgtTransferField;
        }
        set {
            this.useHgtTransferField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool scaleUsed {
        get {
            return this.scaleUsedField;
        }
        set {
            this.scaleUsedField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double calcScale {
        get {
            if (this.calcScaleField.HasValue) {
                return this.calcScaleField.Value;
            }
            return 0d;
        }
        set {
            this.calcScaleField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool calcScaleSpecified {
        get {
            return this.calcScaleField.HasValue;
        }
        set {
            if (!value) {
                this.calcScaleField = null;
            }
        }
    }
}
}
