/*
 * Holds the recognized unit type names as constants and keeps a case-insensitive set of them.
 * GetIfcUnitType returns a name unchanged if it is in the set and otherwise maps it to UNKNOWN.
 * GetIfcPrefixMultiplier gives the number of times an SI prefix factor is applied for a type:
 * twice for area, three times for volume and once for anything else. IfcUnit calls GetIfcUnitType
 * first, then passes that result to GetIfcPrefixMultiplier.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Oda.Ifc
{
    // ReSharper disable once InconsistentNaming
    internal static class IfcUnits
    {
        /// <summary>
        /// The values are upper case, but every lookup here ignores case, so callers need not match
        /// this casing.
        /// </summary>
        internal const string AbsorbedDoseUnit = "ABSORBEDDOSEUNIT";
        internal const string AmountOfSubstanceUnit = "AMOUNTOFSUBSTANCEUNIT";
        internal const string AreaUnit = "AREAUNIT";
        internal const string DoseEquivalentUnit = "DOSEEQUIVALENTUNIT";
        internal const string ElectricCapacitanceUnit = "ELECTRICCAPACITANCEUNIT";
        internal const string ElectricChargeUnit = "ELECTRICCHARGEUNIT";
        internal const string ElectricConductanceUnit = "ELECTRICCONDUCTANCEUNIT";
        internal const string ElectricCurrentUnit = "ELECTRICCURRENTUNIT";
        internal const string ElectricResistanceUnit = "ELECTRICRESISTANCEUNIT";
        internal const string ElectricvVoltageUnit = "ELECTRICVOLTAGEUNIT";
        internal const string EnergyUnit = "ENERGYUNIT";
        internal const string ForceUnit = "FORCEUNIT";
        internal const string FrequencyUnit = "FREQUENCYUNIT";
        internal const string IlluminanceUnit = "ILLUMINANCEUNIT";
        internal const string InductanceUnit = "INDUCTANCEUNIT";
        internal const string LengthUnit = "LENGTHUNIT";
        internal const string LuminousFluxUnit = "LUMINOUSFLUXUNIT";
        internal const string LuminousIntensityUnit = "LUMINOUSINTENSITYUNIT";
        internal const string MagneticFluxDensityUnit = "MAGNETICFLUXDENSITYUNIT";
        internal const string MagneticFluxUnit = "MAGNETICFLUXUNIT";
        internal const string MassUnit = "MASSUNIT";
        internal const string PlaneAngleUnit = "PLANEANGLEUNIT";
        internal const string PowerUnit = "POWERUNIT";
        internal const string PressureUnit = "PRESSUREUNIT";
        internal const string RadioActivityUnit = "RADIOACTIVITYUNIT";
        internal const string SolidAngleUnit = "SOLIDANGLEUNIT";
        internal const string ThermodynamicTemperatureUnit = "THERMODYNAMICTEMPERATUREUNIT";
        internal const string TimeUnit = "TIMEUNIT";
        /// <summary>
        /// UNKNOWN is itself in the set, so passing it in returns it unchanged, which is the same
        /// value that any unlisted name maps to.
        /// </summary>
        internal const string Unknown = "UNKNOWN";
        internal const string UserDefined = "USERDEFINED";
        internal const string VolumeUnit = "VOLUMEUNIT";

        /// <summary>
        /// The set is filled once in the static constructor and is only read afterwards, by
        /// GetIfcUnitType.
        /// </summary>
        readonly static HashSet<string> IfcUnitTypes;

        /// <summary>
        /// The result is the power a prefix factor is raised to, because area is length squared and
        /// volume is length cubed; for example, KILO on AREAUNIT gives 1e3 times 1e3, which is 1e6.
        /// </summary>
        internal static int GetIfcPrefixMultiplier(string ifcUnit)
        {
            // Names are compared ignoring case, like the set below, so "areaunit" passed on
            // unchanged by GetIfcUnitType still gets multiplier 2.
            if (String.Equals(ifcUnit, AreaUnit, StringComparison.InvariantCultureIgnoreCase))
            {
                return 2;
            }

            if (String.Equals(ifcUnit, VolumeUnit, StringComparison.InvariantCultureIgnoreCase))
            {
                // With CENTI on VOLUMEUNIT, 1e-2 cubed gives 1e-6.
                return 3;
            }

            // Every other type, including UNKNOWN and USERDEFINED, takes the prefix factor exactly
            // once.
            return 1;
        }

        internal static string GetIfcUnitType(string ifcUnit)
        {
            // The caller's string is returned rather than the constant, so its original casing is
            // kept.
            return IfcUnitTypes.Contains(ifcUnit) ? ifcUnit : Unknown;
        }

        static IfcUnits()
        {
            // The collection initializer calls HashSet.Add, which ignores repeated entries instead
            // of throwing; with the case-insensitive comparer, "lengthunit" is found as
            // LENGTHUNIT.
            IfcUnitTypes = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase) 
            {
                AbsorbedDoseUnit,
                AmountOfSubstanceUnit,
                AreaUnit,
                DoseEquivalentUnit,
                ElectricCapacitanceUnit,
                ElectricChargeUnit,
                ElectricConductanceUnit,
                ElectricCurrentUnit,
                ElectricResistanceUnit,
                ElectricvVoltageUnit,
                EnergyUnit,
                ForceUnit,
                FrequencyUnit,
                IlluminanceUnit,
                InductanceUnit,
                LengthUnit,
                LuminousFluxUnit,
                LuminousIntensityUnit,
                MagneticFluxDensityUnit,
                MagneticFluxUnit,
                MassUnit,
                PlaneAngleUnit,
                PowerUnit,
                PressureUnit,
                RadioActivityUnit,
                SolidAngleUnit,
                ThermodynamicTemperatureUnit,
                TimeUnit,
                Unknown,
                UserDefined,
                VolumeUnit,
            };
        }
    }
}
