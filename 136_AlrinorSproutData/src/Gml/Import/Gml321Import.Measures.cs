using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Geomatics.Geospatial;

namespace Alrinor.Sprout.Data.Gml.Import
{
    internal sealed partial class Gml321Import
    {
        /// <summary>
        /// The separators of a gml:posList text.
        /// </summary>
        private static readonly string[] CoordinatesSeperator = { " ", "\n", "\r" };

        /// <summary>
        /// The angle in the unit its uom names; NaN when missing.
        /// </summary>
        private static double TryGetAngle(AngleType angleType) => ToAngle(angleType);

        /// <summary>
        /// The radius as a distance in the unit its uom names; NaN when missing.
        /// </summary>
        private static double TryGetRadius(LengthType lengthType, Converter converter) => ToDistance(lengthType, converter);
    }
}
