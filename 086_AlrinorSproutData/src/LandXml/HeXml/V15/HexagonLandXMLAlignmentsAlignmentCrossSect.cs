/*
 * Maps a HeXML 1.5 cross section as a list of cross-section surfaces for XmlSerializer.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V15
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://xml.hexagon.com/schema/HeXML-1.5")]
    [XmlRoot(Namespace="http://xml.hexagon.com/schema/HeXML-1.5", IsNullable = false)]
    public partial class HexagonLandXMLAlignmentsAlignmentCrossSect
    {
        /// <summary>
        /// Entries are written as repeated CrossSectSurf elements directly under CrossSect, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("CrossSectSurf")]
        public HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf[] CrossSectSurf { get; set; }
    }
}
