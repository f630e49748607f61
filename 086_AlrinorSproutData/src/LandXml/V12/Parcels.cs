/*
 * Maps a container whose Parcel elements fill the array in document order. Parcel.Items can hold
 * another Parcels, so the two types recurse.
 */
namespace Alrinor.Sprout.Data.LandXml.V12
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace="http://www.landxml.org/schema/LandXML-1.2")]
    [XmlRoot(Namespace="http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    [Serializable]
    public class Parcels
    {
        [XmlElement("Parcel")]
        public Parcel[] Parcel { get; set; }
    }
}
