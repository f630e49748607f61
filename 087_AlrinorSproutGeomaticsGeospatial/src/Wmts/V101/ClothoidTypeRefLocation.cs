using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts.V101
{
    [GeneratedCode("System.Xml", "4.0.30319.34234")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.opengis.net/gml")]
    public class ClothoidTypeRefLocation
    {

        private AffinePlacementType affinePlacementField;

        [XmlElement(Order = 0)]
        public AffinePlacementType AffinePlacement
        {
            get
            {
                return this.affinePlacementField;
            }
            set
            {
                this.affinePlacementField = value;
            }
        }
    }
}
