namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class LineTransformationDefinition {
        
        private string startPointNameField;
        
        private horizGridPosType startPointGridField;
        
        private horizGridPosType startPointLocalGridField;
        
        private string endPointNameField;
        
        private horizGridPosType endPointGridField;
        
        private horizGridPosType endPointLocalGridField;
        
        private double computedGroundDistanceField;
        
        private double computedLocalGridDistanceField;
        
        private double deltaComputedHorizontalDistanceField;
        
        private scaleApplicationMethodType scaleApplicationMethodField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StartPointName {
            get {
                return this.startPointNameField;
            }
            set {
                this.startPointNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public horizGridPosType StartPointGrid {
            get {
                return this.startPointGridField;
            }
            set {
                this.startPointGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public horizGridPosType StartPointLocalGrid {
            get {
                return this.startPointLocalGridField;
            }
            set {
                this.startPointLocalGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EndPointName {
            get {
                return this.endPointNameField;
            }
            set {
                this.endPointNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public horizGridPosType EndPointGrid {
            get {
                return this.endPointGridField;
            }
            set {
                this.endPointGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public horizGridPosType EndPointLocalGrid {
            get {
                return this.endPointLocalGridField;
            }
            set {
                this.endPointLocalGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ComputedGroundDistance {
            get {
                return this.computedGroundDistanceField;
            }
            set {
                this.computedGroundDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ComputedLocalGridDistance {
            get {
                return this.computedLocalGridDistanceField;
            }
            set {
                this.computedLocalGridDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double DeltaComputedHorizontalDistance {
            get {
                return this.deltaComputedHorizontalDistanceField;
            }
            set {
                this.deltaComputedHorizontalDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public scaleApplicationMethodType ScaleApplicationMethod {
            get {
                return this.scaleApplicationMethodField;
            }
            set {
                this.scaleApplicationMethodField = value;
            }
        }
        
        public bool StartPointNameSpecified {
            get {
                return !object.Equals(this.startPointNameField, null);
            }
        }
        
        public bool StartPointGridSpecified {
            get {
                return !object.Equals(this.startPointGridField, null);
            }
        }
        
        public bool StartPointLocalGridSpecified {
            get {
                return !object.Equals(this.startPointLocalGridField, null);
            }
        }
        
        public bool EndPointNameSpecified {
            get {
                return !object.Equals(this.endPointNameField, null);
            }
        }
        
        public bool EndPointGridSpecified {
            get {
                return !object.Equals(this.endPointGridField, null);
            }
        }
        
        public bool EndPointLocalGridSpecified {
            get {
                return !object.Equals(this.endPointLocalGridField, null);
            }
        }
        
        public bool ComputedGroundDistanceSpecified {
            get {
                return !object.Equals(this.computedGroundDistanceField, null);
            }
        }
        
        public bool ComputedLocalGridDistanceSpecified {
            get {
                return !object.Equals(this.computedLocalGridDistanceField, null);
            }
        }
        
        public bool DeltaComputedHorizontalDistanceSpecified {
            get {
                return !object.Equals(this.deltaComputedHorizontalDistanceField, null);
            }
        }
        
        public bool ScaleApplicationMethodSpecified {
            get {
                return !object.Equals(this.scaleApplicationMethodField, null);
            }
        }
    }
}
