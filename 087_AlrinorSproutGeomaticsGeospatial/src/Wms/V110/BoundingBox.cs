namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V110
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    public class BoundingBox
    {

        private string sRSField;

        private string minxField;

        private string minyField;

        private string maxxField;

        private string maxyField;

        private string resxField;

        private string resyField;

        /// <remarks/>
        [XmlAttribute()]
        public string SRS {
            get {
                return this.sRSField;
            }
            set {
                this.sRSField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string minx {
            get {
                return this.minxField;
            }
            set {
                this.minxField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string miny {
            get {
                return this.minyField;
            }
            set {
                this.minyField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string maxx {
            get {
                return this.maxxField;
            }
            set {
                this.maxxField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string maxy {
            get {
                return this.maxyField;
            }
            set {
                this.maxyField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string resx {
            get {
                return this.resxField;
            }
            set {
                this.resxField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string resy {
            get {
                return this.resyField;
            }
            set {
                this.resyField = value;
            }
        }
    }
}
