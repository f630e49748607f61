/*
 * Version tags and a vertical-distance kind for LandXml files.
 */
namespace Alrinor.Sprout.Data.LandXml
{
    internal enum LandXmlVersion
    {
        Unknown,
        V10,
        V11,
        V12,
        V20,
        Inframodel300,
        Inframodel301,
        Inframodel400,
        Inframodel401,
        Inframodel402
    };

    enum HeXmlVersion
    {
        /// <summary>
        /// None is 0, the default, so an unset value differs from Unknown (1).
        /// </summary>
        None = 0,
        Unknown,
        V11,
        V12,
        V13,
        V15,
        V16,
        V17,
        V18,
        V19
    }

    enum VerticalDistanceKind
    {
        TrueVerticalDistance,
        HeightDifference
    }
}
