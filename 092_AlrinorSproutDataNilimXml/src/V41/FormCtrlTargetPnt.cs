namespace Alrinor.Sprout.Data.NilimXml.V41 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.nilim.go.jp/ts/main/TSFormControl-4.1", IsNullable=false)]
    public class FormCtrlTargetPnt {
        
        private double cumulativeDistField;
        
        private string buildFormNameField;
        
        private string codeField;
        
        private bool xSectChgField;
        
        private bool xSectChgFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cumulativeDist {
            get {
                return this.cumulativeDistField;
            }
            set {
                this.cumulativeDistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string buildFormName {
            get {
                return this.buildFormNameField;
            }
            set {
                this.buildFormNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool xSectChg {
            get {
                return this.xSectChgField;
            }
            set {
                this.xSectChgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xSectChgSpecified {
            get {
                return this.xSectChgFieldSpecified;
            }
            set {
                this.xSectChgFieldSpecified = value;
            }
        }
    }
}
