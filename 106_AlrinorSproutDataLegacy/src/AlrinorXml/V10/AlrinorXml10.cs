namespace Alrinor.Sprout.Data.Legacy.AlrinorXml.V10 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AlrinorXmlJobApplicationLine {
        
        private object[] itemsField;
        
        private string nameField;
        
        private string staff1Field;
        
        private bool staff1FieldSpecified;
        
        private string staff2Field;
        
        private bool staff2FieldSpecified;
        
        private string methodField;
        
        private System.DateTime dateField;
        
        private bool dateFieldSpecified;
        
        private System.DateTime timeField;
        
        private bool timeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("Corrections", typeof(AlrinorXmlJobApplicationLineCorrections), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Code", typeof(AlrinorXmlJobApplicationLineCode), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Station", typeof(AlrinorXmlJobApplicationLineStation), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("SetOutResult", typeof(AlrinorXmlJobApplicationLineSetOutResult), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Measurement", typeof(AlrinorXmlJobApplicationLineMeasurement), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("MeasureMode", typeof(AlrinorXmlJobApplicationLineMeasureMode), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Point", typeof(AlrinorXmlJobApplicationLinePoint), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        public string Staff1 {
            get {
                return this.staff1Field;
            }
            set {
                this.staff1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Staff1Specified {
            get {
                return this.staff1FieldSpecified;
            }
            set {
                this.staff1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Staff2 {
            get {
                return this.staff2Field;
            }
            set {
                this.staff2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Staff2Specified {
            get {
                return this.staff2FieldSpecified;
            }
            set {
                this.staff2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="time")]
        public System.DateTime Time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeSpecified {
            get {
                return this.timeFieldSpecified;
            }
            set {
                this.timeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AlrinorXmlJobApplicationLineCode {
        
        private string codeIdField;
        
        private string codeDescriptionField;
        
        private string attribute1NameField;
        
        private string attribute1ValueField;
        
        private string attribute2NameField;
        
        private string attribute2ValueField;
        
        private string attribute3NameField;
        
        private string attribute3ValueField;
        
        private string attribute4NameField;
        
        private string attribute4ValueField;
        
        private string attribute5NameField;
        
        private string attribute5ValueField;
        
        private string attribute6NameField;
        
        private string attribute6ValueField;
        
        private string attribute7NameField;
        
        private string attribute7ValueField;
        
        private string attribute8NameField;
        
        private string attribute8ValueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodeId {
            get {
                return this.codeIdField;
            }
            set {
                this.codeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodeDescription {
            get {
                return this.codeDescriptionField;
            }
            set {
                this.codeDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute1Name {
            get {
                return this.attribute1NameField;
            }
            set {
                this.attribute1NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute1Value {
            get {
                return this.attribute1ValueField;
            }
            set {
                this.attribute1ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute2Name {
            get {
                return this.attribute2NameField;
            }
            set {
                this.attribute2NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute2Value {
            get {
                return this.attribute2ValueField;
            }
            set {
                this.attribute2ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute3Name {
            get {
                return this.attribute3NameField;
            }
            set {
                this.attribute3NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute3Value {
            get {
                return this.attribute3ValueField;
            }
            set {
                this.attribute3ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute4Name {
            get {
                return this.attribute4NameField;
            }
            set {
                this.attribute4NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute4Value {
            get {
                return this.attribute4ValueField;
            }
            set {
                this.attribute4ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute5Name {
            get {
                return this.attribute5NameField;
            }
            set {
                this.attribute5NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute5Value {
            get {
                return this.attribute5ValueField;
            }
            set {
                this.attribute5ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute6Name {
            get {
                return this.attribute6NameField;
            }
            set {
                this.attribute6NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute6Value {
            get {
                return this.attribute6ValueField;
            }
            set {
                this.attribute6ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute7Name {
            get {
                return this.attribute7NameField;
            }
            set {
                this.attribute7NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute7Value {
            get {
                return this.attribute7ValueField;
            }
            set {
                this.attribute7ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute8Name {
            get {
                return this.attribute8NameField;
            }
            set {
                this.attribute8NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Attribute8Value {
            get {
                return this.attribute8ValueField;
            }
            set {
                this.attribute8ValueField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class AlrinorXmlJobApplicationLineCorrections : Corrections {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class AlrinorXmlJobApplicationCorrections : Corrections {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class AlrinorXmlJobApplicationMeasureMode : AlrinorXmlJobApplicationLineMeasureMode {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class AlrinorXmlJobApplicationMeasurement : AlrinorXmlJobApplicationLineMeasurement {
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AlrinorXmlJobApplicationPoint : AlrinorXmlJobApplicationLinePoint {
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    public class AlrinorXmlJobApplicationSetOutResult : AlrinorXmlJobApplicationLineSetOutResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.alrinor-geosystems.com/AlrinorXml/1.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AlrinorXmlJobApplicationLineMeasureMode {
        
        private measureModeType modeField;
        
        private string integrTimeField;
        
        private fieldOfViewSectionType fieldOfViewSectionField;
        
        public AlrinorXmlJobApplicationLineMeasureMode() {
            this.modeField = measureModeType.Single;
            this.integrTimeField = "0";
            this.fieldOfViewSectionField = fieldOfViewSectionType.Item;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(measureModeType.Single)]
        public measureModeType Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string IntegrTime {
            get {
                return this.integrTimeField;
            }
            set {
                this.integrTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(fieldOfViewSectionType.Item)]
        public fieldOfViewSectionType FieldOfViewSection {
            get {
                return this.fieldOfViewSectionField;
            }
            set {
                this.fieldOfViewSectionField = value;
            }
        }
    }
}
