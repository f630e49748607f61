/*
 * Lists the HeXML 1.8 application kinds, serialized by member name.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml.V18
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(Namespace="http://xml.hexagon.com/schema/HeXML-1.8")]
    public enum HexagonLandXMLApplicationType
    {
        /// <summary>
        /// As member zero, Unknown is the default for unset fields.
        /// </summary>
        Unknown,
        SetOrientation,
        KnownBacksight,
        Resection,
        ResectionHelmert,
        MultipleBacksights,
        HeightTransfer,
        LocalResection,
        OrientToObject,
        OrientateLine,
    }
}
