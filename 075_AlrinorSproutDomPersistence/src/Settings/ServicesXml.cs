namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/sprout/schema/services-1.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://vendor.example/sprout/schema/services-1.0", IsNullable=false)]
    public class ServicesXml
    {

        private Service[] serviceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Service[] Service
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/sprout/schema/services-1.0")]
    public class Service
    {

        private Name[] nameField;

        private NeutralName neutralNameField;

        private ServiceIdentification serviceIdentificationField;

        private ServiceProvider serviceProviderField;

        private string serviceTypeField;

        private string serviceTypeVersionField;

        private Url urlField;

        [System.Xml.Serialization.XmlElementAttribute("Name", Order=1)]
        public Name[] Name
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

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public NeutralName NeutralName
        {
            get
            {
                return this.neutralNameField;
            }
            set
            {
                this.neutralNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ServiceIdentification ServiceIdentification
        {
            get
            {
                return this.serviceIdentificationField;
            }
            set
            {
                this.serviceIdentificationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ServiceProvider ServiceProvider
        {
            get
            {
                return this.serviceProviderField;
            }
            set
            {
                this.serviceProviderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ServiceType
        {
            get
            {
                return this.serviceTypeField;
            }
            set
            {
                this.serviceTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ServiceTypeVersion
        {
            get
            {
                return this.serviceTypeVersionField;
            }
            set
            {
                this.serviceTypeVersionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Url Url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }
    }
}
