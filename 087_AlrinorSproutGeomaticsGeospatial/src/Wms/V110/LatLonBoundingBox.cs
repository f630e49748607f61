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
    public class LatLonBoundingBox
    {

        private string minxField;

        private string minyField;

        private string maxxField;

        private string maxyField;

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
    }
}
