    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    namespace Alrinor.Sprout.Data.LandXml.V12
    {
        /// <remarks/>
        [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
        [SerializableAttribute()]
        [DesignerCategoryAttribute("code")]
        [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
        public class InstrumentSetup
        {

            private object[] itemsField;

            private string idField;

            private string instrumentDetailsIDField;

            private string stationNameField;

            private double instrumentHeightField;

            private double orientationAzimuthField;

            private bool orientationAzimuthFieldSpecified;

            private double circleAzimuthField;

            private bool circleAzimuthFieldSpecified;

            private observationStatusType statusField;

            private bool statusFieldSpecified;

            /// <remarks/>
            [XmlElementAttribute("RawObservation", typeof(RawObservation))]
            [XmlElementAttribute("ObservationGroup", typeof(ObservationGroup))]
            [XmlElementAttribute("ControlChecks", typeof(ControlChecks))]
            [XmlElementAttribute("TargetSetup", typeof(TargetSetup))]
            [XmlElementAttribute("InstrumentPoint", typeof(PointType))]
            [XmlElementAttribute("Backsight", typeof(Backsight))]
            [XmlElementAttribute("Feature", typeof(Feature))]
            [XmlElementAttribute("FieldNote", typeof(FieldNote))]
            public object[] Items
            {
                get
                {
                    return this.itemsField;
                }
                set
                {
                    this.itemsField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute(DataType = "ID")]
            public string id
            {
                get
                {
                    return this.idField;
                }
                set
                {
                    this.idField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute(DataType = "IDREF")]
            public string instrumentDetailsID
            {
                get
                {
                    return this.instrumentDetailsIDField;
                }
                set
                {
                    this.instrumentDetailsIDField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public string stationName
            {
                get
                {
                    return this.stationNameField;
                }
                set
                {
                    this.stationNameField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double instrumentHeight
            {
                get
                {
                    return this.instrumentHeightField;
                }
                set
                {
                    this.instrumentHeightField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double orientationAzimuth
            {
                get
                {
                    return this.orientationAzimuthField;
                }
                set
                {
                    this.orientationAzimuthField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool orientationAzimuthSpecified
            {
                get
                {
                    return this.orientationAzimuthFieldSpecified;
                }
                set
                {
                    this.orientationAzimuthFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double circleAzimuth
            {
                get
                {
                    return this.circleAzimuthField;
                }
                set
                {
                    this.circleAzimuthField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool circleAzimuthSpecified
            {
                get
                {
                    return this.circleAzimuthFieldSpecified;
                }
                set
                {
                    this.circleAzimuthFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public observationStatusType status
            {
                get
                {
                    return this.statusField;
                }
                set
                {
                    this.statusField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool statusSpecified
            {
                get
                {
                    return this.statusFieldSpecified;
                }
                set
                {
                    this.statusFieldSpecified = value;
                }
            }

        private string totalField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }

        private string setTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string setType {
            get {
                return this.setTypeField;
            }
            set {
                this.setTypeField = value;
            }
        }
    }
    }

    namespace Alrinor.Sprout.Data.LandXml.V12
    {
        /// <remarks/>
        [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
        [SerializableAttribute()]
        [DesignerCategoryAttribute("code")]
        [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
        [XmlRootAttribute(Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
        public class LaserSetup
        {

            private object[] itemsField;

            private string idField;

            private string stationNameField;

            private double instrumentHeightField;

            private bool instrumentHeightFieldSpecified;

            private string laserDetailsIDField;

            private double magDeclinationField;

            private bool magDeclinationFieldSpecified;

            /// <remarks/>
            [XmlElementAttribute("Feature", typeof(Feature))]
            [XmlElementAttribute("Backsight", typeof(Backsight))]
            [XmlElementAttribute("RawObservation", typeof(RawObservation))]
            [XmlElementAttribute("TargetSetup", typeof(TargetSetup))]
            [XmlElementAttribute("InstrumentPoint", typeof(PointType))]
            [XmlElementAttribute("FieldNote", typeof(FieldNote))]
            public object[] Items
            {
                get
                {
                    return this.itemsField;
                }
                set
                {
                    this.itemsField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute(DataType = "ID")]
            public string id
            {
                get
                {
                    return this.idField;
                }
                set
                {
                    this.idField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public string stationName
            {
                get
                {
                    return this.stationNameField;
                }
                set
                {
                    this.stationNameField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double instrumentHeight
            {
                get
                {
                    return this.instrumentHeightField;
                }
                set
                {
                    this.instrumentHeightField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool instrumentHeightSpecified
            {
                get
                {
                    return this.instrumentHeightFieldSpecified;
                }
                set
                {
                    this.instrumentHeightFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute(DataType = "IDREF")]
            public string laserDetailsID
            {
                get
                {
                    return this.laserDetailsIDField;
                }
                set
                {
                    this.laserDetailsIDField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double magDeclination
            {
                get
                {
                    return this.magDeclinationField;
                }
                set
                {
                    this.magDeclinationField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool magDeclinationSpecified
            {
                get
                {
                    return this.magDeclinationFieldSpecified;
                }
                set
                {
                    this.magDeclinationFieldSpecified = value;
                }
            }
        }
    }
