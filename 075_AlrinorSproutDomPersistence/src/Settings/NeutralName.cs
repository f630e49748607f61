namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System.Xml.Serialization;

    /// <summary>
    /// A service's culture-neutral name, its key in Services.xml.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://vendor.example/sprout/schema/services-1.0")]
    public class NeutralName
    {
        [XmlTextAttribute()]
        public string Value { get; set; }
    }
}
