namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PointPair {
        
        private string gridPointNameField;
        
        private string localGridPointNameField;
        
        private calibDimensionType dimensionField;
        
        private string horizontalResidualField;
        
        private string verticalResidualField;
        
        private string residual3DField;
        
        private gridDeltaType gridResidualField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GridPointName {
            get {
                return this.gridPointNameField;
            }
            set {
                this.gridPointNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LocalGridPointName {
            get {
                return this.localGridPointNameField;
            }
            set {
                this.localGridPointNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public calibDimensionType Dimension {
            get {
                return this.dimensionField;
            }
            set {
                this.dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HorizontalResidual {
            get {
                return this.horizontalResidualField;
            }
            set {
                this.horizontalResidualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VerticalResidual {
            get {
                return this.verticalResidualField;
            }
            set {
                this.verticalResidualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Residual3D {
            get {
                return this.residual3DField;
            }
            set {
                this.residual3DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public gridDeltaType GridResidual {
            get {
                return this.gridResidualField;
            }
            set {
                this.gridResidualField = value;
            }
        }
        
        public bool GridPointNameSpecified {
            get {
                return !object.Equals(this.gridPointNameField, null);
            }
        }
        
        public bool LocalGridPointNameSpecified {
            get {
                return !object.Equals(this.localGridPointNameField, null);
            }
        }
        
        public bool DimensionSpecified {
            get {
                return !object.Equals(this.dimensionField, null);
            }
        }
        
        public bool HorizontalResidualSpecified {
            get {
                return !object.Equals(this.horizontalResidualField, null);
            }
        }
        
        public bool VerticalResidualSpecified {
            get {
                return !object.Equals(this.verticalResidualField, null);
            }
        }
        
        public bool Residual3DSpecified {
            get {
                return !object.Equals(this.residual3DField, null);
            }
        }
        
        public bool GridResidualSpecified {
            get {
                return !object.Equals(this.gridResidualField, null);
            }
        }
    }
}
