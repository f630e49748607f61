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
    public class AngleOffset {
        
        private string targetIDField;
        
        private circleType firstRawObservationField;
        
        private circleType secondRawObservationField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TargetID {
            get {
                return this.targetIDField;
            }
            set {
                this.targetIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType FirstRawObservation {
            get {
                return this.firstRawObservationField;
            }
            set {
                this.firstRawObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public circleType SecondRawObservation {
            get {
                return this.secondRawObservationField;
            }
            set {
                this.secondRawObservationField = value;
            }
        }
        
        public bool TargetIDSpecified {
            get {
                return !object.Equals(this.targetIDField, null);
                }
            }
        
        public bool FirstRawObservationSpecified {
            get {
                return !object.Equals(this.firstRawObservationField, null);
                }
        }
        
        public bool SecondRawObservationSpecified {
            get {
                return !object.Equals(this.secondRawObservationField, null);
                }
        }
    }
}
