namespace Alrinor.Sprout.Geomatics.Geospatial.Wfs.V113
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("System.Xml", "4.7.2117.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.opengis.net/gml")]
    public class MovingObjectStatusType : AbstractTimeSliceType {
        private LocationPropertyType locationField;

        private MeasureType speedField;

        private DirectionPropertyType bearingField;

        private MeasureType accelerationField;

        private MeasureType elevationField;

        private StringOrRefType statusField;

        public MovingObjectStatusType() {
            this.locationField = new LocationPropertyType();
            this.speedField = new MeasureType();
            this.bearingField = new DirectionPropertyType();
            this.accelerationField = new MeasureType();
            this.elevationField = new MeasureType();
            this.statusField = new StringOrRefType();
        }

        [XmlElement(Order=0)]
        public LocationPropertyType location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }

        [XmlElement(Order=1)]
        public MeasureType speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }

        [XmlElement(Order=2)]
        public DirectionPropertyType bearing {
            get {
                return this.bearingField;
            }
            set {
                this.bearingField = value;
            }
        }

        [XmlElement(Order=3)]
        public MeasureType acceleration {
            get {
                return this.accelerationField;
            }
            set {
                this.accelerationField = value;
            }
        }

        [XmlElement(Order=4)]
        public MeasureType elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }

        [XmlElement(Order=5)]
        public StringOrRefType status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        public bool locationSpecified {
            get {
                return !object.Equals(this.locationField, null);
            }
        }

        public bool speedSpecified {
            get {
                return !object.Equals(this.speedField, null);
            }
        }

        public bool bearingSpecified {
            get {
                return !object.Equals(this.bearingField, null);
            }
        }

        public bool accelerationSpecified {
            get {
                return !object.Equals(this.accelerationField, null);
            }
        }

        public bool elevationSpecified {
            get {
                return !object.Equals(this.elevationField, null);
            }
        }

        public bool statusSpecified {
            get {
                return !object.Equals(this.statusField, null);
            }
        }
    }
}
