namespace Alrinor.Sprout.Data.LandXml.V12
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GPSPosition
    {
        
        private PointType targetPointField;
        
        private GPSQCInfoLevel1 gPSQCInfoLevel1Field;
        
        private GPSQCInfoLevel2 gPSQCInfoLevel2Field;
        
        private object[] itemsField;
        
        private string setupIDField;
        
        private string setIDField;
        
        private double wgsHeightField;
        
        private double wgsLatitudeField;
        
        private double wgsLongitudeField;
        
        private string purposeField;
        
        private string[] coordGeomRefsField;
        
        private string pntRefField;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public PointType TargetPoint
        {
            get
            {
                return this.targetPointField;
            }
            set
            {
                this.targetPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public GPSQCInfoLevel1 GPSQCInfoLevel1
        {
            get
            {
                return this.gPSQCInfoLevel1Field;
            }
            set
            {
                this.gPSQCInfoLevel1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public GPSQCInfoLevel2 GPSQCInfoLevel2
        {
            get
            {
                return this.gPSQCInfoLevel2Field;
            }
            set
            {
                this.gPSQCInfoLevel2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FieldNote", typeof(FieldNote))]
        [System.Xml.Serialization.XmlElementAttribute("Feature", typeof(Feature))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="IDREF")]
        public string setupID
        {
            get
            {
                return this.setupIDField;
            }
            set
            {
                this.setupIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setID
        {
            get
            {
                return this.setIDField;
            }
            set
            {
                this.setIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsHeight
        {
            get
            {
                return this.wgsHeightField;
            }
            set
            {
                this.wgsHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLatitude
        {
            get
            {
                return this.wgsLatitudeField;
            }
            set
            {
                this.wgsLatitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double wgsLongitude
        {
            get
            {
                return this.wgsLongitudeField;
            }
            set
            {
                this.wgsLongitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string purpose
        {
            get
            {
                return this.purposeField;
            }
            set
            {
                this.purposeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string[] coordGeomRefs
        {
            get
            {
                return this.coordGeomRefsField;
            }
            set
            {
                this.coordGeomRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pntRef
        {
            get
            {
                return this.pntRefField;
            }
            set
            {
                this.pntRefField = value;
            }
        }

        private double elevationField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }

        private PointType pntTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PointType pntType {
            get {
                return this.pntTypeField;
            }
            set {
                this.pntTypeField = value;
            }
        }
    }
}
