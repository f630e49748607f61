using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;



namespace Alrinor.Sprout.Data.TrimbleXml.JobXml
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RemoteObject {
        
        private circleType rawObservationField;
        
        private string objectHeightField;
        
        private string objectWidthField;
        
        private string basePointNameField;
        
        private string basePointIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType RawObservation {
            get {
                return this.rawObservationField;
            }
            set {
                this.rawObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ObjectHeight {
            get {
                return this.objectHeightField;
            }
            set {
                this.objectHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ObjectWidth {
            get {
                return this.objectWidthField;
            }
            set {
                this.objectWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BasePointName {
            get {
                return this.basePointNameField;
            }
            set {
                this.basePointNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BasePointID {
            get {
                return this.basePointIDField;
            }
            set {
                this.basePointIDField = value;
            }
        }
        
        public bool RawObservationSpecified {
            get {
                return !object.Equals(this.rawObservationField, null);
                }
        }
        
        public bool ObjectHeightSpecified {
            get {
                return !object.Equals(this.objectHeightField, null);
                }
        }
        
        public bool ObjectWidthSpecified {
            get {
                return !object.Equals(this.objectWidthField, null);
                }
        }
        
        public bool BasePointNameSpecified {
            get {
                return !object.Equals(this.basePointNameField, null);
                }
        }
        
        public bool BasePointIDSpecified {
            get {
                return !object.Equals(this.basePointIDField, null);
                }
        }
    }
}
