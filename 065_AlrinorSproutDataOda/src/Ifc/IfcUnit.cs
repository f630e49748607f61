/*
 * Builds one unit from a type name, an optional SI prefix and an optional scale, and folds the
 * prefix and scale into the single multiplier Factor. IfcUnits checks the type and says how many
 * times the prefix applies.
 */
using System;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.Oda.Ifc
{
    // ReSharper disable once InconsistentNaming
    internal sealed class IfcUnit
    {
        public IfcUnit(string type, string prefix, string unitName, double scale)
        {
            // Factor starts at 1.0 because AddPrefix and AddScale both multiply into it.
            Factor = 1.0;

            if (string.IsNullOrEmpty(type))
            {
                throw new ArgumentNullException("IfcUnitType, can not be NullOrEmpty");
            }

            // This must be set before AddPrefix, which reads it to choose the prefix power.
            IfcUnitType = IfcUnits.GetIfcUnitType(type);

            if (!string.IsNullOrEmpty(prefix))
            {
                AddPrefix(prefix);
            }

            // A NaN or near-zero scale is skipped, so Factor keeps only the prefix part.
            if (!double.IsNaN(scale) && !MathPrecision.AlmostZero(scale))
            {
                AddScale(scale);
            }

            IfcSiUnitName = unitName;
            Abbreviation = GetAbbreviation(prefix, unitName);
        }

        internal string Abbreviation { get; private set; }

        internal double Factor { get; private set; }

        internal string IfcSiPrefix { get; private set; }
        internal string IfcSiUnitName { get; private set; }
        internal string IfcUnitType { get; private set; }

        private static string GetAbbreviation(string prefix, string unitName)
        {
            return string.Empty;
        }

        private void AddPrefix(string prefix)
        {
            IfcSiPrefix = prefix;

            var neededMultipliers = IfcUnits.GetIfcPrefixMultiplier(IfcUnitType);
            var conversionFactor = IfcSIPrefixes.GetConversionFactor(prefix);

            // With AREAUNIT and MILLI, 1e-3 is applied twice, giving 1e-6; a scale of 2 then gives
            // 2e-6.
            for (var i = 0; i < neededMultipliers; ++i)
            {
                Factor *= conversionFactor;
            }
        }

        private void AddScale(double scale)
        {
            Factor *= scale;
        }
    }
}
