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
    public class Feature {
        
        private Attribute[] itemsField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("Attribute")]
        public Attribute[] Items {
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
        
        public bool ItemsSpecified {
            get {
                return !object.Equals(this.itemsField, null);
                }
        }
        
        public bool NameSpecified {
            get {
                return !object.Equals(this.nameField, null);
                }
            }
        }
    }
