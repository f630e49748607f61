namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Dom;
    using Dom.Coding;

    using Geomatics.Contracts;
    using V12;

    using Math.Units;


    /// <summary>
    /// The LandXML 1.2 file export.
    /// </summary>
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        #region Non-public methods

        /// <summary>Converts a <see cref="LinearUnit" /> to metric <see cref="metDiameter" />.</summary>
        /// <param name="linearUnit">The linear unit.</param>
        /// <returns>The metric diameter unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The linear unit is out of range.</exception>
        private metDiameter ToMetricDiameterUnit(LinearUnit linearUnit)
        {
            // The requested unit is stored before the switch. Every supported case leaves it as
            // is, and only the fallback branch overwrites it with the unit actually written, so
            // DiameterUnit always matches the returned metDiameter.
            this.DiameterUnit = linearUnit;

            switch (linearUnit)
            {
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Inch:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    {
                        // Any LinearUnit member not listed in this switch throws
                        // ArgumentOutOfRangeException, so a new member has to be added here and to
                        // the other linear switches.
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric distance unit. The value has been converted to meter instead.", LinearUnit.Meter, linearUnit);
                        this.DiameterUnit = LinearUnit.Meter;

                        return metDiameter.meter;
                    }

                case LinearUnit.Millimeter:
                    return metDiameter.millimeter;

                case LinearUnit.Centimeter:
                    return metDiameter.centimeter;

                case LinearUnit.Meter:
                    return metDiameter.meter;

                case LinearUnit.Kilometer:
                    return metDiameter.kilometer;

                default:
                    throw new ArgumentOutOfRangeException(nameof(linearUnit));
            }
        }

        /// <summary>Converts a <see cref="LinearUnit" /> to metric <see cref="elevationType" />.</summary>
        /// <param name="linearUnit">The linear unit.</param>
        /// <returns>The metric elevation unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The linear unit is out of range.</exception>
        private elevationType ToMetricElevationUnit(LinearUnit linearUnit)
        {
            // ElevationUnit follows the same rule: it ends up naming the unit that matches the
            // returned elevationType.
            this.ElevationUnit = linearUnit;

            switch (linearUnit)
            {
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Inch:
                case LinearUnit.Yard:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric distance unit. The value has been converted to meter instead.", LinearUnit.Meter, linearUnit);
                        this.ElevationUnit = LinearUnit.Meter;

                        return elevationType.meter;
                    }

                // Miles fall back to kilometer, unlike the other imperial units, which fall back
                // to meter. A mile value is therefore tagged with a kilometer-scale unit.
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric distance unit. The value has been converted to meter instead.", LinearUnit.Kilometer, linearUnit);
                        this.ElevationUnit = LinearUnit.Kilometer;

                        return elevationType.kilometer;
                    }

                // elevationType has no millimeter or centimeter member, so these fall back to
                // meter. The diameter, height, linear and width mappings keep millimeter and
                // centimeter.
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric elevation unit. The value has been converted to meter instead.", LinearUnit.Meter, linearUnit);
                        this.ElevationUnit = LinearUnit.Meter;

                        return elevationType.meter;
                    }

                case LinearUnit.Meter:
                    return elevationType.meter;

                case LinearUnit.Kilometer:
                    return elevationType.kilometer;

                default:
                    throw new ArgumentOutOfRangeException(nameof(linearUnit));
            }
        }

        /// <summary>Converts a <see cref="LinearUnit" /> to metric <see cref="metHeight" />.</summary>
        /// <param name="linearUnit">The linear unit.</param>
        /// <returns>The metric height unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The linear unit is out of range.</exception>
        private metHeight ToMetricHeightUnit(LinearUnit linearUnit)
        {
            // HeightUnit is overwritten only in the fallback branch, so it always matches the
            // returned metHeight.
            this.HeightUnit = linearUnit;

            switch (linearUnit)
            {
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Inch:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric distance unit. The value has been converted to meter instead.", LinearUnit.Meter, linearUnit);
                        this.HeightUnit = LinearUnit.Meter;

                        return metHeight.meter;
                    }

                case LinearUnit.Millimeter:
                    return metHeight.millimeter;

                case LinearUnit.Centimeter:
                    return metHeight.centimeter;

                case LinearUnit.Meter:
                    return metHeight.meter;

                case LinearUnit.Kilometer:
                    return metHeight.kilometer;

                default:
                    throw new ArgumentOutOfRangeException(nameof(linearUnit));
            }
        }

        /// <summary>Converts a <see cref="LinearUnit" /> to metric <see cref="metLinear" />.</summary>
        /// <param name="linearUnit">The linear unit.</param>
        /// <returns>The metric linear unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The linear unit is out of range.</exception>
        private metLinear ToMetricLinearUnit(LinearUnit linearUnit)
        {
            // LinearUnit is overwritten only in the fallback branch, so it always matches the
            // returned metLinear.
            this.LinearUnit = linearUnit;

            switch (linearUnit)
            {
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Inch:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric distance unit. The value has been converted to meter instead.", LinearUnit.Meter, linearUnit);
                        this.LinearUnit = LinearUnit.Meter;

                        return metLinear.meter;
                    }

                case LinearUnit.Millimeter:
                    return metLinear.millimeter;

                case LinearUnit.Centimeter:
                    return metLinear.centimeter;

                case LinearUnit.Meter:
                    return metLinear.meter;

                case LinearUnit.Kilometer:
                    return metLinear.kilometer;

                default:
                    throw new ArgumentOutOfRangeException(nameof(linearUnit));
            }
        }

        /// <summary>Converts a <see cref="PressureUnit" /> to metric <see cref="metPressure" />.</summary>
        /// <param name="pressureUnit">The pressure unit.</param>
        /// <returns>The metric pressure unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The pressure unit is out of range.</exception>
        private metPressure ToMetricPressureUnit(PressureUnit pressureUnit)
        {
            // PressureUnit is replaced by hectopascal when the requested unit has no metPressure
            // counterpart.
            this.PressureUnit = pressureUnit;

            switch (pressureUnit)
            {
                case PressureUnit.HectoPascal:
                    return metPressure.HPA;

                case PressureUnit.Millibar:
                    return metPressure.milliBars;

                case PressureUnit.MillimeterOfMercury:
                    return metPressure.millimeterHG;

                // Pascal, atmosphere and psi have no matching metPressure member here and are all
                // written as hectopascal.
#if OTHER_DOMAIN_VERSION
                case PressureUnit.Pascal:
                case PressureUnit.Atmosphere:
                case PressureUnit.PoundPerSquareInch:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric pressure unit. The value has been converted to hectopascal instead.", PressureUnit.HectoPascal, pressureUnit);
                        this.PressureUnit = PressureUnit.HectoPascal;

                        return metPressure.HPA;
                    }
#endif

                default:
                    throw new ArgumentOutOfRangeException(nameof(pressureUnit));
            }
        }

        /// <summary>Converts a <see cref="TemperatureUnit" /> to metric <see cref="metTemperature" />.</summary>
        /// <param name="temperatureUnit">The temperature unit.</param>
        /// <returns>The metric temperature unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The temperature unit is out of range.</exception>
        private metTemperature ToMetricTemperatureUnit(TemperatureUnit temperatureUnit)
        {
            // TemperatureUnit is replaced by Celsius when the requested unit has no metTemperature
            // counterpart.
            this.TemperatureUnit = temperatureUnit;

            switch (temperatureUnit)
            {
                case TemperatureUnit.Kelvin:
                    return metTemperature.kelvin;

                case TemperatureUnit.Celsius:
                    return metTemperature.celsius;

                // Fahrenheit has no metTemperature member and is written as Celsius.
                case TemperatureUnit.Fahrenheit:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric pressure unit. The value has been converted to hectopascal instead.", TemperatureUnit.Celsius, temperatureUnit);
                        this.TemperatureUnit = TemperatureUnit.Celsius;

                        return metTemperature.celsius;
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(temperatureUnit));
            }
        }

        /// <summary>Converts a <see cref="VolumeUnit" /> to metric <see cref="metVolume" />.</summary>
        /// <param name="volumeUnit">The volume unit.</param>
        /// <returns>The metric volume unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The volume unit is out of range.</exception>
        private metVolume ToMetricVolumeUnit(VolumeUnit volumeUnit)
        {
            // VolumeUnit is replaced by cubic meter when the requested unit has no metVolume
            // counterpart.
            this.VolumeUnit = volumeUnit;

            switch (volumeUnit)
            {
                case VolumeUnit.CubicMeter:
                    return metVolume.cubicMeter;

                // VolumeUnit.Hectare maps to metVolume.hectareMeter.
#if OTHER_DOMAIN_VERSION
                case VolumeUnit.Hectare:
                    return metVolume.hectareMeter;
#endif

                case VolumeUnit.Liter:
                    return metVolume.liter;

                // Every imperial and US volume unit falls back to cubic meter.
#if OTHER_DOMAIN_VERSION
                case VolumeUnit.CubicFeet:
                case VolumeUnit.CubicInch:
                case VolumeUnit.CubicMile:
                case VolumeUnit.CubicYard:
                case VolumeUnit.USGallonAlt:
                case VolumeUnit.USGallonLiq:
                case VolumeUnit.ImperialGallon:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric distance unit. The value has been converted to meter instead.", VolumeUnit.CubicMeter, volumeUnit);
                        this.VolumeUnit = VolumeUnit.CubicMeter;

                        return metVolume.cubicMeter;
                    }
#endif

                default:
                    throw new ArgumentOutOfRangeException(nameof(volumeUnit));
            }
        }

        /// <summary>Converts a <see cref="LinearUnit" /> to metric <see cref="metWidth" />.</summary>
        /// <param name="linearUnit">The linear unit.</param>
        /// <returns>The metric width unit.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The linear unit is out of range.</exception>
        private metWidth ToMetricWidthUnit(LinearUnit linearUnit)
        {
            // WidthUnit is overwritten only in the fallback branch, so it always matches the
            // returned metWidth.
            this.WidthUnit = linearUnit;

            switch (linearUnit)
            {
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.Inch:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                case LinearUnit.UsSurveyMile:
                    {
                        Logger.Info("The unit {0} could not be converted to a LandXML 1.2 metric distance unit. The value has been converted to meter instead.", LinearUnit.Meter, linearUnit);
                        this.WidthUnit = LinearUnit.Meter;

                        return metWidth.meter;
                    }

                case LinearUnit.Millimeter:
                    return metWidth.millimeter;

                case LinearUnit.Centimeter:
                    return metWidth.centimeter;

                case LinearUnit.Meter:
                    return metWidth.meter;

                case LinearUnit.Kilometer:
                    return metWidth.kilometer;

                default:
                    throw new ArgumentOutOfRangeException(nameof(linearUnit));
            }
        }

        /// <summary>Try to get a unique identifier from <see cref="ITechnicalPoint" />.</summary>
        /// <param name="technicalPoint">The <see cref="ITechnicalPoint" />.</param>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <returns><see langword="true" /> if a unique identifier could be retrieved; otherwise, <see langword="false" />.</returns>
        private bool TryGetUniqueId(ref ITechnicalPoint technicalPoint, out string uniqueId)
        {
            // A null point skips all lookups and returns false with an empty identifier.
            if (technicalPoint != null)
            {
                // An existing point reference is used first. In that case no CgPoints item is
                // added, so a point that is already referenced is not written twice.
                if (TryGetCgPointReference(ref technicalPoint, out uniqueId))
                {
                    return true;
                }

                // Only an IAbstractPoint can produce a new CgPoint. Any other technical point
                // without a reference ends with false.
                var abstractPoint = technicalPoint as IAbstractPoint;

                if (abstractPoint != null)
                {
                    var cgPoint = CreateCgPoint(technicalPoint, out uniqueId);

                    if (cgPoint != null)
                    {
                        // The identifier set by CreateCgPoint is replaced by the created point's
                        // name, which is the value that references resolve to.
                        uniqueId = cgPoint.name;

                        // The new CgPoints wraps exactly one point. Only the first code instance
                        // becomes a Feature. If CodeInstances is empty, FirstOrDefault passes null
                        // to CreateFeature. If CodeInstances is null, Feature is left null.
                        var cgPoints = new CgPoints
                                       {
                                           CgPoint = new List<CgPoint>
                                                     {
                                                         cgPoint
                                                     }.ToArray(),
                                           Feature = abstractPoint.CodeInstances != null ? new List<Feature>
                                                                                           {
                                                                                               CreateFeature(abstractPoint.CodeInstances.FirstOrDefault())
                                                                                           }.ToArray() : null
                                       };

                        // Each successful creation appends one CgPoints item to LandXmlItems.
                        LandXmlItems.Add(cgPoints);

                        return true;
                    }
                }
            }

            // This is reached for a null point, a point that is not an IAbstractPoint, or a null
            // result from CreateCgPoint. In each of these cases any identifier set earlier is
            // discarded.
            uniqueId = string.Empty;

            return false;
        }

        /// <summary>
        /// Creates a <see cref="Feature"/>.
        /// </summary>
        /// <param name="codeInstance">
        /// The <see cref="ICodeInstance"/>.
        /// </param>
        /// <returns>
        /// The <see cref="Feature"/>.
        /// </returns>
        private Feature CreateFeature(ICodeInstance codeInstance)
        {
            // The dictionary built from the code instance is turned into a Feature, with the
            // string "254" passed to ToFeature.
            return CreateFeatureDictionary(codeInstance).ToFeature(254.ToString());
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Creates a free code survey.
        /// </summary>
        /// <returns>
        /// The <see cref="Survey"/>.
        /// </returns>
        private Survey CreateFreeCodmiviLor()
        {
            // Free codes are ordered by CreationDate, so the survey items follow the order in
            // which the codes were created.
#if OTHER_DOMAIN_VERSION
            var freeCodes = DataContext.GetFiltered(DataContext.FreeCodes).OrderBy(f => f.CreationDate);
#endif

            // With no free codes after filtering, null is returned so that no empty survey is
            // produced.
            if (!freeCodes.Any())
            {
                return null;
            }

            // Only free codes with at least one Line or Polygon code definition contribute items.
            // If free codes exist but none qualify, the survey is still returned, with an empty
            // item array.
#if OTHER_DOMAIN_VERSION
            return new Survey().WithSurveyHeader(new SurveyHeader().WithName("Free Codes"))
                               .WithItems(freeCodes.Where(f => f.CodeInstances.Select(c => c.CodeDefinition).Any(d => d is Line || d is Polygon))
                                                   .SelectMany(CreatmiviLor)
                                                   .Cast<object>()
                                                   .ToArray());
#endif
        }
#endif
        #endregion
    }
}
