namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System.Xml.Serialization;

    /// <summary>
    /// The title, terms and copyright of a service in Services.xml.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/sprout/schema/services-1.0")]
    public class ServiceIdentification
    {
        [XmlElementAttribute(Order=0)]
        public string Title { get; set; }

        [XmlElementAttribute(Order=1)]
        public string TermsAndConditions { get; set; }

        [XmlElementAttribute(Order=2)]
        public string Copyright { get; set; }
    }
}
