namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V10 {
    using System.Xml.Serialization;


    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentHorizontalCPVISPVIPnt {
        
        private string stationNOField;
        
        private double addDistField;
        
        private double cumulativeDistField;
        
        private double gradeField;
        
        private double vCLField;
        
        private bool vCLFieldSpecified;
        
        private double vCRField;
        
        private bool vCRFieldSpecified;

    public RoadGmAlignmentHorizontalCPVISPVIPnt() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string StationNO {
            get {
                return this.stationNOField;
            }
            set {
                this.stationNOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AddDist {
            get {
                return this.addDistField;
            }
            set {
                this.addDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Grade {
            get {
                return this.gradeField;
            }
            set {
                this.gradeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VCL {
            get {
                return this.vCLField;
            }
            set {
                this.vCLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCLSpecified {
            get {
                return this.vCLFieldSpecified;
            }
            set {
                this.vCLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VCR {
            get {
                return this.vCRField;
            }
            set {
                this.vCRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCRSpecified {
            get {
                return this.vCRFieldSpecified;
            }
            set {
                this.vCRFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentVerticalPVI {
        
        private RoadGmAlignmentVerticalPVIPVIPnt pVIPntField;
        
        private RoadGmAlignmentVerticalPVIPVIType pVITypeField;

    public RoadGmAlignmentVerticalPVI() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RoadGmAlignmentVerticalPVIPVIPnt PVIPnt {
            get {
                return this.pVIPntField;
            }
            set {
                this.pVIPntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RoadGmAlignmentVerticalPVIPVIType PVIType {
            get {
                return this.pVITypeField;
            }
            set {
                this.pVITypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentVerticalPVIPVIPnt {
        
        private string stationNOField;
        
        private double addDistField;
        
        private double cumulativeDistField;
        
        private double eField;
        
        private double vCLField;
        
        private bool vCLFieldSpecified;
        
        private double vCRField;
        
        private bool vCRFieldSpecified;

    public RoadGmAlignmentVerticalPVIPVIPnt() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string StationNO {
            get {
                return this.stationNOField;
            }
            set {
                this.stationNOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AddDist {
            get {
                return this.addDistField;
            }
            set {
                this.addDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E {
            get {
                return this.eField;
            }
            set {
                this.eField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VCL {
            get {
                return this.vCLField;
            }
            set {
                this.vCLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCLSpecified {
            get {
                return this.vCLFieldSpecified;
            }
            set {
                this.vCLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double VCR {
            get {
                return this.vCRField;
            }
            set {
                this.vCRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCRSpecified {
            get {
                return this.vCRFieldSpecified;
            }
            set {
                this.vCRFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmAlignmentVertical {
        
        private RoadGmAlignmentVerticalPVI[] pVIField;
        
        private string nameField;
        
        private string refHorizontalNameField;
        
        private string startStationNOField;
        
        private double startAddDistField;
        
        private double cumulativeDistField;
        
        private string endStationNOField;
        
        private double endAddDistField;
        
        private double lengthField;
        
        private bool lengthFieldSpecified;
        
        private string noteField;

    public RoadGmAlignmentVertical() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PVI", Order=0)]
        public RoadGmAlignmentVerticalPVI[] PVI {
            get {
                return this.pVIField;
            }
            set {
                this.pVIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefHorizontalName {
            get {
                return this.refHorizontalNameField;
            }
            set {
                this.refHorizontalNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string StartStationNO {
            get {
                return this.startStationNOField;
            }
            set {
                this.startStationNOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double StartAddDist {
            get {
                return this.startAddDistField;
            }
            set {
                this.startAddDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string EndStationNO {
            get {
                return this.endStationNOField;
            }
            set {
                this.endStationNOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double EndAddDist {
            get {
                return this.endAddDistField;
            }
            set {
                this.endAddDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmExVerticalSurfaceLineExVerticalSurfaceLinePnt {
        
        private string stationNOField;
        
        private double addDistField;
        
        private double cumulativeDistField;
        
        private double eField;

    public RoadGmExVerticalSurfaceLineExVerticalSurfaceLinePnt() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string StationNO {
            get {
                return this.stationNOField;
            }
            set {
                this.stationNOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double AddDist {
            get {
                return this.addDistField;
            }
            set {
                this.addDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double CumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E {
            get {
                return this.eField;
            }
            set {
                this.eField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RoadGmExVerticalSurfaceLine {
        
        private RoadGmExVerticalSurfaceLineExVerticalSurfaceLinePnt[] exVerticalSurfaceLinePntField;
        
        private string nameField;
        
        private string refHorizontalNameField;
        
        private string noteField;

    public RoadGmExVerticalSurfaceLine() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ExVerticalSurfaceLinePnt", Order=0)]
        public RoadGmExVerticalSurfaceLineExVerticalSurfaceLinePnt[] ExVerticalSurfaceLinePnt {
            get {
                return this.exVerticalSurfaceLinePntField;
            }
            set {
                this.exVerticalSurfaceLinePntField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefHorizontalName {
            get {
                return this.refHorizontalNameField;
            }
            set {
                this.refHorizontalNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/RoadGM", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CRSData {
        
        private CRSsCRS[] cRSField;

    public CRSData() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CRS", Order=0)]
        public CRSsCRS[] CRS {
            get {
                return this.cRSField;
            }
            set {
                this.cRSField = value;
            }
        }
    }
}
