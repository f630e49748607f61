using System;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    // this class is used for reading coordinate system XML file,
    // thus, it must be "public" (but not "internal"). it is also
    // declared as "sealed" to ensure nothing depends on it.
    /// <summary>
    /// Predefined CSCS models.
    /// </summary>
    [Serializable]
    public sealed class PredefinedCscsModels
    {
        /// <summary>
        /// Gets or sets the predefined CSCS model.
        /// </summary>
        /// <value>
        /// The predefined CSCS model.
        /// </value>
        [XmlElement("cscsmodel")]
        public PredefinedCscsModel[] PredefinedCscsModel { get; set; }
    }
}
