using System;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Data.TrimbleXml.JobXml {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class PhotoStationRecord {
        private string stationNameField;
        private string instrumentHeightField;
        private rawInstTargetHeightType rawInstrumentHeightField;
        private string instrumentIDField;
        private string atmosphereIDField;
        private photoStationType stationTypeField;
        private DeviceAxisOrientationData deviceAxisOrientationDataField;
        private Notes notesField;
        private string idField;
        private System.DateTime timeStampField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string StationName {
            get {
                return this.stationNameField;
            }
            set {
                this.stationNameField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentHeight {
            get {
                return this.instrumentHeightField;
            }
            set {
                this.instrumentHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public rawInstTargetHeightType RawInstrumentHeight {
            get {
                return this.rawInstrumentHeightField;
            }
            set {
                this.rawInstrumentHeightField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string InstrumentID {
            get {
                return this.instrumentIDField;
            }
            set {
                this.instrumentIDField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AtmosphereID {
            get {
                return this.atmosphereIDField;
            }
            set {
                this.atmosphereIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public photoStationType StationType {
            get {
                return this.stationTypeField;
            }
            set {
                this.stationTypeField = value;
            }
        }

        public DeviceAxisOrientationData DeviceAxisOrientationData {
            get {
                return this.deviceAxisOrientationDataField;
            }
            set {
                this.deviceAxisOrientationDataField = value;
            }
        }

        public Notes Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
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
        public bool StationNameSpecified => !object.Equals(this.stationNameField, null);
        public bool InstrumentHeightSpecified => !object.Equals(this.instrumentHeightField, null);
        public bool RawInstrumentHeightSpecified => !object.Equals(this.rawInstrumentHeightField, null);
        public bool InstrumentIDSpecified => !object.Equals(this.instrumentIDField, null);
        public bool AtmosphereIDSpecified => !object.Equals(this.atmosphereIDField, null);
        public bool StationTypeSpecified => !object.Equals(this.stationTypeField, null);
        public bool DeviceAxisOrientationDataSpecified => !object.Equals(this.deviceAxisOrientationDataField, null);
        public bool NotesSpecified => !object.Equals(this.notesField, null);

        public bool TimeStampSpecified => !object.Equals(this.timeStampField, null);
        public PhotoStationRecord() {
        }
    }
}
