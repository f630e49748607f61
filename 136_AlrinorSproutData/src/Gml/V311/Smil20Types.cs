// SMIL 2.0 animation pieces (http://www.w3.org/2001/SMIL20/) that the animation classes of the GML 3.1.1 style schema
// name and no file holds.
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.V311
{
    /// <summary>
    /// Enum member names are the literal attribute values that XmlSerializer reads and writes, so
    /// renaming a member changes the XML it accepts. A value outside the list makes deserialization
    /// throw.
    /// </summary>
    [XmlType(TypeName = "animatePrototypeAccumulate", AnonymousType = true, Namespace = "http://www.w3.org/2001/SMIL20/")]
    public enum animatePrototypeAccumulate
    {
        none,
        sum,
    }

    [XmlType(TypeName = "animatePrototypeAdditive", AnonymousType = true, Namespace = "http://www.w3.org/2001/SMIL20/")]
    public enum animatePrototypeAdditive
    {
        replace,
        sum,
    }

    [XmlType(TypeName = "animatePrototypeAttributeType", AnonymousType = true, Namespace = "http://www.w3.org/2001/SMIL20/")]
    public enum animatePrototypeAttributeType
    {
        XML,
        CSS,
        auto,
    }

    /// <summary>
    /// This enum is declared in the SMIL 2.0 Language namespace, unlike the three enums above, so
    /// the XML type it maps to lives in that namespace.
    /// </summary>
    [XmlType(TypeName = "animateTypeCalcMode", AnonymousType = true, Namespace = "http://www.w3.org/2001/SMIL20/Language")]
    public enum animateTypeCalcMode
    {
        discrete,
        linear,
        paced,
    }

    [XmlType(Namespace = "http://www.w3.org/2001/SMIL20/Language")]
    public partial class setType
    {
    }
}
