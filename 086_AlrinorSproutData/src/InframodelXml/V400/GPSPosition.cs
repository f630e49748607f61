namespace Alrinor.Sprout.Data.InframodelXml.V400
{
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.0", IsNullable=false)]
    public class GPSPosition {
        
        private PointType targetPointField;
        
        private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
        
        private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
        
        private object[] itemsField;
        
        private string setupIDField;
        
        private string setIDField;
        
        private double wgsHeightField;
        
        private double wgsLatitudeField;
        
        private double wgsLongitudeField;
        
        private bool wgsHeightFieldSpecified;
        
        private bool wgsLatitudeFieldSpecified;
        
        private bool wgsLongitudeFieldSpecified;
        
        private string purposeField;
        
        private string[] coordGeomRefsField;
        
        private string pntRefField;
        public GPSPosition() {
            this.gPSQCInfoLevel2Field = new GPSQCInfoLevel2();
            this.gPSQCInfoLevel1Field = new GPSQCInfoLevel1();
            this.targetPointField = new PointType();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PointType TargetPoint {
            get {
                return this.targetPointField;
            }
            set {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GPSQCInfoLevel1 GPSQCInfoLevel1 {
            get {
                return this.gPSQCInfoLevel1Field;
            }
            set {
                this.gPSQCInfoLevel1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public GPSQCInfoLevel2 GPSQCInfoLevel2 {
            get {
                return this.gPSQCInfoLevel2Field;
            }
            set {
                this.gPSQCInfoLevel2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=3)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID {
            get {
                return this.setupIDField;
            }
            set {
                this.setupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID {
            get {
                return this.setIDField;
            }
            set {
                this.setIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsHeight {
            get {
                return this.wgsHeightField;
            }
            set {
                this.wgsHeightField = value;
                this.wgsHeightFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLatitude {
            get {
                return this.wgsLatitudeField;
            }
            set {
                this.wgsLatitudeField = value;
                this.wgsLatitudeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLongitude {
            get {
                return this.wgsLongitudeField;
            }
            set {
                this.wgsLongitudeField = value;
                this.wgsLongitudeFieldSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs {
            get {
                return this.coordGeomRefsField;
            }
            set {
                this.coordGeomRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef {
            get {
                return this.pntRefField;
            }
            set {
                this.pntRefField = value;
            }
        }
        
        public bool TargetPointSpecified {
            get {
                return !object.Equals(this.targetPointField, null);
            }
        }
        
        public bool GPSQCInfoLevel1Specified {
            get {
                return !object.Equals(this.gPSQCInfoLevel1Field, null);
            }
        }
        
        public bool GPSQCInfoLevel2Specified {
            get {
                return !object.Equals(this.gPSQCInfoLevel2Field, null);
            }
        }
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
            }
        }
        
        public bool setupIDSpecified {
            get {
                return !object.Equals(this.setupIDField, null);
            }
        }
        
        public bool setIDSpecified {
            get {
                return !object.Equals(this.setIDField, null);
            }
        }
        
        public bool wgsHeightSpecified {
            get {
                return this.wgsHeightFieldSpecified;
            }
        }
        
        public bool wgsLatitudeSpecified {
            get {
                return this.wgsLatitudeFieldSpecified;
            }
        }
        
        public bool wgsLongitudeSpecified {
            get {
                return this.wgsLongitudeFieldSpecified;
            }
        }
        
        public bool purposeSpecified {
            get {
                return !object.Equals(this.purposeField, null);
            }
        }
        
        public bool coordGeomRefsSpecified {
            get {
                return !object.Equals(this.coordGeomRefsField, null);
            }
        }
        
        public bool pntRefSpecified {
            get {
                return !object.Equals(this.pntRefField, null);
            }
        }
    }
}
