using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    // this class is used for reading coordinate system XML file,
    // thus, it must be "public" (but not "internal"). it is also
    // declared as "sealed" to ensure nothing depends on it.
    /// <summary>
    /// Predefined geoid models.
    /// </summary>
    [Serializable]
    public sealed class PredefinedGeoidModels
    {
        /// <summary>
        /// Gets or sets the predefined geoid model.
        /// </summary>
        /// <value>
        /// The predefined geoid model.
        /// </value>
        [XmlElement("geoidmodel")]
        public PredefinedGeoidModel[] PredefinedGeoidModel { get; set; }
    }
}
