/*
 * Maps SI prefix names to their powers of ten and hands IfcUnit the factor for one prefix. Names
 * are matched ignoring case, and a name missing from the table yields 1.0, so an unrecognized
 * prefix leaves a value unscaled rather than failing.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Oda.Ifc
{
    internal static class IfcSIPrefixes
    {
        readonly static Dictionary<string, double> ConversionFactor;

        internal static double GetConversionFactor(string prefix)
        {
            double result;
            // For example, "YOTTA" has no entry, so it falls back to 1.0.
            if (!ConversionFactor.TryGetValue(prefix, out result))
                return 1.0;
            return result;
        }

        static IfcSIPrefixes()
        {
            // Because of the case-insensitive comparer, "milli" and "Milli" find the same entry,
            // and Add would throw if a name were listed twice.
            ConversionFactor = new Dictionary<string, double>(StringComparer.InvariantCultureIgnoreCase);
            ConversionFactor.Add("EXA", 1.0e+18);
            ConversionFactor.Add("PETA", 1.0e+15);
            ConversionFactor.Add("TERA", 1.0e+12);
            ConversionFactor.Add("GIGA", 1.0e+9);
            ConversionFactor.Add("MEGA", 1.0e+6);
            ConversionFactor.Add("KILO", 1.0e+3);
            ConversionFactor.Add("HECTO", 1.0e+2);
            ConversionFactor.Add("DECA", 1.0e+1);
            ConversionFactor.Add("DECI", 1.0e-1);
            ConversionFactor.Add("CENTI", 1.0e-2);
            ConversionFactor.Add("MILLI", 1.0e-3);
            ConversionFactor.Add("MICRO", 1.0e-6);
            ConversionFactor.Add("NANO", 1.0e-9);
            ConversionFactor.Add("PICO", 1.0e-12);
            ConversionFactor.Add("FEMTO", 1.0e-15);
            ConversionFactor.Add("ATTO", 1.0e-18);
        }
    }
}
