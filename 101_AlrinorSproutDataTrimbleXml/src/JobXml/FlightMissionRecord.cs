using System;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FlightMissionRecord {
        private string nameField;
        private FlightMissionRecordBoundary boundaryField;
        private flightBlockType[] flightBlockField;
        private string idField;
        private System.DateTime timeStampField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FlightMissionRecordBoundary Boundary {
            get {
                return this.boundaryField;
            }
            set {
                this.boundaryField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("FlightBlock", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public flightBlockType[] FlightBlock {
            get {
                return this.flightBlockField;
            }
            set {
                this.flightBlockField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        public bool NameSpecified => !object.Equals(this.nameField, null);

        public bool BoundarySpecified => !object.Equals(this.boundaryField, null);

        public bool FlightBlockSpecified => !object.Equals(this.flightBlockField, null);

        public bool TimeStampSpecified => !object.Equals(this.timeStampField, null);

        public FlightMissionRecord() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FlightMissionRecordBoundary {
        private FlightMissionRecordBoundaryNode[] nodeField;

        [System.Xml.Serialization.XmlElementAttribute("Node", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FlightMissionRecordBoundaryNode[] Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        public bool NodeSpecified => !object.Equals(this.nodeField, null);

        public FlightMissionRecordBoundary() {
        }
    }
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class FlightMissionRecordBoundaryNode {
        private double latitudeField;
        private double longitudeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        public bool latitudeSpecified => !object.Equals(this.latitudeField, null);

        public bool longitudeSpecified => !object.Equals(this.longitudeField, null);

        public FlightMissionRecordBoundaryNode() {
        }
    }
}
