namespace Alrinor.Sprout.Data.NilimXml.RoadGM.V11 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2116.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.nilim.go.jp/ts/main/RoadGM-1.1")]
    public class CRSsCRS {
        
        private CRSsCRSGeodeticDatum geodeticDatumField;
        
        private CRSsCRSVerticalDatum verticalDatumField;
        
        private CRSsCRSHorizontalCoordinateSystem horizontalCoordinateSystemField;
        
        private CRSsCRSVerticalCoordinateSystem verticalCoordinateSystemField;
        
        private string remarkField;
        
        private string cRSNameField;
        
        public CRSsCRS() {
            this.verticalCoordinateSystemField = CRSsCRSVerticalCoordinateSystem.Orthometric;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CRSsCRSGeodeticDatum GeodeticDatum {
            get {
                return this.geodeticDatumField;
            }
            set {
                this.geodeticDatumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CRSsCRSVerticalDatum VerticalDatum {
            get {
                return this.verticalDatumField;
            }
            set {
                this.verticalDatumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CRSsCRSHorizontalCoordinateSystem HorizontalCoordinateSystem {
            get {
                return this.horizontalCoordinateSystemField;
            }
            set {
                this.horizontalCoordinateSystemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CRSsCRSVerticalCoordinateSystem VerticalCoordinateSystem {
            get {
                return this.verticalCoordinateSystemField;
            }
            set {
                this.verticalCoordinateSystemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CRSName {
            get {
                return this.cRSNameField;
            }
            set {
                this.cRSNameField = value;
            }
        }
    }
}
