/*
 * Maps each unit enum and each hemisphere to a text from the Resources class, for the unit
 * formatters to put after numbers. Every method is a plain switch with no stored state. Several
 * angular units share the degree text, and a slope given as an elevation angle defers to the
 * angular-unit overload. Any value not listed falls back to the undefined-unit text, except for
 * Hemisphere, which falls back to east. Adding a member to one of these enums needs a new case
 * here, or it prints as undefined.
 */
using System;
using Alrinor.Sprout.Math.Properties;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// The localized abbreviation of each unit and hemisphere, as the unit formatters print it.
    /// </summary>
    public static class Abbreviation
    {
        public static string Get(AngularUnit unit)
        {
            // Any value not named below, such as an integer cast to the enum, returns the
            // undefined-unit text instead of throwing.
            switch (unit)
            {
                case AngularUnit.Radians: return Resources.Abbreviation_AngularUnit_Radian;
                // Grads print with the gon text, since the enum and the resource use two names for
                // the same unit.
                case AngularUnit.Grads: return Resources.Abbreviation_AngularUnit_Gon;
                // These four enum values print the same degree text, so the abbreviation alone
                // does not tell them apart.
                case AngularUnit.Degree:
                case AngularUnit.DecimalDegrees:
                case AngularUnit.DecimalDMS:
                case AngularUnit.H360: return Resources.Abbreviation_AngularUnit_Degree;
                // The two mil variants have separate texts, so they stay distinguishable in
                // printed output.
                case AngularUnit.MilNato: return Resources.Abbreviation_AngularUnit_MilNato;
                case AngularUnit.MilWarsawPact: return Resources.Abbreviation_AngularUnit_MilWarsawPact;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        public static string Get(AreaUnit unit)
        {
            // Each of the twelve area units has its own resource. Metric and imperial units are
            // not grouped, so no two cases share a text.
            switch (unit)
            {
                case AreaUnit.Hectare: return Resources.Abbreviation_AreaUnit_Hectare;
                case AreaUnit.SquareMeter: return Resources.Abbreviation_AreaUnit_SquareMeter;
                case AreaUnit.SquareMillimeter: return Resources.Abbreviation_AreaUnit_SquareMillimeter;
                case AreaUnit.SquareCentimeter: return Resources.Abbreviation_AreaUnit_SquareCentimeter;
                case AreaUnit.Acre: return Resources.Abbreviation_AreaUnit_Acre;
                case AreaUnit.SquareFeet: return Resources.Abbreviation_AreaUnit_SquareFeet;
                case AreaUnit.SquareInch: return Resources.Abbreviation_AreaUnit_SquareInch;
                case AreaUnit.SquareMiles: return Resources.Abbreviation_AreaUnit_SquareMiles;
                // US survey square feet and miles have texts of their own, apart from the
                // international square foot and mile.
                case AreaUnit.SquareUsSurveyFeet: return Resources.Abbreviation_AreaUnit_SquareUsSurveyFeet;
                case AreaUnit.SquareUsSurveyMiles: return Resources.Abbreviation_AreaUnit_SquareUsSurveyMiles;
                case AreaUnit.SquareYards: return Resources.Abbreviation_AreaUnit_SquareYards;
                case AreaUnit.SquareKilometers: return Resources.Abbreviation_AreaUnit_SquareKilometers;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        public static string Get(Hemisphere hemisphere)
        {
            // Any value other than North, South or West yields the east text. So an unknown
            // hemisphere prints as east, not as the undefined-unit text the other methods use.
            switch (hemisphere)
            {
                case Hemisphere.North: return Resources.Hemisphere_North;
                case Hemisphere.South: return Resources.Hemisphere_South;
                case Hemisphere.West: return Resources.Hemisphere_West;
                default: return Resources.Hemisphere_East;
            }
        }

        public static string Get(LinearUnit unit)
        {
            switch (unit)
            {
                // The imperial units come first and the metric ones last. The order does not
                // matter for a switch, but every case must stay listed.
                case LinearUnit.Inch: return Resources.Abbreviation_LinearUnit_Inch;
                case LinearUnit.Foot: return Resources.Abbreviation_LinearUnit_Foot;
                // US survey foot and mile keep texts apart from the international foot and mile,
                // matching the separate cases in ToBaseUnit.
                case LinearUnit.UsSurveyFoot: return Resources.Abbreviation_LinearUnit_UsSurveyFoot;
                case LinearUnit.Yard: return Resources.Abbreviation_LinearUnit_Yard;
                case LinearUnit.Mile: return Resources.Abbreviation_LinearUnit_Mile;
                case LinearUnit.UsSurveyMile: return Resources.Abbreviation_LinearUnit_UsSurveyMile;
                case LinearUnit.Millimeter: return Resources.Abbreviation_LinearUnit_Millimeter;
                case LinearUnit.Centimeter: return Resources.Abbreviation_LinearUnit_Centimeter;
                case LinearUnit.Meter: return Resources.Abbreviation_LinearUnit_Meter;
                case LinearUnit.Kilometer: return Resources.Abbreviation_LinearUnit_Kilometer;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        public static string Get(MassUnit unit)
        {
            switch (unit)
            {
                // Only four metric mass units are named. Any other value prints the undefined
                // text.
                case MassUnit.Milligram: return Resources.Abbreviation_MassUnit_Milligram;
                case MassUnit.Centigram: return Resources.Abbreviation_MassUnit_Centigram;
                case MassUnit.Gram: return Resources.Abbreviation_MassUnit_Gram;
                case MassUnit.Kilogram: return Resources.Abbreviation_MassUnit_Kilogram;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        public static string Get(PressureUnit unit)
        {
            switch (unit)
            {
                case PressureUnit.Pascal: return Resources.Abbreviation_PressureUnit_Pascal;
                // Hectopascal and millibar are separate cases with separate resources, even though
                // they name equal amounts of pressure.
                case PressureUnit.HectoPascal: return Resources.Abbreviation_PressureUnit_HectoPascal;
                case PressureUnit.Millibar: return Resources.Abbreviation_PressureUnit_MilliBar;
                case PressureUnit.MillimeterOfMercury: return Resources.Abbreviation_PressureUnit_MillimeterOfMercury;
                case PressureUnit.InchOfMercury: return Resources.Abbreviation_PressureUnit_InchOfMercury;
                case PressureUnit.PoundPerSquareInch: return Resources.Abbreviation_PressureUnit_PoundPerSquareInch;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        /// <summary>The slope unit's abbreviation; an elevation angle takes that of <paramref name="angularUnit"/>.</summary>
        public static string Get(SlopeUnit unit, AngularUnit angularUnit)
        {
            switch (unit)
            {
                // Passes angularUnit on, so an elevation angle takes the degree, gon, radian or
                // mil text that Get(AngularUnit) chooses. angularUnit is ignored for every other
                // slope unit.
                case SlopeUnit.ElevationAngle: return Get(angularUnit);
                case SlopeUnit.RunOverRise: return Resources.Abbreviation_SlopeUnit_RunOverRise;
                case SlopeUnit.RiseOverRun: return Resources.Abbreviation_SlopeUnit_RiseOverRun;
                case SlopeUnit.Percentage: return Resources.Abbreviation_SlopeUnit_Percentage;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        public static string Get(TemperatureUnit unit)
        {
            switch (unit)
            {
                // Kelvin, Celsius and Fahrenheit each have a resource; unlisted values fall back
                // to the undefined text.
                case TemperatureUnit.Kelvin: return Resources.Abbreviation_TemperatureUnit_Kelvin;
                case TemperatureUnit.Celsius: return Resources.Abbreviation_TemperatureUnit_Celsius;
                case TemperatureUnit.Fahrenheit: return Resources.Abbreviation_TemperatureUnit_Fahrenheit;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        public static string Get(VolumeUnit unit)
        {
            switch (unit)
            {
                // The two gallon kinds and the cubic US survey foot each get their own text.
                // Unlisted values fall back to the undefined text.
                case VolumeUnit.CubicMeter: return Resources.Abbreviation_VolumeUnit_CubicMeter;
                case VolumeUnit.HectareMeter: return Resources.Abbreviation_VolumeUnit_HectareMeter;
                case VolumeUnit.Liter: return Resources.Abbreviation_VolumeUnit_Liter;
                case VolumeUnit.CubicInch: return Resources.Abbreviation_VolumeUnit_CubicInch;
                case VolumeUnit.CubicYard: return Resources.Abbreviation_VolumeUnit_CubicYard;
                case VolumeUnit.CubicFeet: return Resources.Abbreviation_VolumeUnit_CubicFeet;
                case VolumeUnit.AcreFeet: return Resources.Abbreviation_VolumeUnit_AcreFeet;
                case VolumeUnit.UsGallon: return Resources.Abbreviation_VolumeUnit_UsGallon;
                case VolumeUnit.ImperialGallon: return Resources.Abbreviation_VolumeUnit_ImperialGallon;
                case VolumeUnit.CubicUsSurveyFeet: return Resources.Abbreviation_VolumeUnit_CubicUsSurveyFeet;
                default: return Resources.Abbreviation_UndefinedUnit;
            }
        }

        /// <summary>The hemisphere's abbreviation after a space, as it follows a value.</summary>
        public static string GetWithLeadingSpace(Hemisphere hemisphere)
        {
            // The string is built on each call. The space comes first, so a caller can join the
            // result directly after a formatted number.
            return " " + Get(hemisphere);
        }
    }
}
