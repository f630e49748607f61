using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class GradeModel {
        
        private object[] itemsField;
        
        private string descField;
        
        private string nameField;
        
        private stateType stateField;
        
        private bool stateFieldSpecified;
        
        [XmlElement("GradeSurface", typeof(GradeSurface), Order=0)]
        [XmlElement("Feature", typeof(Feature), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [XmlAttribute()]
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }
        
        [XmlAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlAttribute()]
        public stateType state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [XmlIgnore()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        public bool ItemsSpecified {
            get {
                return (this.itemsField != null);
            }
        }
        
        public bool descSpecified {
            get {
                return (this.descField != null);
            }
        }
        
        public bool nameSpecified {
            get {
                return (this.nameField != null);
            }
        }
    }
}
