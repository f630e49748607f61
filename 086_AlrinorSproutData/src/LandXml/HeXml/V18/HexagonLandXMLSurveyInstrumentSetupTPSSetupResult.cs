using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V18 {

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResult {
    
    private object itemField;
    
    private string uniqueIDField;

    [System.Xml.Serialization.XmlElementAttribute("ResectionResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("OrientateObjectResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("MultipleBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("KnownBacksightResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults), Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("HeightTransferResults", typeof(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults), Order=0)]
    public object Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string uniqueID {
        get {
            return this.uniqueIDField;
        }
        set {
            this.uniqueIDField = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string id { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults {
    
    private BacksightResultsType[] backsightResultsField;
    
    private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults heightResultsField;

    [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order=0)]
    public BacksightResultsType[] BacksightResults {
        get {
            return this.backsightResultsField;
        }
        set {
            this.backsightResultsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults HeightResults {
        get {
            return this.heightResultsField;
        }
        set {
            this.heightResultsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResultsHeightResults : HeightResultsType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calcHeight { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults {
    
    private double deltaHzDistField;
    
    private double deltaHgtField;
    
    private double deltaSlopeDistField;
    
    private bool deltaSlopeDistFieldSpecified;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double deltaHzDist {
        get {
            return this.deltaHzDistField;
        }
        set {
            this.deltaHzDistField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double deltaHgt {
        get {
            return this.deltaHgtField;
        }
        set {
            this.deltaHgtField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double deltaSlopeDist {
        get {
            return this.deltaSlopeDistField;
        }
        set {
            this.deltaSlopeDistField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool deltaSlopeDistSpecified {
        get {
            return this.deltaSlopeDistFieldSpecified;
        }
        set {
            this.deltaSlopeDistFieldSpecified = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string idRef { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double deltaHorDist { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double deltaStationHeight { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults {
    
    private BacksightResultsType[] backsightResultsField;
    
    private OrientationResultsType orientationResultsField;
    
    private HeightResultsType heightResultsField;
    
    private bool useHgtTransferField;
    
    private bool scaleUsedField;
    
    private double calcScaleField;
    
    private bool calcScaleFieldSpecified;

    [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order=0)]
    public BacksightResultsType[] BacksightResults {
        get {
            return this.backsightResultsField;
        }
        set {
            this.backsightResultsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public OrientationResultsType OrientationResults {
        get {
            return this.orientationResultsField;
        }
        set {
            this.orientationResultsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public HeightResultsType HeightResults {
        get {
            return this.heightResultsField;
        }
        set {
            this.heightResultsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool useHgtTransfer {
        get {
            return this.useHgtTransferField;
        }
        set {
            this.useHgtTransferField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool scaleUsed {
        get {
            return this.scaleUsedField;
        }
        set {
            this.scaleUsedField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double calcScale {
        get {
            return this.calcScaleField;
        }
        set {
            this.calcScaleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool calcScaleSpecified {
        get {
            return this.calcScaleFieldSpecified;
        }
        set {
            this.calcScaleFieldSpecified = value;
        }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool totalErrorSourceDirectionSpecified { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double totalErrorSourceDirection { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool fixedOrientation { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string deltaHzDist { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool scaleCalculated { get; set; }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool stationHeightSpecified { get; set; }

    [System.Xml.Serialization.XmlElementAttribute("StationHeightResults", Order=3)]
    public HeightResultsType StationHeightResults { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.8", IsNullable=false)]
public class HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults {
    
    private BacksightResultsType[] backsightResultsField;
    
    private OrientationResultsType orientationResultsField;
    
    private StationResultsType stationResultsField;
    
    private bool scaleUsedField;
    
    private double rotationXField;
    
    private double rotationYField;
    
    private double rotationZField;
    
    private double rotationOriginalXField;
    
    private double rotationOriginalYField;
    
    private double rotationOriginalZField;
    
    private double shiftdXField;
    
    private double shiftdYField;
    
    private double shiftdZField;
    
    private double scaleField;
    
    private double stdDevRotationXField;
    
    private double stdDevRotationYField;
    
    private double stdDevRotationZField;
    
    private double stdDevRotationOriginalXField;
    
    private double stdDevRotationOriginalYField;
    
    private double stdDevRotationOriginalZField;
    
    private double stdDevShiftdXField;
    
    private double stdDevShiftdYField;
    
    private double stdDevShiftdZField;
    
    private double stdDevScaleField;

    [System.Xml.Serialization.XmlElementAttribute("BacksightResults", Order=0)]
    public BacksightResultsType[] BacksightResults {
        get {
            return this.backsightResultsField;
        }
        set {
            this.backsightResultsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public OrientationResultsType OrientationResults {
        get {
            return this.orientationResultsField;
        }
        set {
            this.orientationResultsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public StationResultsType StationResults {
        get {
            return this.stationResultsField;
        }
        set {
            this.stationResultsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool scaleUsed {
        get {
            return this.scaleUsedField;
        }
        set {
            this.scaleUsedField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationX {
        get {
            return this.rotationXField;
        }
        set {
            this.rotationXField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationY {
        get {
            return this.rotationYField;
        }
        set {
            this.rotationYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationZ {
        get {
            return this.rotationZField;
        }
        set {
            this.rotationZField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationOriginalX {
        get {
            return this.rotationOriginalXField;
        }
        set {
            this.rotationOriginalXField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationOriginalY {
        get {
            return this.rotationOriginalYField;
        }
        set {
            this.rotationOriginalYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationOriginalZ {
        get {
            return this.rotationOriginalZField;
        }
        set {
            this.rotationOriginalZField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double shiftdX {
        get {
            return this.shiftdXField;
        }
        set {
            this.shiftdXField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double shiftdY {
        get {
            return this.shiftdYField;
        }
        set {
            this.shiftdYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double shiftdZ {
        get {
            return this.shiftdZField;
        }
        set {
            this.shiftdZField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double scale {
        get {
            return this.scaleField;
        }
        set {
            this.scaleField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevRotationX {
        get {
            return this.stdDevRotationXField;
        }
        set {
            this.stdDevRotationXField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevRotationY {
        get {
            return this.stdDevRotationYField;
        }
        set {
            this.stdDevRotationYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevRotationZ {
        get {
            return this.stdDevRotationZField;
        }
        set {
            this.stdDevRotationZField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevRotationOriginalX {
        get {
            return this.stdDevRotationOriginalXField;
        }
        set {
            this.stdDevRotationOriginalXField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevRotationOriginalY {
        get {
            return this.stdDevRotationOriginalYField;
        }
        set {
            this.stdDevRotationOriginalYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevRotationOriginalZ {
        get {
            return this.stdDevRotationOriginalZField;
        }
        set {
            this.stdDevRotationOriginalZField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevShiftdX {
        get {
            return this.stdDevShiftdXField;
        }
        set {
            this.stdDevShiftdXField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevShiftdY {
        get {
            return this.stdDevShiftdYField;
        }
        set {
            this.stdDevShiftdYField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevShiftdZ {
        get {
            return this.stdDevShiftdZField;
        }
        set {
            this.stdDevShiftdZField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevScale {
        get {
            return this.stdDevScaleField;
        }
        set {
            this.stdDevScaleField = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool IsPreDefinedOrigin { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double shiftX { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double shiftY { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevShiftX { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double stdDevShiftY { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool acceptStationScale { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationRawX { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationRawY { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double rotationRawZ { get; set; }
}
}
