namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System.Xml.Serialization;

    /// <summary>
    /// The provider of a service in Services.xml.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/sprout/schema/services-1.0")]
    public class ServiceProvider
    {
        [XmlElementAttribute(Order=0)]
        public Url ProviderSite { get; set; }
    }
}
