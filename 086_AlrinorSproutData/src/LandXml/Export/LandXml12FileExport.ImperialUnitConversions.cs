using System;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal partial class LandXml12FileExport : LandXmlFileExport
	{
		// ================================================================================
		#region Private methods

		private elevationType ToImperialElevationUnit(LinearUnit linearUnit)
        {
            // The property is set to the requested unit first and overwritten only when a fallback
            // is chosen, so after the call it always names the unit the returned value stands for.
            ElevationUnit = linearUnit;
            switch (linearUnit)
            {
                case LinearUnit.Foot:
                    return elevationType.feet;
                case LinearUnit.Mile:
                    return elevationType.miles;
                case LinearUnit.Inch:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Yard:
                    Logger.Info("Changing Imperial LinearUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    ElevationUnit = LinearUnit.Foot;
                    return elevationType.feet;
                // US survey mile keeps its scale by falling back to miles for elevation. Height,
                // width and linear fall back to US survey foot instead.
                case LinearUnit.UsSurveyMile:
                    Logger.Info("Changing Imperial LinearUnit from {0} to {1}", LinearUnit.Mile, linearUnit);
                    ElevationUnit = LinearUnit.Mile;
                    return elevationType.miles;
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                    Logger.Info("Changing Imperial LinearUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    ElevationUnit = LinearUnit.Foot;
                    return elevationType.feet;
                // Kilometer falls back to miles here, while height, width and linear fall back to
                // feet. Elevation has no survey-foot or inch target, so large metric units map to
                // the large imperial unit.
                case LinearUnit.Kilometer:
                    Logger.Info("Changing Imperial LinearUnit from {0} to {1}", LinearUnit.Mile, linearUnit);
                    ElevationUnit = LinearUnit.Mile;
                    return elevationType.miles;
                // Enum values not listed in the switch throw ArgumentOutOfRangeException rather
                // than silently picking a unit. ElevationUnit has already been set to the rejected
                // value at that point.
                default:
                    throw new ArgumentOutOfRangeException("linearUnit");
            }
        }

        private impHeight ToImperialHeightUnit(LinearUnit linearUnit)
        {
            // The requested unit is recorded first; each fallback branch overwrites it, so
            // HeightUnit always matches the returned impHeight.
            HeightUnit = linearUnit;
            switch (linearUnit)
            {
                case LinearUnit.Inch:
                    return impHeight.inch;
                case LinearUnit.Foot:
                    return impHeight.foot;
                case LinearUnit.UsSurveyFoot:
                    return impHeight.USSurveyFoot;
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                    Logger.Info("Changing Imperial HeightUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    HeightUnit = LinearUnit.Foot;
                    return impHeight.foot;
                case LinearUnit.UsSurveyMile:
                    Logger.Info("Changing Imperial HeightUnit from {0} to {1}", LinearUnit.UsSurveyFoot, linearUnit);
                    HeightUnit = LinearUnit.UsSurveyFoot;
                    return impHeight.USSurveyFoot;
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                case LinearUnit.Kilometer:
                    Logger.Info("Changing Imperial HeightUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    HeightUnit = LinearUnit.Foot;
                    return impHeight.foot;
                default:
                    throw new ArgumentOutOfRangeException("linearUnit");
            }
        }

        private impLinear ToImperialLinearUnit(LinearUnit linearUnit)
        {
            // The requested unit is recorded first and replaced only on fallback, so callers can
            // read LinearUnit to learn what unit the written values use.
            LinearUnit = linearUnit;
            switch (linearUnit)
            {
                case LinearUnit.Inch:
                    return impLinear.inch;
                case LinearUnit.Foot:
                    return impLinear.foot;
                case LinearUnit.UsSurveyFoot:
                    return impLinear.USSurveyFoot;
                case LinearUnit.Yard:
                    Logger.Info("Changing Imperial LinearUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    LinearUnit = LinearUnit.Foot;
                    return impLinear.foot;
                // Miles are accepted for linear values but not for height or width, where Mile
                // falls back to feet.
                case LinearUnit.Mile:
                    return impLinear.mile;
                // The US survey mile falls back to the US survey foot so that the survey-foot
                // definition is kept instead of switching to the international foot.
                case LinearUnit.UsSurveyMile:
                    Logger.Info("Changing Imperial LinearUnit from {0} to {1}", LinearUnit.UsSurveyFoot, linearUnit);
                    LinearUnit = LinearUnit.UsSurveyFoot;
                    return impLinear.USSurveyFoot;
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                case LinearUnit.Kilometer:
                    Logger.Info("Changing Imperial LinearUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    LinearUnit = LinearUnit.Foot;
                    return impLinear.foot;
                default:
                    throw new ArgumentOutOfRangeException("linearUnit");
            }
        }

        private impPressure ToImperialPressureUnit(PressureUnit pressureUnit)
        {
            PressureUnit = pressureUnit;
            switch (pressureUnit)
            {
                // InchHG is the only imperial pressure unit here. Every other pressure unit is
                // logged and replaced with it.
                case PressureUnit.InchOfMercury:
                    return impPressure.inchHG;

#if OTHER_DOMAIN_VERSION
                case PressureUnit.Millibar:
                case PressureUnit.HectoPascal:
                case PressureUnit.MillimeterOfMercury:
                case PressureUnit.Atmosphere:
                case PressureUnit.PoundForce:
                    Logger.Info("Changing Imperial PressureUnit from {0} to {1}", PressureUnit.InchOfMercury, pressureUnit);
                    PressureUnit = PressureUnit.InchOfMercury;
                    return impPressure.inchHG;
#endif

                default:
                    throw new ArgumentOutOfRangeException("pressureUnit");
            }
        }

        private impTemperature ToImperialTemperatureUnit(TemperatureUnit temperatureUnit)
        {
            TemperatureUnit = temperatureUnit;
            switch (temperatureUnit)
            {
                case TemperatureUnit.Fahrenheit:
                    return impTemperature.fahrenheit;
                // Kelvin is written as is because the imperial temperature type accepts it. Only
                // Celsius is replaced.
                case TemperatureUnit.Kelvin:
                    return impTemperature.kelvin;
                case TemperatureUnit.Celsius:
                    Logger.Info("Changing Imperial TemperatureUnit from {0} to {1}", TemperatureUnit.Fahrenheit, temperatureUnit);
                    TemperatureUnit = TemperatureUnit.Fahrenheit;
                    return impTemperature.fahrenheit;
                default:
                    throw new ArgumentOutOfRangeException("temperatureUnit");
            }
        }

        private impVolume ToImperialVolumeUnit(VolumeUnit volumeUnit)
        {
            VolumeUnit = volumeUnit;
            switch (volumeUnit)
            {
                // Metric volumes, and Liter further down, fall back to cubic feet. Every imperial
                // volume, including both gallon kinds and acre-feet, passes through unchanged.
#if OTHER_DOMAIN_VERSION
                case VolumeUnit.CubicCentiMeter:
                case VolumeUnit.CubicDeciMeter:
#endif
                case VolumeUnit.CubicMeter:
                    Logger.Info("Changing Imperial VolumeUnit from {0} to {1}", VolumeUnit.CubicFeet, volumeUnit);
                    VolumeUnit = VolumeUnit.CubicFeet;
                    return impVolume.cubicFeet;
                case VolumeUnit.CubicInch:
                    return impVolume.cubicInch;
                case VolumeUnit.CubicYard:
                    return impVolume.cubicYard;
                case VolumeUnit.CubicFeet:
                    return impVolume.cubicFeet;
                case VolumeUnit.AcreFeet:
                    return impVolume.acreFeet;
                case VolumeUnit.UsGallon:
                    return impVolume.US_gallon;
                case VolumeUnit.ImperialGallon:
                    return impVolume.IMP_gallon;
                case VolumeUnit.Liter:
                    Logger.Info("Changing Imperial VolumeUnit from {0} to {1}", VolumeUnit.CubicFeet, volumeUnit);
                    VolumeUnit = VolumeUnit.CubicFeet;
                    return impVolume.cubicFeet;
                default:
                    throw new ArgumentOutOfRangeException("volumeUnit");
            }
        }

        /// <summary>
        /// Width follows the same rules as height: Yard, Mile and metric units go to feet, and
        /// USSurveyMile goes to USSurveyFoot.
        /// </summary>
        private impWidth ToImperialWidthUnit(LinearUnit linearUnit)
        {
            WidthUnit = linearUnit;
            switch (linearUnit)
            {
                case LinearUnit.Inch:
                    return impWidth.inch;
                case LinearUnit.Foot:
                    return impWidth.foot;
                case LinearUnit.UsSurveyFoot:
                    return impWidth.USSurveyFoot;
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                    Logger.Info("Changing Imperial WidthUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    WidthUnit = LinearUnit.Foot;
                    return impWidth.foot;
                case LinearUnit.UsSurveyMile:
                    Logger.Info("Changing Imperial WidthUnit from {0} to {1}", LinearUnit.UsSurveyFoot, linearUnit);
                    WidthUnit = LinearUnit.UsSurveyFoot;
                    return impWidth.USSurveyFoot;
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                case LinearUnit.Kilometer:
                    Logger.Info("Changing Imperial WidthUnit from {0} to {1}", LinearUnit.Foot, linearUnit);
                    WidthUnit = LinearUnit.Foot;
                    return impWidth.foot;
                default:
                    throw new ArgumentOutOfRangeException("linearUnit");
            }
        }

        private latLongAngularType ToLatLongAngularUnit()
        {
            // Lat/long angles are always written as decimal DD.MMSS whatever the user chose, and
            // LatLongAngularUnit is fixed to match.
            LatLongAngularUnit = AngularUnit.DecimalDMS;
            return latLongAngularType.decimalddmmss;
        }

        private metArea ToMetricAreaUnit(AreaUnit areaUnit)
        {
            AreaUnit = areaUnit;
            switch(areaUnit)
            {
                case AreaUnit.Hectare:
                    return metArea.hectare;
                case AreaUnit.SquareMeter:
                    return metArea.squareMeter;
                case AreaUnit.SquareMillimeter:
                    return metArea.squareMillimeter;
                case AreaUnit.SquareCentimeter:
                    return metArea.squareCentimeter;
#if OTHER_DOMAIN_VERSION
                case AreaUnit.Are:
                // Any area unit without a metric equivalent, including square chain, falls back to
                // square meters and is logged. A value such as 1 hectare is not substituted
                // because hectare is supported directly.
                case AreaUnit.FirginiaAcre:
                case AreaUnit.PolishAcre:
                case AreaUnit.RussianAcre:
                case AreaUnit.SquareChain:
                case AreaUnit.SquareDecimeter:
                case AreaUnit.SquareKilometers:
                    Logger.Info("Changing Metric AreaUnit from {0} to {1}", AreaUnit.SquareMeter, areaUnit);
                    AreaUnit = AreaUnit.SquareMeter;
                    return metArea.squareMeter;
#endif
                // Centiare returns square meters without a log entry or a change to AreaUnit,
                // because one centiare is one square meter and no value needs converting.
#if OTHER_DOMAIN_VERSION
                case AreaUnit.Centiare:
                    return metArea.squareMeter;
#endif
                default:
                    throw new ArgumentOutOfRangeException("areaUnit");
            }
        }

        #endregion
    }
}
