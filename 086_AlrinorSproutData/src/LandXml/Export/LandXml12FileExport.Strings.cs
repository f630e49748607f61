/*
 * Holds the constant texts the LandXML 1.2 survey export uses as property keys and id parts. It
 * also holds the format strings it logs when a requested area or diameter unit is replaced by one
 * LandXML 1.2 can hold.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXml12FileExport
    {
        /// <summary>
        /// Feature property keys and element id parts of the LandXML 1.2 survey export, and its log
        /// texts for units LandXML 1.2 can't hold (arguments: the unit written, the unit asked for).
        /// </summary>
        private static class Strings
        {
            /// <summary>
            /// Most keys here are lower camel case, but InstrumentDetails and TargetSetup below
            /// start with a capital, and a change of letter case gives a different string.
            /// </summary>
            internal const string ID = "id";
            internal const string PRESSURE = "pressure";
            internal const string DRY_TEMP = "dryTemp";
            internal const string WET_TEMP = "wetTemp";
            internal const string HUMIDITY = "humidity";
            internal const string PARTIAL_PRESSURE = "partialPressure";
            internal const string ATMOS_PPM = "atmosPPM";
            internal const string GEOM_PPM = "geomPPM";
            internal const string INSTRUMENT_DETAILS = "InstrumentDetails";
            internal const string TARGET_SETUP = "TargetSetup";
            internal const string STARTING_POINT = "startingPoint";
            internal const string TERMINATING_POINT = "terminatingPoint";

            /// <summary>
            /// Each text takes exactly two format arguments, and string.Format throws
            /// FormatException if it gets fewer. In each pair, the entry without Metric in its name
            /// holds the imperial wording.
            /// </summary>
            internal const string WrongAreaUnitMetric_2_Param = "The LandXML 1.2 metric area unit {0} is written in place of {1}, which LandXML 1.2 has no counterpart for.";
            internal const string WrongAreaUnit_2_Params = "The LandXML 1.2 imperial area unit {0} is written in place of {1}, which LandXML 1.2 has no counterpart for.";
            internal const string WrongDiameterUnitMetric_2_Params = "The LandXML 1.2 metric diameter unit {0} is written in place of {1}, which LandXML 1.2 has no counterpart for.";
            internal const string WrongDiameterUnit_2_Params = "The LandXML 1.2 imperial diameter unit {0} is written in place of {1}, which LandXML 1.2 has no counterpart for.";
        }
    }
}
