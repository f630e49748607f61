namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System.Xml.Serialization;

    /// <summary>
    /// A service's name in one culture, as Services.xml holds it.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/sprout/schema/services-1.0")]
    public class Name
    {
        [XmlAttributeAttribute()]
        public string culture { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }
}
