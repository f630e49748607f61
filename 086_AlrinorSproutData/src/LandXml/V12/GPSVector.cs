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
        public class GPSVector
        {
            private PointType targetPointField;

            private GPSQCInfoLevel1 gPSQCInfoLevel1Field;

            private GPSQCInfoLevel2 gPSQCInfoLevel2Field;

            private object[] itemsField;

            private double dxField;

            private double dyField;

            private double dzField;

            private string setupID_AField;

            private string setupID_BField;

            private System.DateTime startTimeField;

            private bool startTimeFieldSpecified;

            private System.DateTime endTimeField;

            private bool endTimeFieldSpecified;

            private double horizontalPrecisionField;

            private bool horizontalPrecisionFieldSpecified;

            private double verticalPrecisionField;

            private bool verticalPrecisionFieldSpecified;

            private purposeType purposeField;

            private bool purposeFieldSpecified;

            private string setIDField;

            private string solutionDataLinkField;

            private string[] coordGeomRefsField;

            /// <remarks/>
            [XmlElementAttribute()]
            public PointType TargetPoint
            {
                get
                {
                    return this.targetPointField;
                }
                set
                {
                    this.targetPointField = value;
                }
            }

            /// <remarks/>
            [XmlElementAttribute()]
            public GPSQCInfoLevel1 GPSQCInfoLevel1
            {
                get
                {
                    return this.gPSQCInfoLevel1Field;
                }
                set
                {
                    this.gPSQCInfoLevel1Field = value;
                }
            }

            /// <remarks/>
            [XmlElementAttribute()]
            public GPSQCInfoLevel2 GPSQCInfoLevel2
            {
                get
                {
                    return this.gPSQCInfoLevel2Field;
                }
                set
                {
                    this.gPSQCInfoLevel2Field = value;
                }
            }

            /// <remarks/>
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
            [XmlAttributeAttribute()]
            public double dX
            {
                get
                {
                    return this.dxField;
                }
                set
                {
                    this.dxField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double dY
            {
                get
                {
                    return this.dyField;
                }
                set
                {
                    this.dyField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double dZ
            {
                get
                {
                    return this.dzField;
                }
                set
                {
                    this.dzField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute(DataType = "IDREF")]
            public string setupID_A
            {
                get
                {
                    return this.setupID_AField;
                }
                set
                {
                    this.setupID_AField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute(DataType = "IDREF")]
            public string setupID_B
            {
                get
                {
                    return this.setupID_BField;
                }
                set
                {
                    this.setupID_BField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public System.DateTime startTime
            {
                get
                {
                    return this.startTimeField;
                }
                set
                {
                    this.startTimeField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool startTimeSpecified
            {
                get
                {
                    return this.startTimeFieldSpecified;
                }
                set
                {
                    this.startTimeFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public System.DateTime endTime
            {
                get
                {
                    return this.endTimeField;
                }
                set
                {
                    this.endTimeField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool endTimeSpecified
            {
                get
                {
                    return this.endTimeFieldSpecified;
                }
                set
                {
                    this.endTimeFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double horizontalPrecision
            {
                get
                {
                    return this.horizontalPrecisionField;
                }
                set
                {
                    this.horizontalPrecisionField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool horizontalPrecisionSpecified
            {
                get
                {
                    return this.horizontalPrecisionFieldSpecified;
                }
                set
                {
                    this.horizontalPrecisionFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public double verticalPrecision
            {
                get
                {
                    return this.verticalPrecisionField;
                }
                set
                {
                    this.verticalPrecisionField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool verticalPrecisionSpecified
            {
                get
                {
                    return this.verticalPrecisionFieldSpecified;
                }
                set
                {
                    this.verticalPrecisionFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public purposeType purpose
            {
                get
                {
                    return this.purposeField;
                }
                set
                {
                    this.purposeField = value;
                }
            }

            /// <remarks/>
            [XmlIgnoreAttribute()]
            public bool purposeSpecified
            {
                get
                {
                    return this.purposeFieldSpecified;
                }
                set
                {
                    this.purposeFieldSpecified = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public string setID
            {
                get
                {
                    return this.setIDField;
                }
                set
                {
                    this.setIDField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public string solutionDataLink
            {
                get
                {
                    return this.solutionDataLinkField;
                }
                set
                {
                    this.solutionDataLinkField = value;
                }
            }

            /// <remarks/>
            [XmlAttributeAttribute()]
            public string[] coordGeomRefs
            {
                get
                {
                    return this.coordGeomRefsField;
                }
                set
                {
                    this.coordGeomRefsField = value;
                }
            }

        private string gPSSetupStartRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSSetupStartRef {
            get {
                return this.gPSSetupStartRefField;
            }
            set {
                this.gPSSetupStartRefField = value;
            }
        }

        private string gPSSetupEndRefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GPSSetupEndRef {
            get {
                return this.gPSSetupEndRefField;
            }
            set {
                this.gPSSetupEndRefField = value;
            }
        }

        private double vxIAUField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vxIAU {
            get {
                return this.vxIAUField;
            }
            set {
                this.vxIAUField = value;
            }
        }

        private double vyIAUField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vyIAU {
            get {
                return this.vyIAUField;
            }
            set {
                this.vyIAUField = value;
            }
        }

        private double vzIAUField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double vzIAU {
            get {
                return this.vzIAUField;
            }
            set {
                this.vzIAUField = value;
            }
        }

        private PointType pntTypeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PointType pntType {
            get {
                return this.pntTypeField;
            }
            set {
                this.pntTypeField = value;
            }
        }
    }
    }
