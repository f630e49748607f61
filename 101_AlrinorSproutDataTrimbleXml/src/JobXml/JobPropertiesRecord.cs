namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class JobPropertiesRecord {
        
        private string referenceField;
        
        private string descriptionField;
        
        private string operatorField;
        
        private string jobNoteField;
        
        private tectonicPlateNameType tectonicPlateField;
        
        private booleanType applyJobPointNameRangeField;
        
        private string minimumJobPointNameField;
        
        private string maximumJobPointNameField;
        
        private string[] notesField;
        
        private string idField;
        
        private System.DateTime timeStampField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string JobNote {
            get {
                return this.jobNoteField;
            }
            set {
                this.jobNoteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public tectonicPlateNameType TectonicPlate {
            get {
                return this.tectonicPlateField;
            }
            set {
                this.tectonicPlateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public booleanType ApplyJobPointNameRange {
            get {
                return this.applyJobPointNameRangeField;
            }
            set {
                this.applyJobPointNameRangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MinimumJobPointName {
            get {
                return this.minimumJobPointNameField;
            }
            set {
                this.minimumJobPointNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MaximumJobPointName {
            get {
                return this.maximumJobPointNameField;
            }
            set {
                this.maximumJobPointNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItem("Note", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        /// <remarks/>
        public bool ReferenceSpecified
        {
            get
            {
                return !object.Equals(this.referenceField, null);
            }
        }
        /// <remarks/>
        public bool DescriptionSpecified
        {
            get
            {
                return !object.Equals(this.descriptionField, null);
            }
        }
        /// <remarks/>
        public bool OperatorSpecified
        {
            get
            {
                return !object.Equals(this.operatorField, null);
            }
        }
        /// <remarks/>
        public bool JobNoteSpecified
        {
            get
            {
                return !object.Equals(this.jobNoteField, null);
            }
        }
        /// <remarks/>
        public bool TectonicPlateSpecified
        {
            get
            {
                return !object.Equals(this.tectonicPlateField, null);
            }
        }
        /// <remarks/>
        public bool ApplyJobPointNameRangeSpecified
        {
            get
            {
                return !object.Equals(this.applyJobPointNameRangeField, null);
            }
        }
        /// <remarks/>
        public bool MinimumJobPointNameSpecified
        {
            get
            {
                return !object.Equals(this.minimumJobPointNameField, null);
            }
        }
        /// <remarks/>
        public bool MaximumJobPointNameSpecified
        {
            get
            {
                return !object.Equals(this.maximumJobPointNameField, null);
            }
        }
        /// <remarks/>
        public bool NotesSpecified
        {
            get
            {
                return !object.Equals(this.notesField, null);
            }
        }
        /// <remarks/>
        public bool TimeStampSpecified
        {
            get
            {
                return !object.Equals(this.timeStampField, null);
            }
        }
    }
}
