using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;
using System;

namespace Alrinor.Sprout.Data.InframodelXml.V401
{
    
    [GeneratedCodeAttribute("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.inframodel.fi/inframodel-4.0.1")]
    [XmlRoot(Namespace="http://www.inframodel.fi/inframodel-4.0.1", IsNullable=false)]
    public class CoordinateSystem {
        
        private PointType startField;
        
        private FieldNote[] fieldNoteField;
        
        private Feature[] featureField;
        
        private System.Xml.XmlElement anyField;
        
        private string descField;
        
        private string nameField;
        
        private string epsgCodeField;
        
        private string horizontalDatumField;
        
        private string verticalDatumField;
        
        private string ellipsoidNameField;
        
        private string horizontalCoordinateSystemNameField;
        
        private string geocentricCoordinateSystemNameField;
        
        private string fileLocationField;
        
        private double rotationAngleField;
        
        private string datumField;
        
        private string fittedCoordinateSystemNameField;
        
        private string compoundCoordinateSystemNameField;
        
        private string localCoordinateSystemNameField;
        
        private string geographicCoordinateSystemNameField;
        
        private string projectedCoordinateSystemNameField;
        
        private string verticalCoordinateSystemNameField;
        public CoordinateSystem() {
            this.startField = new PointType();
        }
        
        [XmlElement(Order=0)]
        public PointType Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [XmlElement("FieldNote", Order=1)]
        public FieldNote[] FieldNote {
            get {
                return this.fieldNoteField;
            }
            set {
                this.fieldNoteField = value;
            }
        }
        
        [XmlElement("Feature", Order=2)]
        public Feature[] Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        [XmlAnyElement(Order=3)]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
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
        public string epsgCode {
            get {
                return this.epsgCodeField;
            }
            set {
                this.epsgCodeField = value;
            }
        }
        
        [XmlAttribute()]
        public string horizontalDatum {
            get {
                return this.horizontalDatumField;
            }
            set {
                this.horizontalDatumField = value;
            }
        }
        
        [XmlAttribute()]
        public string verticalDatum {
            get {
                return this.verticalDatumField;
            }
            set {
                this.verticalDatumField = value;
            }
        }
        
        [XmlAttribute()]
        public string ellipsoidName {
            get {
                return this.ellipsoidNameField;
            }
            set {
                this.ellipsoidNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string horizontalCoordinateSystemName {
            get {
                return this.horizontalCoordinateSystemNameField;
            }
            set {
                this.horizontalCoordinateSystemNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string geocentricCoordinateSystemName {
            get {
                return this.geocentricCoordinateSystemNameField;
            }
            set {
                this.geocentricCoordinateSystemNameField = value;
            }
        }
        
        [XmlAttribute("fileLocation", DataType="anyURI")]
        public string fileLocation {
            get {
                return this.fileLocationField;
            }
            set {
                this.fileLocationField = value;
            }
        }
        
        [XmlAttribute()]
        public double rotationAngle {
            get {
                return this.rotationAngleField;
            }
            set {
                this.rotationAngleField = value;
            }
        }
        
        [XmlAttribute()]
        public string datum {
            get {
                return this.datumField;
            }
            set {
                this.datumField = value;
            }
        }
        
        [XmlAttribute()]
        public string fittedCoordinateSystemName {
            get {
                return this.fittedCoordinateSystemNameField;
            }
            set {
                this.fittedCoordinateSystemNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string compoundCoordinateSystemName {
            get {
                return this.compoundCoordinateSystemNameField;
            }
            set {
                this.compoundCoordinateSystemNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string localCoordinateSystemName {
            get {
                return this.localCoordinateSystemNameField;
            }
            set {
                this.localCoordinateSystemNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string geographicCoordinateSystemName {
            get {
                return this.geographicCoordinateSystemNameField;
            }
            set {
                this.geographicCoordinateSystemNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string projectedCoordinateSystemName {
            get {
                return this.projectedCoordinateSystemNameField;
            }
            set {
                this.projectedCoordinateSystemNameField = value;
            }
        }
        
        [XmlAttribute()]
        public string verticalCoordinateSystemName {
            get {
                return this.verticalCoordinateSystemNameField;
            }
            set {
                this.verticalCoordinateSystemNameField = value;
            }
        }
        
        public bool StartSpecified {
            get {
                return (this.startField != null);
            }
        }
        
        public bool FieldNoteSpecified {
            get {
                return (this.fieldNoteField != null);
            }
        }
        
        public bool FeatureSpecified {
            get {
                return (this.featureField != null);
            }
        }
        
        public bool AnySpecified {
            get {
                return (this.anyField != null);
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
        
        public bool epsgCodeSpecified {
            get {
                return (this.epsgCodeField != null);
            }
        }
        
        public bool horizontalDatumSpecified {
            get {
                return (this.horizontalDatumField != null);
            }
        }
        
        public bool verticalDatumSpecified {
            get {
                return (this.verticalDatumField != null);
            }
        }
        
        public bool ellipsoidNameSpecified {
            get {
                return (this.ellipsoidNameField != null);
            }
        }
        
        public bool horizontalCoordinateSystemNameSpecified {
            get {
                return (this.horizontalCoordinateSystemNameField != null);
            }
        }
        
        public bool geocentricCoordinateSystemNameSpecified {
            get {
                return (this.geocentricCoordinateSystemNameField != null);
            }
        }
        
        public bool fileLocationSpecified {
            get {
                return (this.fileLocationField != null);
            }
        }
        
        public bool rotationAngleSpecified {
            get {
                return !object.Equals((object)this.rotationAngleField, null);
            }
        }
        
        public bool datumSpecified {
            get {
                return (this.datumField != null);
            }
        }
        
        public bool fittedCoordinateSystemNameSpecified {
            get {
                return (this.fittedCoordinateSystemNameField != null);
            }
        }
        
        public bool compoundCoordinateSystemNameSpecified {
            get {
                return (this.compoundCoordinateSystemNameField != null);
            }
        }
        
        public bool localCoordinateSystemNameSpecified {
            get {
                return (this.localCoordinateSystemNameField != null);
            }
        }
        
        public bool geographicCoordinateSystemNameSpecified {
            get {
                return (this.geographicCoordinateSystemNameField != null);
            }
        }
        
        public bool projectedCoordinateSystemNameSpecified {
            get {
                return (this.projectedCoordinateSystemNameField != null);
            }
        }
        
        public bool verticalCoordinateSystemNameSpecified {
            get {
                return (this.verticalCoordinateSystemNameField != null);
            }
        }
    }
}
