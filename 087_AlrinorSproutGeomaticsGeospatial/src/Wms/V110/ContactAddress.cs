namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V110
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class ContactAddress {
    
        private string addressTypeField;
    
        private string addressField;
    
        private string cityField;
    
        private string stateOrProvinceField;
    
        private string postCodeField;
    
        private string countryField;
    
        /// <remarks/>
        [XmlElementAttribute(Order=0)]
        public string AddressType {
            get {
                return this.addressTypeField;
            }
            set {
                this.addressTypeField = value;
            }
        }
    
        /// <remarks/>
        [XmlElementAttribute(Order=1)]
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    
        /// <remarks/>
        [XmlElementAttribute(Order=2)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
    
        /// <remarks/>
        [XmlElementAttribute(Order=3)]
        public string StateOrProvince {
            get {
                return this.stateOrProvinceField;
            }
            set {
                this.stateOrProvinceField = value;
            }
        }
    
        /// <remarks/>
        [XmlElementAttribute(Order=4)]
        public string PostCode {
            get {
                return this.postCodeField;
            }
            set {
                this.postCodeField = value;
            }
        }
    
        /// <remarks/>
        [XmlElementAttribute(Order=5)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
    }
}
