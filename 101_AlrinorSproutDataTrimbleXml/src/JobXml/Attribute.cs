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
    public class Attribute {
        
        private string nameField;
        
        private string valueField;
        
        private attributeType typeField;
        
        private string itemIndexField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public attributeType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string ItemIndex {
            get {
                return this.itemIndexField;
            }
            set {
                this.itemIndexField = value;
            }
        }
        
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
                }
            }
        
        public bool ValueSpecified {
            get {
                return !object.Equals(this.valueField, null);
                }
            }
        
        public bool TypeSpecified {
            get {
                return !object.Equals(this.typeField, null);
                }
            }
        
        public bool ItemIndexSpecified {
            get {
                return !object.Equals(this.itemIndexField, null);
                }
        }
    }
}
