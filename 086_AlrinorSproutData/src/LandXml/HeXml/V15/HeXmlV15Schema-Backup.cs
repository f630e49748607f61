using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.HeXml.V15 {

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
public class HexagonLandXMLSurveyInstrumentSetupScanScanDefinition {
    
    private ScanArea itemField;
    
    private ItemChoiceType itemElementNameField;
    
    [System.Xml.Serialization.XmlElementAttribute("ScanAreaPolygon", typeof(ScanArea))]
    [System.Xml.Serialization.XmlElementAttribute("ScanAreaRectangular", typeof(ScanArea))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
    [System.Xml.Serialization.XmlElementAttribute("ScanAreaFullDome", typeof(ScanArea))]
    [System.Xml.Serialization.XmlElementAttribute("ScanAreaHzV", typeof(ScanArea))]
    [System.Xml.Serialization.XmlElementAttribute("ScanAreaLine", typeof(ScanArea))]
    public ScanArea Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemChoiceType ItemElementName {
        get {
            return this.itemElementNameField;
        }
        set {
            this.itemElementNameField = value;
        }
    }
}



[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
public partial class HexagonLandXMLSurveyInstrumentSetupTPSImage : TPSImage {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImage {
    
    private Alrinor.Sprout.Data.LandXml.V12.DocFileRef docFileRefField;
    
    private HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] panoramaSequencesField;
    
    private string uniqueIDField;
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    public Alrinor.Sprout.Data.LandXml.V12.DocFileRef DocFileRef {
        get {
            return this.docFileRefField;
        }
        set {
            this.docFileRefField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("PanoramaSequences")]
    public HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences[] PanoramaSequences {
        get {
            return this.panoramaSequencesField;
        }
        set {
            this.panoramaSequencesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string uniqueID {
        get {
            return this.uniqueIDField;
        }
        set {
            this.uniqueIDField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
public partial class HexagonLandXMLSurveyInstrumentSetupPanoramaImagePanoramaSequences {
    
    private string sequenceNumField;
    
    private string imageRefField;
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string SequenceNum {
        get {
            return this.sequenceNumField;
        }
        set {
            this.sequenceNumField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
    public string ImageRef {
        get {
            return this.imageRefField;
        }
        set {
            this.imageRefField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
public class HexagonLandXMLSurveyGPSSetup {
    
    private HexagonLandXMLSurveyGPSSetupGPSPosition gPSPositionField;
    
    private string uniqueIDField;

    public HexagonLandXMLSurveyGPSSetup() {
        this.gPSPositionField = new HexagonLandXMLSurveyGPSSetupGPSPosition();
    }

    public HexagonLandXMLSurveyGPSSetupGPSPosition GPSPosition {
        get {
            return this.gPSPositionField;
        }
        set {
            this.gPSPositionField = value;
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
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
public partial class HexagonLandXMLSurveyGPSSetupGPSPosition {
    
    private HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality gPSQualityField;
    
    private HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo satelliteInfoField;
    
    private HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo rTKInfoField;
    
    private string targetPntRefField;

    public HexagonLandXMLSurveyGPSSetupGPSPosition() {
        this.gPSQualityField = new HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality();
        this.satelliteInfoField = new HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo();
        this.rTKInfoField = new HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo();
    }

    public HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality GPSQuality {
        get {
            return this.gPSQualityField;
        }
        set {
            this.gPSQualityField = value;
        }
    }
    
    public HexagonLandXMLSurveyGPSSetupGPSPositionSatelliteInfo SatelliteInfo {
        get {
            return this.satelliteInfoField;
        }
        set {
            this.satelliteInfoField = value;
        }
    }
    
    public HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo RTKInfo {
        get {
            return this.rTKInfoField;
        }
        set {
            this.rTKInfoField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string targetPntRef {
        get {
            return this.targetPntRefField;
        }
        set {
            this.targetPntRefField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.450")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable=false)]
public partial class HexagonLandXMLSurveyGPSSetupGPSPositionGPSQuality {
    
    private System.Nullable<double> hDOPField;
    
    private System.Nullable<double> gDOPField;
    
    private System.Nullable<double> pDOPField;
    
    private System.Nullable<double> vDOPField;
    
    private System.Nullable<double> tDOPField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double HDOP {
        get {
            if ((this.hDOPField.HasValue == true)) {
                return this.hDOPField.Value;
            }
            else {
                return 0D;
            }
        }
        set {
            this.hDOPField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool HDOPSpecified {
        get {
            return this.hDOPField.HasValue;
        }
        set {
            if ((value == false)) {
                this.hDOPField = new System.Nullable<double>();
            }
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double GDOP {
        get {
            if ((this.gDOPField.HasValue == true)) {
                return this.gDOPField.Value;
            }
            else {
                return 0D;
            }
        }
        set {
            this.gDOPField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool GDOPSpecified {
        get {
            return this.gDOPField.HasValue;
        }
        set {
            if ((value == false)) {
                this.gDOPField = new System.Nullable<double>();
            }
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double PDOP {
        get {
            if ((this.pDOPField.HasValue == true)) {
                return this.pDOPField.Value;
            }
            else {
                return 0D;
            }
        }
        set {
            this.pDOPField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PDOPSpecified {
        get {
            return this.pDOPField.HasValue;
        }
        set {
            if ((value == false)) {
                this.pDOPField = new System.Nullable<double>();
            }
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double VDOP {
        get {
            if ((this.vDOPField.HasValue == true)) {
                return this.vDOPField.Value;
            }
            else {
                return 0D;
            }
        }
        set {
            this.vDOPField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool VDOPSpecified {
        get {
            return this.vDOPField.HasValue;
        }
        set {
            if ((value == false)) {
                this.vDOPField = new System.Nullable<double>();
            }
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double TDOP {
        get {
            if ((this.tDOPField.HasValue == true)) {
                return this.tDOPField.Value;
            }
            else {
                return 0D;
            }
        }
        set {
            this.tDOPField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TDOPSpecified {
        get {
            return this.tDOPField.HasValue;
        }
        set {
            if ((value == false)) {
                this.tDOPField = new System.Nullable<double>();
            }
        }
    }
}
}
