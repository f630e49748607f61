namespace Alrinor.Sprout.Data.InframodelXml.V401 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class GPSPosition {
        
        private PointType targetPointField;
        
        private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
        
        private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
        
        private object[] itemsField;
        
        private string setupIDField;
        
        private string setIDField;
        
        private double wgsHeightField;
        
        private bool wgsHeightFieldSet;
        
        private double wgsLatitudeField;
        
        private bool wgsLatitudeFieldSet;
        
        private double wgsLongitudeField;
        
        private bool wgsLongitudeFieldSet;
        
        private string purposeField;
        
        private string[] coordGeomRefsField;
        
        private string pntRefField;

        public GPSPosition() {
            this.targetPointField = new PointType();
            this.gPSQCInfoLevel1Field = new GPSQCInfoLevel1();
            this.gPSQCInfoLevel2Field = new GPSQCInfoLevel2();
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
        
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature), Order=3)]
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
                this.wgsHeightFieldSet = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLatitude {
            get {
                return this.wgsLatitudeField;
            }
            set {
                this.wgsLatitudeField = value;
                this.wgsLatitudeFieldSet = true;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLongitude {
            get {
                return this.wgsLongitudeField;
            }
            set {
                this.wgsLongitudeField = value;
                this.wgsLongitudeFieldSet = true;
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
        
        public bool TargetPointSpecified
        {
            get
            {
                return !object.Equals(this.targetPointField, null);
            }
        }

        public bool GPSQCInfoLevel1Specified
        {
            get
            {
                return !object.Equals(this.gPSQCInfoLevel1Field, null);
            }
        }

        public bool GPSQCInfoLevel2Specified
        {
            get
            {
                return !object.Equals(this.gPSQCInfoLevel2Field, null);
            }
        }

        public bool ItemsSpecified
        {
            get
            {
                return !object.Equals(this.itemsField, null);
            }
        }

        public bool setupIDSpecified
        {
            get
            {
                return !object.Equals(this.setupIDField, null);
            }
        }

        public bool setIDSpecified
        {
            get
            {
                return !object.Equals(this.setIDField, null);
            }
        }

        public bool wgsHeightSpecified
        {
            get
            {
                return this.wgsHeightFieldSet;
            }
        }

        public bool wgsLatitudeSpecified
        {
            get
            {
                return this.wgsLatitudeFieldSet;
            }
        }

        public bool wgsLongitudeSpecified
        {
            get
            {
                return this.wgsLongitudeFieldSet;
            }
        }

        public bool purposeSpecified
        {
            get
            {
                return !object.Equals(this.purposeField, null);
            }
        }

        public bool coordGeomRefsSpecified
        {
            get
            {
                return !object.Equals(this.coordGeomRefsField, null);
            }
        }

        public bool pntRefSpecified
        {
            get
            {
                return !object.Equals(this.pntRefField, null);
            }
        }
    }
}
