namespace Alrinor.Sprout.Dom.Tps {
    using System.Xml.Serialization;

    /// <summary>
    /// The TPS Reflector XML
    /// </summary>
    [XmlRoot("reflectors", Namespace = "http://surveying.example/sprout/schema/reflectors-1.0")]
    public sealed class TPSReflectorXml {
        /// <summary>
        /// Gets or sets the predefined reflectors.
        /// </summary>
        [XmlElement("reflector", Order = 1)]
        public PredefinedReflector[] Reflectors { get; set; }
    }
}
