namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System.Xml.Serialization;

    /// <summary>
    /// A link of Services.xml (the service's address, the provider's site).
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/sprout/schema/services-1.0")]
    public class Url
    {
        [XmlAttributeAttribute()]
        public string href { get; set; }
    }
}
