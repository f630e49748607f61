namespace Alrinor.Sprout.Geomatics.Geospatial.Wms.V130
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.opengis.net/wms", IsNullable=false)]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/wms")]
    public class ContactInformation
    {
        private ContactPersonPrimary contactPersonPrimaryField;

        private string contactPositionField;

        private ContactAddress contactAddressField;

        private string contactVoiceTelephoneField;

        private string contactFacsimileTelephoneField;

        private string contactElectronicMailAddressField;

        [XmlElement(Order=0)]
        public ContactPersonPrimary ContactPersonPrimary
        {
            get { return this.contactPersonPrimaryField; }
            set { this.contactPersonPrimaryField = value; }
        }

        [XmlElement(Order=1)]
        public string ContactPosition
        {
            get { return this.contactPositionField; }
            set { this.contactPositionField = value; }
        }

        [XmlElement(Order=2)]
        public ContactAddress ContactAddress
        {
            get { return this.contactAddressField; }
            set { this.contactAddressField = value; }
        }

        [XmlElement(Order=3)]
        public string ContactVoiceTelephone
        {
            get { return this.contactVoiceTelephoneField; }
            set { this.contactVoiceTelephoneField = value; }
        }

        [XmlElement(Order=4)]
        public string ContactFacsimileTelephone
        {
            get { return this.contactFacsimileTelephoneField; }
            set { this.contactFacsimileTelephoneField = value; }
        }

        [XmlElement(Order=5)]
        public string ContactElectronicMailAddress
        {
            get { return this.contactElectronicMailAddressField; }
            set { this.contactElectronicMailAddressField = value; }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.opengis.net/wms", IsNullable=false)]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/wms")]
    public class ContactPersonPrimary
    {
        private string contactPersonField;

        private string contactOrganizationField;

        [XmlElement(Order=0)]
        public string ContactPerson
        {
            get { return this.contactPersonField; }
            set { this.contactPersonField = value; }
        }

        [XmlElement(Order=1)]
        public string ContactOrganization
        {
            get { return this.contactOrganizationField; }
            set { this.contactOrganizationField = value; }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.opengis.net/wms", IsNullable=false)]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/wms")]
    public class ContactAddress
    {
        private string addressTypeField;

        private string addressField;

        private string cityField;

        private string stateOrProvinceField;

        private string postCodeField;

        private string countryField;

        [XmlElement(Order=0)]
        public string AddressType
        {
            get { return this.addressTypeField; }
            set { this.addressTypeField = value; }
        }

        [XmlElement(Order=1)]
        public string Address
        {
            get { return this.addressField; }
            set { this.addressField = value; }
        }

        [XmlElement(Order=2)]
        public string City
        {
            get { return this.cityField; }
            set { this.cityField = value; }
        }

        [XmlElement(Order=3)]
        public string StateOrProvince
        {
            get { return this.stateOrProvinceField; }
            set { this.stateOrProvinceField = value; }
        }

        [XmlElement(Order=4)]
        public string PostCode
        {
            get { return this.postCodeField; }
            set { this.postCodeField = value; }
        }

        [XmlElement(Order=5)]
        public string Country
        {
            get { return this.countryField; }
            set { this.countryField = value; }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.opengis.net/wms", IsNullable=false)]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/wms")]
    public class Capability
    {
        private Request requestField;

        private string[] exceptionField;

        private object[] _ExtendedCapabilitiesField;

        private Layer layerField;

        [XmlElement]
        public Request Request
        {
            get { return this.requestField; }
            set { this.requestField = value; }
        }

        [XmlArray]
        [XmlArrayItem("Format", IsNullable=false)]
        public string[] Exception
        {
            get { return this.exceptionField; }
            set { this.exceptionField = value; }
        }

        [XmlElement("_ExtendedCapabilities")]
        public object[] _ExtendedCapabilities
        {
            get { return this._ExtendedCapabilitiesField; }
            set { this._ExtendedCapabilitiesField = value; }
        }

        [XmlElement]
        public Layer Layer
        {
            get { return this.layerField; }
            set { this.layerField = value; }
        }
    }

    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [DesignerCategory("code")]
    [Serializable]
    [XmlRoot(Namespace="http://www.opengis.net/wms", IsNullable=false)]
    [XmlType(AnonymousType=true, Namespace="http://www.opengis.net/wms")]
    public class Request
    {
        private OperationType getCapabilitiesField;

        private OperationType getMapField;

        private OperationType getFeatureInfoField;

        private OperationType[] _ExtendedOperationField;

        [XmlElement(Order=0)]
        public OperationType GetCapabilities
        {
            get { return this.getCapabilitiesField; }
            set { this.getCapabilitiesField = value; }
        }

        [XmlElement(Order=1)]
        public OperationType GetMap
        {
            get { return this.getMapField; }
            set { this.getMapField = value; }
        }

        [XmlElement(Order=2)]
        public OperationType GetFeatureInfo
        {
            get { return this.getFeatureInfoField; }
            set { this.getFeatureInfoField = value; }
        }

        [XmlElement("_ExtendedOperation", Order=3)]
        public OperationType[] _ExtendedOperation
        {
            get { return this._ExtendedOperationField; }
            set { this._ExtendedOperationField = value; }
        }
    }
}
