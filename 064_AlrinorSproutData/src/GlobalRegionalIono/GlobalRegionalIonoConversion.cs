/*
 * Converts values of the native iono enumerations into the matching domain enumerations, one value
 * at a time. Both methods are plain switches with no shared state. Matching names map one to one,
 * and any value not listed falls back to an undefined or unknown member instead of throwing.
 */
using Alrinor.Sprout.Dom.Gnss;
using PPI_IONO_GLOBALREG;
using NLog;

namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    internal static class GlobalRegionalIonoConversion
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Any input that is not listed yields MappingFunction.UndefinedMappingFunction, so callers
        /// should test for that value rather than expect an exception.
        /// </summary>
        internal static MappingFunction ToMappingFunction(eUsedMappingFunction mappingfunction)
        {
            switch (mappingfunction)
            {
                case eUsedMappingFunction.GLOBAL_REGIONAL_IONO_MAPPINGFUNCTION:
                    return MappingFunction.GLOBAL_REGIONAL_IONO_MAPPINGFUNCTION;
                case eUsedMappingFunction.GLOBAL_REGIONAL_IONO_MAPPINGFUNCTION_SINGLE_LAYER_MODEL:
                    return MappingFunction.GLOBAL_REGIONAL_IONO_MAPPINGFUNCTION_SINGLE_LAYER_MODEL;
                case eUsedMappingFunction.GLOBAL_REGIONAL_IONO_MAPPINGFUNCTION_DOUBLE_LAYER_MODEL:
                    return MappingFunction.GLOBAL_REGIONAL_IONO_MAPPINGFUNCTION_DOUBLE_LAYER_MODEL;
                case eUsedMappingFunction.GLOBAL_NEILL_MAPPINGFUNCTION_SINGLE_LAYER_MODEL:
                    return MappingFunction.GLOBAL_NEILL_MAPPINGFUNCTION_SINGLE_LAYER_MODEL;
                default:
                    return MappingFunction.UndefinedMappingFunction;
            }
        }

        /// <summary>
        /// Only the three listed areas map; every other value yields
        /// ValidAreaKind.UnknownValidArea.
        /// </summary>
        internal static ValidAreaKind ToValidAreaValid(eAreaValid areavalid)
        {
            switch (areavalid)
            {
                case eAreaValid.EUROPE:
                    return ValidAreaKind.EUROPE;
                case eAreaValid.NORTH_AMERICA_IN_LATITUDES_0_TO_55_NORTH:
                    return ValidAreaKind.NORTH_AMERICA_IN_LATITUDES_0_TO_55_NORTH;
                case eAreaValid.FULL_WORLD_COVERAGE:
                    return ValidAreaKind.FULL_WORLD_COVERAGE;
                default:
                    return ValidAreaKind.UnknownValidArea;
            }
        }
    }
}
