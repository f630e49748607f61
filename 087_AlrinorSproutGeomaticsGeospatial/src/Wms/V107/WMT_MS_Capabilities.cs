using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V107
{
    [Serializable]
    [DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    public class WMT_MS_Capabilities
    {
        private Service serviceField;

        private Capability capabilityField;

        private string versionField;

        private string updateSequenceField;

        [XmlElementAttribute(Order = 0)]
        public Service Service
        {
            get
            {
                return this.serviceField;
            }
            set
            {
                this.serviceField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public Capability Capability
        {
            get
            {
                return this.capabilityField;
            }
            set
            {
                this.capabilityField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute("0")]
        public string updateSequence
        {
            get
            {
                return this.updateSequenceField;
            }
            set
            {
                this.updateSequenceField = value;
            }
        }

        public WMT_MS_Capabilities()
        {
            this.version = ((string)(global::Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Resource.Strings.DefaultVersion()));
            this.updateSequence = ((string)(global::Alrinor.Sprout.Geomatics.Geospatial.Wms.V107.Resource.Strings.DefaultUpdateSequence()));
        }
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class Service
    {
        private string nameField;

        private string titleField;

        private string abstractField;

        private string[] keywordListField;

        private OnlineResource onlineResourceField;

        private ContactInformation contactInformationField;

        private string feesField;

        private string accessConstraintsField;

        [XmlElementAttribute(Order = 0)]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        [XmlElementAttribute(Order = 2)]
        public string Abstract
        {
            get
            {
                return this.abstractField;
            }
            set
            {
                this.abstractField = value;
            }
        }

        [XmlArrayItemAttribute("Keyword", IsNullable = false)]
        [XmlArrayAttribute(Order = 3)]
        public string[] KeywordList
        {
            get
            {
                return this.keywordListField;
            }
            set
            {
                this.keywordListField = value;
            }
        }

        [XmlElementAttribute(Order = 4)]
        public OnlineResource OnlineResource
        {
            get
            {
                return this.onlineResourceField;
            }
            set
            {
                this.onlineResourceField = value;
            }
        }

        [XmlElementAttribute(Order = 5)]
        public ContactInformation ContactInformation
        {
            get
            {
                return this.contactInformationField;
            }
            set
            {
                this.contactInformationField = value;
            }
        }

        [XmlElementAttribute(Order = 6)]
        public string Fees
        {
            get
            {
                return this.feesField;
            }
            set
            {
                this.feesField = value;
            }
        }

        [XmlElementAttribute(Order = 7)]
        public string AccessConstraints
        {
            get
            {
                return this.accessConstraintsField;
            }
            set
            {
                this.accessConstraintsField = value;
            }
        }
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class OnlineResource
    {

        private string hrefField;

        [XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://www.w3.org/1999/xlink", DataType = "anyURI")]
        public string href
        {
            get
            {
                return this.hrefField;
            }
            set
            {
                this.hrefField = value;
            }
        }
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class ContactInformation
    {

        private ContactPersonPrimary contactPersonPrimaryField;

        private string contactPositionField;

        private ContactAddress contactAddressField;

        private string contactVoiceTelephoneField;

        private string contactFacsimileTelephoneField;

        private string contactElectronicMailAddressField;

        [XmlElementAttribute(Order = 0)]
        public ContactPersonPrimary ContactPersonPrimary
        {
            get
            {
                return this.contactPersonPrimaryField;
            }
            set
            {
                this.contactPersonPrimaryField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string ContactPosition
        {
            get
            {
                return this.contactPositionField;
            }
            set
            {
                this.contactPositionField = value;
            }
        }

        [XmlElementAttribute(Order = 2)]
        public ContactAddress ContactAddress
        {
            get
            {
                return this.contactAddressField;
            }
            set
            {
                this.contactAddressField = value;
            }
        }

        [XmlElementAttribute(Order = 3)]
        public string ContactVoiceTelephone
        {
            get
            {
                return this.contactVoiceTelephoneField;
            }
            set
            {
                this.contactVoiceTelephoneField = value;
            }
        }

        [XmlElementAttribute(Order = 4)]
        public string ContactFacsimileTelephone
        {
            get
            {
                return this.contactFacsimileTelephoneField;
            }
            set
            {
                this.contactFacsimileTelephoneField = value;
            }
        }

        [XmlElementAttribute(Order = 5)]
        public string ContactElectronicMailAddress
        {
            get
            {
                return this.contactElectronicMailAddressField;
            }
            set
            {
                this.contactElectronicMailAddressField = value;
            }
        }
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class ContactPersonPrimary
    {

        private string contactPersonField;

        private string contactOrganizationField;

        [XmlElementAttribute(Order = 0)]
        public string ContactPerson
        {
            get
            {
                return this.contactPersonField;
            }
            set
            {
                this.contactPersonField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string ContactOrganization
        {
            get
            {
                return this.contactOrganizationField;
            }
            set
            {
                this.contactOrganizationField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class ContactAddress
    {
        private string addressTypeField;

        private string addressField;

        private string cityField;

        private string stateOrProvinceField;

        private string postCodeField;

        private string countryField;

        [XmlElementAttribute(Order = 0)]
        public string AddressType
        {
            get
            {
                return this.addressTypeField;
            }
            set
            {
                this.addressTypeField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public string Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [XmlElementAttribute(Order = 2)]
        public string City
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }

        [XmlElementAttribute(Order = 3)]
        public string StateOrProvince
        {
            get
            {
                return this.stateOrProvinceField;
            }
            set
            {
                this.stateOrProvinceField = value;
            }
        }

        [XmlElementAttribute(Order = 4)]
        public string PostCode
        {
            get
            {
                return this.postCodeField;
            }
            set
            {
                this.postCodeField = value;
            }
        }

        [XmlElementAttribute(Order = 5)]
        public string Country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        public ContactAddress()
        {

        }
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class Capability
    {
        private object[] requestField;

        private Exception exceptionField;

        private object vendorSpecificCapabilitiesField;

        private UserDefinedSymbolization userDefinedSymbolizationField;

        private Layer layerField;

        [XmlArrayItemAttribute("FeatureInfo", typeof(FeatureInfo), IsNullable = false)]
        [XmlArrayItemAttribute("Coverage", typeof(Coverage), IsNullable = false)]
        [XmlArrayItemAttribute("Capabilities", typeof(Capabilities), IsNullable = false)]
        [XmlArrayItemAttribute("DescribeLayer", typeof(DescribeLayer), IsNullable = false)]
        [XmlArrayItemAttribute("Map", typeof(Map), IsNullable = false)]
        [XmlArrayAttribute(Order = 0)]
        public object[] Request
        {
            get
            {
                return this.requestField;
            }
            set
            {
                this.requestField = value;
            }
        }

        [XmlElementAttribute(Order = 1)]
        public Exception Exception
        {
            get
            {
                return this.exceptionField;
            }
            set
            {
                this.exceptionField = value;
            }
        }

        [XmlElementAttribute(Order = 2)]
        public object VendorSpecificCapabilities
        {
            get
            {
                return this.vendorSpecificCapabilitiesField;
            }
            set
            {
                this.vendorSpecificCapabilitiesField = value;
            }
        }

        [XmlElementAttribute(Order = 3)]
        public UserDefinedSymbolization UserDefinedSymbolization
        {
            get
            {
                return this.userDefinedSymbolizationField;
            }
            set
            {
                this.userDefinedSymbolizationField = value;
            }
        }

        [XmlElementAttribute(Order = 4)]
        public Layer Layer
        {
            get
            {
                return this.layerField;
            }
            set
            {
                this.layerField = value;
            }
        }
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class Capabilities
    {
        private object[] formatField;

        private DCPType[] dCPTypeField;

        [XmlArrayItemAttribute("GML.2", typeof(GML2), IsNullable = false)]
        [XmlArrayItemAttribute("GML.1", typeof(GML1), IsNullable = false)]
        [XmlArrayItemAttribute("GeoTIFF", typeof(GeoTIFF), IsNullable = false)]
        [XmlArrayItemAttribute("INIMAGE", typeof(INIMAGE), IsNullable = false)]
        [XmlArrayItemAttribute("GIF", typeof(GIF), IsNullable = false)]
        [XmlArrayItemAttribute("MIME", typeof(MIME), IsNullable = false)]
        [XmlArrayItemAttribute("HDF-EOS", typeof(HDFEOS), IsNullable = false)]
        [XmlArrayItemAttribute("PPM", typeof(PPM), IsNullable = false)]
        [XmlArrayItemAttribute("PNG", typeof(PNG), IsNullable = false)]
        [XmlArrayItemAttribute("SVG", typeof(SVG), IsNullable = false)]
        [XmlArrayItemAttribute("WBMP", typeof(WBMP), IsNullable = false)]
        [XmlArrayItemAttribute("WMS_XML", typeof(WMS_XML), IsNullable = false)]
        [XmlArrayItemAttribute("WebCGM", typeof(WebCGM), IsNullable = false)]
        [XmlArrayItemAttribute("JPEG", typeof(JPEG), IsNullable = false)]
        [XmlArrayItemAttribute("TIFF", typeof(TIFF), IsNullable = false)]
        [XmlArrayItemAttribute("BLANK", typeof(BLANK), IsNullable = false)]
        [XmlArrayItemAttribute("GML.3", typeof(GML3), IsNullable = false)]
        [XmlArrayAttribute(Order = 0)]
        public object[] Format
        {
            get
            {
                return this.formatField;
            }
            set
            {
                this.formatField = value;
            }
        }

        [XmlElementAttribute("DCPType", Order = 1)]
        public DCPType[] DCPType
        {
            get
            {
                return this.dCPTypeField;
            }
            set
            {
                this.dCPTypeField = value;
            }
        }
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [DesignerCategoryAttribute("code")]
    public class BLANK
    {
    }
}
