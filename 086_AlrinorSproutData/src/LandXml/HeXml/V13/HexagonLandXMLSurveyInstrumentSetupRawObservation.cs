using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V13 {

/// <remarks/>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.3")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.3", IsNullable=false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class HexagonLandXMLSurveyInstrumentSetupRawObservation {
    
    private string targetPntRefField;
    
    private string tpsCorrectionRefField;
    
    private System.Nullable<bool> meanFaceField;
    
    private System.Nullable<EDMType> edmKindField;
    
    private System.Nullable<EDMMode> edmModeField;
    
    private System.Nullable<ATRMode> atrModeField;
    
    private string reflectorNameField;
    
    private System.Nullable<double> reflectorConstantField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string targetPntRef {
        get {
            return this.targetPntRefField;
        }
        set {
            this.targetPntRefField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string tpsCorrectionRef {
        get {
            return this.tpsCorrectionRefField;
        }
        set {
            this.tpsCorrectionRefField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool meanFace {
        get {
            if (this.meanFaceField.HasValue) {
                return this.meanFaceField.Value;
            }
            return false;
        }
        set {
            this.meanFaceField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool meanFaceSpecified {
        get {
            return this.meanFaceField.HasValue;
        }
        set {
            if (!value) {
                this.meanFaceField = null;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public EDMType edmKind {
        get {
            if (this.edmKindField.HasValue) {
                return this.edmKindField.Value;
            }
            return EDMType.reflector;
        }
        set {
            this.edmKindField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool edmKindSpecified {
        get {
            return this.edmKindField.HasValue;
        }
        set {
            if (!value) {
                this.edmKindField = null;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public EDMMode edmMode {
        get {
            if (this.edmModeField.HasValue) {
                return this.edmModeField.Value;
            }
            return EDMMode.standard;
        }
        set {
            this.edmModeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool edmModeSpecified {
        get {
            return this.edmModeField.HasValue;
        }
        set {
            if (!value) {
                this.edmModeField = null;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ATRMode atrMode {
        get {
            if (this.atrModeField.HasValue) {
                return this.atrModeField.Value;
            }
            return ATRMode.ATRon;
        }
        set {
            this.atrModeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool atrModeSpecified {
        get {
            return this.atrModeField.HasValue;
        }
        set {
            if (!value) {
                this.atrModeField = null;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string reflectorName {
        get {
            return this.reflectorNameField;
        }
        set {
            this.reflectorNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double reflectorConstant {
        get {
            if (this.reflectorConstantField.HasValue) {
                return this.reflectorConstantField.Value;
            }
            return 0d;
        }
        set {
            this.reflectorConstantField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool reflectorConstantSpecified {
        get {
            return this.reflectorConstantField.HasValue;
        }
        set {
            if (!value) {
                this.reflectorConstantField = null;
            }
        }
    }
}
}
