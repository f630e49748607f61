namespace Alrinor.Sprout.Data.LandXml.HeXml.V17;

using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.7")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.7", IsNullable=false)]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class HexagonLandXMLSurveyInstrumentSetupRawObservation {
    
    private HexagonLandXMLSurveyInstrumentSetupRawObservationMeasureForesight measureForesightField;
    
    private string targetPntRefField;
    
    private string tpsCorrectionRefField;
    
    private bool meanFaceField;
    
    private bool meanFaceFieldSpecified;
    
    private EDMType edmKindField;
    
    private bool edmKindFieldSpecified;
    
    private EDMMode edmModeField;
    
    private bool edmModeFieldSpecified;
    
    private ATRMode atrModeField;
    
    private bool atrModeFieldSpecified;
    
    private string reflectorNameField;
    
    private double reflectorConstantField;
    
    private bool reflectorConstantFieldSpecified;
    
    private double inclinationLengthField;
    
    private bool inclinationLengthFieldSpecified;
    
    private double inclinationCrossField;
    
    private bool inclinationCrossFieldSpecified;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public HexagonLandXMLSurveyInstrumentSetupRawObservationMeasureForesight MeasureForesight {
        get {
            return this.measureForesightField;
        }
        set {
            this.measureForesightField = value;
        }
    }
    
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
            return this.meanFaceField;
        }
        set {
            this.meanFaceField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool meanFaceSpecified {
        get {
            return this.meanFaceFieldSpecified;
        }
        set {
            this.meanFaceFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public EDMType edmKind {
        get {
            return this.edmKindField;
        }
        set {
            this.edmKindField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool edmKindSpecified {
        get {
            return this.edmKindFieldSpecified;
        }
        set {
            this.edmKindFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public EDMMode edmMode {
        get {
            return this.edmModeField;
        }
        set {
            this.edmModeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool edmModeSpecified {
        get {
            return this.edmModeFieldSpecified;
        }
        set {
            this.edmModeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ATRMode atrMode {
        get {
            return this.atrModeField;
        }
        set {
            this.atrModeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool atrModeSpecified {
        get {
            return this.atrModeFieldSpecified;
        }
        set {
            this.atrModeFieldSpecified = value;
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
            return this.reflectorConstantField;
        }
        set {
            this.reflectorConstantField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool reflectorConstantSpecified {
        get {
            return this.reflectorConstantFieldSpecified;
        }
        set {
            this.reflectorConstantFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double inclinationLength {
        get {
            return this.inclinationLengthField;
        }
        set {
            this.inclinationLengthField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool inclinationLengthSpecified {
        get {
            return this.inclinationLengthFieldSpecified;
        }
        set {
            this.inclinationLengthFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double inclinationCross {
        get {
            return this.inclinationCrossField;
        }
        set {
            this.inclinationCrossField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool inclinationCrossSpecified {
        get {
            return this.inclinationCrossFieldSpecified;
        }
        set {
            this.inclinationCrossFieldSpecified = value;
        }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool edmTypeSpecified { get; set; }

    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public double? edmType { get; set; }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool measurementTypeSpecified { get; set; }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool targetHeightSpecified { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double targetHeight { get; set; }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EDMTypeSpecified { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public EDMType EDMType { get; set; }
}
