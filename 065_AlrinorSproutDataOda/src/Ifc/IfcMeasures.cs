/*
 * Looks up measure type names, stored as upper-case string constants, to find a display unit label
 * and an IfcPhysicalQuantity value. Each constant names one measure, and two case-insensitive sets
 * sort those names into a base group and a derived group, which are then merged. GetUnit and
 * GetIfcPhysicalQuantity each read one of two static dictionaries that share one key list. Neither
 * method consults the sets. Both methods return a fallback (an empty string or Undefined) instead
 * of throwing, whether the name is null, empty or unknown. All tables are built once, when the
 * class is first touched, and are only read afterwards.
 */
using Alrinor.Sprout.Dom.Bim;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.Oda.Ifc
{
  /// <summary>
  /// Holds static, read-only tables only, so it needs no instance and no call order. The first use
  /// of any member runs every field initializer below, in the order they are written.
  /// </summary>
  internal static class IfcMeasures
  {
    #region Constants

    /// <summary>
    /// Every constant is all upper-case, but each set and dictionary below compares with
    /// InvariantCultureIgnoreCase, so "IfcAreaMeasure" and "ifcareameasure" find the same entry.
    /// Being const, these strings are compiled into any caller that uses them.
    /// </summary>
    internal const string IfcAbsorbedDoseMeasure = "IFCABSORBEDDOSEMEASURE";
    internal const string IfcAccelerationMeasure = "IFCACCELERATIONMEASURE";
    internal const string IfcAmountOfSubstanceMeasure = "IFCAMOUNTOFSUBSTANCEMEASURE";
    internal const string IfcAngularVelocityMeasure = "IFCANGULARVELOCITYMEASURE";
    internal const string IfcAreaDensityMeasure = "IFCAREADENSITYMEASURE";
    internal const string IfcAreaMeasure = "IFCAREAMEASURE";
    internal const string IfcComplexNumber = "IFCCOMPLEXNUMBER";
    internal const string IfcCompoundPlaneAngleMeasure = "IFCCOMPOUNDPLANEANGLEMEASURE";
    internal const string IfcContextDependentMeasure = "IFCCONTEXTDEPENDENTMEASURE";
    internal const string IfcCountMeasure = "IFCCOUNTMEASURE";
    internal const string IfcCurvatureMeasure = "IFCCURVATUREMEASURE";
    internal const string IfcDescriptiveMeasure = "IFCDESCRIPTIVEMEASURE";
    internal const string IfcDoseEquivalentMeasure = "IFCDOSEEQUIVALENTMEASURE";
    internal const string IfcDynamicViscosityMeasure = "IFCDYNAMICVISCOSITYMEASURE";
    internal const string IfcElectricCapacitanceMeasure = "IFCELECTRICCAPACITANCEMEASURE";
    internal const string IfcElectricChargeMeasure = "IFCELECTRICCHARGEMEASURE";
    internal const string IfcElectricConductanceMeasure = "IFCELECTRICCONDUCTANCEMEASURE";
    internal const string IfcElectricCurrentMeasure = "IFCELECTRICCURRENTMEASURE";
    internal const string IfcElectricResistanceMeasure = "IFCELECTRICRESISTANCEMEASURE";
    internal const string IfcElectricVoltageMeasure = "IFCELECTRICVOLTAGEMEASURE";
    internal const string IfcEnergyMeasure = "IFCENERGYMEASURE";
    internal const string IfcForceMeasure = "IFCFORCEMEASURE";
    internal const string IfcFrequencyMeasure = "IFCFREQUENCYMEASURE";
    internal const string IfcHeatFluxDensityMeasure = "IFCHEATFLUXDENSITYMEASURE";
    internal const string IfcHeatingValueMeasure = "IFCHEATINGVALUEMEASURE";
    internal const string IfcIlluminanceMeasure = "IFCILLUMINANCEMEASURE";
    internal const string IfcInductanceMeasure = "IFCINDUCTANCEMEASURE";
    internal const string IfcIntegerCountRateMeasure = "IFCINTEGERCOUNTRATEMEASURE";
    internal const string IfcIonConcentrationMeasure = "IFCIONCONCENTRATIONMEASURE";
    internal const string IfcIsothermalMoistureCapacityMeasure = "IFCISOTHERMALMOISTURECAPACITYMEASURE";
    internal const string IfcKinematicViscosityMeasure = "IFCKINEMATICVISCOSITYMEASURE";
    /// <summary>
    /// Plain, positive and non-negative length measures all map to the label "mm" and to
    /// IfcPhysicalQuantity.Length. Area and volume, by contrast, map to "m2" and "m3".
    /// </summary>
    internal const string IfcLengthMeasure = "IFCLENGTHMEASURE";
    internal const string IfcLinearForceMeasure = "IFCLINEARFORCEMEASURE";
    internal const string IfcLinearMomentMeasure = "IFCLINEARMOMENTMEASURE";
    internal const string IfcLinearStiffnessMeasure = "IFCLINEARSTIFFNESSMEASURE";
    internal const string IfcLinearVelocityMeasure = "IFCLINEARVELOCITYMEASURE";
    internal const string IfcLuminousFluxMeasure = "IFCLUMINOUSFLUXMEASURE";
    internal const string IfcLuminousIntensityDistributionMeasure = "IFCLUMINOUSINTENSITYDISTRIBUTIONMEASURE";
    internal const string IfcLuminousIntensityMeasure = "IFCLUMINOUSINTENSITYMEASURE";
    internal const string IfcMagneticFluxDensityMeasure = "IFCMAGNETICFLUXDENSITYMEASURE";
    internal const string IfcMagneticFluxMeasure = "IFCMAGNETICFLUXMEASURE";
    internal const string IfcMassDensityMeasure = "IFCMASSDENSITYMEASURE";
    internal const string IfcMassFlowRateMeasure = "IFCMASSFLOWRATEMEASURE";
    internal const string IfcMassMeasure = "IFCMASSMEASURE";
    internal const string IfcMassPerLengthMeasure = "IFCMASSPERLENGTHMEASURE";
    internal const string IfcModulusOfElasticityMeasure = "IFCMODULUSOFELASTICITYMEASURE";
    internal const string IfcModulusOfLinearSubgradeReactionMeasure = "IFCMODULUSOFLINEARSUBGRADEREACTIONMEASURE";
    internal const string IfcModulusOfRotationalSubgradeReactionMeasure = "IFCMODULUSOFROTATIONALSUBGRADEREACTIONMEASURE";
    internal const string IfcModulusOfSubgradeReactionMeasure = "IFCMODULUSOFSUBGRADEREACTIONMEASURE";
    internal const string IfcMoistureDiffusivityMeasure = "IFCMOISTUREDIFFUSIVITYMEASURE";
    internal const string IfcMolecularWeightMeasure = "IFCMOLECULARWEIGHTMEASURE";
    internal const string IfcMomentOfInertiaMeasure = "IFCMOMENTOFINERTIAMEASURE";
    /// <summary>
    /// Belongs to the derived set but has no entry in either dictionary. GetUnit therefore returns
    /// an empty string for it, and GetIfcPhysicalQuantity returns Undefined.
    /// </summary>
    internal const string IfcMonetaryMeasure = "IFCMONETARYMEASURE";
    internal const string IfcNonNegativeLengthMeasure = "IFCNONNEGATIVELENGTHMEASURE";
    internal const string IfcNormalisedRatioMeasure = "IFCNORMALISEDRATIOMEASURE";
    internal const string IfcNumericMeasure = "IFCNUMERICMEASURE";
    internal const string IfcParameterValue = "IFCPARAMETERVALUE";
    internal const string IfcPhMeasure = "IFCPHMEASURE";
    internal const string IfcPlanarForceMeasure = "IFCPLANARFORCEMEASURE";
    internal const string IfcPlaneAngleMeasure = "IFCPLANEANGLEMEASURE";
    internal const string IfcPositiveLengthMeasure = "IFCPOSITIVELENGTHMEASURE";
    internal const string IfcPositivePlaneAngleMeasure = "IFCPOSITIVEPLANEANGLEMEASURE";
    /// <summary>
    /// Carries the same text as the constant on the next line. Whichever of the two is passed, it
    /// matches the same set entry.
    /// </summary>
    internal const string IfcPositiveRatioMeasure = "IFCPOSITIVERATIOMEASURE";
    /// <summary>
    /// Same string as IfcPositiveRatioMeasure. Only that name is used in the sets below, but the
    /// lookups go by the text, so this name would match identically.
    /// </summary>
    internal const string IfcPositiveRatiomMasure = "IFCPOSITIVERATIOMEASURE";
    internal const string IfcPowerMeasure = "IFCPOWERMEASURE";
    internal const string IfcPressureMeasure = "IFCPRESSUREMEASURE";
    internal const string IfcRadioActivityMeasure = "IFCRADIOACTIVITYMEASURE";
    internal const string IfcRatioMeasure = "IFCRATIOMEASURE";
    internal const string IfcRotationalFrequencyMeasure = "IFCROTATIONALFREQUENCYMEASURE";
    internal const string IfcRotationalMassMeasure = "IFCROTATIONALMASSMEASURE";
    internal const string IfcRotationalStiffnessMeasure = "IFCROTATIONALSTIFFNESSMEASURE";
    internal const string IfcSectionalAreaIntegralMeasure = "IFCSECTIONALAREAINTEGRALMEASURE";
    internal const string IfcSectionModulusMeasure = "IFCSECTIONMODULUSMEASURE";
    internal const string IfcShearModulusMeasure = "IFCSHEARMODULUSMEASURE";
    internal const string IfcSolidAngleMeasure = "IFCSOLIDANGLEMEASURE";
    internal const string IfcSoundPowerLevelMeasure = "IFCSOUNDPOWERLEVELMEASURE";
    internal const string IfcSoundPowerMeasure = "IFCSOUNDPOWERMEASURE";
    internal const string IfcSoundPressureLevelMeasure = "IFCSOUNDPRESSURELEVELMEASURE";
    internal const string IfcSoundPressureMeasure = "IFCSOUNDPRESSUREMEASURE";
    internal const string IfcSpecificHeatCapacityMeasure = "IFCSPECIFICHEATCAPACITYMEASURE";
    internal const string IfcTemperatureGradientMeasure = "IFCTEMPERATUREGRADIENTMEASURE";
    internal const string IfcTemperatureRateOfChangeMeasure = "IFCTEMPERATURERATEOFCHANGEMEASURE";
    internal const string IfcThermalAdmittanceMeasure = "IFCTHERMALADMITTANCEMEASURE";
    internal const string IfcThermalConductivityMeasure = "IFCTHERMALCONDUCTIVITYMEASURE";
    internal const string IfcThermalExpansionCoefficientMeasure = "IFCTHERMALEXPANSIONCOEFFICIENTMEASURE";
    internal const string IfcThermalResistanceMeasure = "IFCTHERMALRESISTANCEMEASURE";
    internal const string IfcThermalTransmittanceMeasure = "IFCTHERMALTRANSMITTANCEMEASURE";
    /// <summary>
    /// Mapped to the label "°C", while the temperature gradient and rate-of-change measures use
    /// "K/m" and "K/s". A caller that shows these labels side by side gets mixed temperature
    /// scales.
    /// </summary>
    internal const string IfcThermodynamicTemperatureMeasure = "IFCTHERMODYNAMICTEMPERATUREMEASURE";
    internal const string IfcTimeMeasure = "IFCTIMEMEASURE";
    internal const string IfcTorqueMeasure = "IFCTORQUEMEASURE";
    /// <summary>
    /// Appears in no set or dictionary below. Both lookup methods treat it like an unknown name and
    /// return an empty string or Undefined.
    /// </summary>
    internal const string IfcUserDefinedMeasure = "IFCUSERDEFINEDMEASURE";
    internal const string IfcVaporPermeabilityMeasure = "IFCVAPORPERMEABILITYMEASURE";
    internal const string IfcVolumeMeasure = "IFCVOLUMEMEASURE";
    /// <summary>
    /// Holds the same text as IfcVolumetricFlowRateMeasure on the next line. The tables are keyed
    /// by that text, so both names resolve to "m3/s" and VolumetricFlowRate.
    /// </summary>
    internal const string IfcVolumetricFlowrateMeasure = "IFCVOLUMETRICFLOWRATEMEASURE";
    internal const string IfcVolumetricFlowRateMeasure = "IFCVOLUMETRICFLOWRATEMEASURE";
    internal const string IfcWarpingConstantMeasure = "IFCWARPINGCONSTANTMEASURE";
    internal const string IfcWarpingMomentMeasure = "IFCWARPINGMOMENTMEASURE";

    #endregion

    #region Fields

    /// <summary>
    /// Derived measures, matched without regard to case. The collection initializer calls Add for
    /// each entry. On a HashSet, a repeated entry, even one differing only in case, is silently
    /// dropped (Add returns false) rather than raising an error at type initialization.
    /// </summary>
    private static readonly HashSet<string> IfcDerivedMeasureValues = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
    {
      IfcAbsorbedDoseMeasure,
      IfcAccelerationMeasure,
      IfcAngularVelocityMeasure,
      IfcAreaDensityMeasure,
      IfcCompoundPlaneAngleMeasure,
      IfcCurvatureMeasure,
      IfcDoseEquivalentMeasure,
      IfcDynamicViscosityMeasure,
      IfcElectricCapacitanceMeasure,
      IfcElectricChargeMeasure,
      IfcElectricConductanceMeasure,
      IfcElectricResistanceMeasure,
      IfcElectricVoltageMeasure,
      IfcEnergyMeasure,
      IfcForceMeasure,
      IfcFrequencyMeasure,
      IfcHeatFluxDensityMeasure,
      IfcHeatingValueMeasure,
      IfcIlluminanceMeasure,
      IfcInductanceMeasure,
      IfcIntegerCountRateMeasure,
      IfcIonConcentrationMeasure,
      IfcIsothermalMoistureCapacityMeasure,
      IfcKinematicViscosityMeasure,
      IfcLinearForceMeasure,
      IfcLinearMomentMeasure,
      IfcLinearStiffnessMeasure,
      IfcLinearVelocityMeasure,
      IfcLuminousFluxMeasure,
      IfcLuminousIntensityDistributionMeasure,
      IfcMagneticFluxDensityMeasure,
      IfcMagneticFluxMeasure,
      IfcMassDensityMeasure,
      IfcMassFlowRateMeasure,
      IfcMassPerLengthMeasure,
      IfcModulusOfElasticityMeasure,
      IfcModulusOfLinearSubgradeReactionMeasure,
      IfcModulusOfRotationalSubgradeReactionMeasure,
      IfcModulusOfSubgradeReactionMeasure,
      IfcMoistureDiffusivityMeasure,
      IfcMolecularWeightMeasure,
      IfcMomentOfInertiaMeasure,
      IfcMonetaryMeasure,
      IfcPhMeasure,
      IfcPlanarForceMeasure,
      IfcPowerMeasure,
      IfcPressureMeasure,
      IfcRadioActivityMeasure,
      IfcRotationalFrequencyMeasure,
      IfcRotationalMassMeasure,
      IfcRotationalStiffnessMeasure,
      IfcSectionModulusMeasure,
      IfcSectionalAreaIntegralMeasure,
      IfcShearModulusMeasure,
      IfcSoundPowerLevelMeasure,
      IfcSoundPowerMeasure,
      IfcSoundPressureLevelMeasure,
      IfcSoundPressureMeasure,
      IfcSpecificHeatCapacityMeasure,
      IfcTemperatureGradientMeasure,
      IfcTemperatureRateOfChangeMeasure,
      IfcThermalAdmittanceMeasure,
      IfcThermalConductivityMeasure,
      IfcThermalExpansionCoefficientMeasure,
      IfcThermalResistanceMeasure,
      IfcThermalTransmittanceMeasure,
      IfcTorqueMeasure,
      IfcVaporPermeabilityMeasure,
      IfcVolumetricFlowRateMeasure,
      IfcWarpingConstantMeasure,
      IfcWarpingMomentMeasure
    };

    /// <summary>
    /// Base measures. Nine of these (positive ratio, count, numeric, parameter value, descriptive,
    /// ratio, context-dependent, normalised ratio, complex number) have no key in either dictionary
    /// below. For them, GetUnit yields an empty string and GetIfcPhysicalQuantity yields Undefined.
    /// </summary>
    private static readonly HashSet<string> IfcMeasureValues = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
    {
      IfcVolumeMeasure,
      IfcAreaMeasure,
      IfcThermodynamicTemperatureMeasure,
      IfcSolidAngleMeasure,
      IfcPositiveRatioMeasure,
      IfcCountMeasure,
      IfcPositivePlaneAngleMeasure,
      IfcPlaneAngleMeasure,
      IfcNumericMeasure,
      IfcParameterValue,
      IfcMassMeasure,
      IfcPositiveLengthMeasure,
      IfcLengthMeasure,
      IfcElectricCurrentMeasure,
      IfcDescriptiveMeasure,
      IfcRatioMeasure,
      IfcContextDependentMeasure,
      IfcTimeMeasure,
      IfcAmountOfSubstanceMeasure,
      IfcLuminousIntensityMeasure,
      IfcNormalisedRatioMeasure,
      IfcComplexNumber,
      IfcNonNegativeLengthMeasure
    };

    /// <summary>
    /// Merges the two sets into one case-insensitive set; the constructor drops any name that
    /// appears in both. This works only because both source sets are declared above it: static
    /// field initializers run in textual order. If this field were moved above either set, that set
    /// would still be null here, and Concat would throw during type initialization.
    /// </summary>
    private static readonly HashSet<string> Measures = new HashSet<string>(IfcMeasureValues.Concat(IfcDerivedMeasureValues),
                                                                           StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// Maps a measure name to the unit label returned by GetUnit. The collection initializer calls
    /// Dictionary.Add for each pair, so adding a key that already exists (ignoring case) throws.
    /// That error would surface as a TypeInitializationException on the first use of any member of
    /// this class. Several labels contain non-ASCII characters such as "·", "Ω" and "°", and
    /// callers receive them exactly as written here.
    /// </summary>
    private static readonly Dictionary<string, string> MeasuresToUnits =
    new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
    {
      {IfcVolumeMeasure, "m3"},
      {IfcAreaMeasure, "m2"},
      {IfcThermodynamicTemperatureMeasure, "°C"},
      {IfcSolidAngleMeasure, "sr"},
      {IfcPositivePlaneAngleMeasure, "rad"},
      {IfcPlaneAngleMeasure, "rad"},
      {IfcMassMeasure, "kg"},
      {IfcPositiveLengthMeasure, "mm"},
      {IfcLengthMeasure, "mm"},
      {IfcElectricCurrentMeasure, "A"},
      {IfcTimeMeasure, "s"},
      {IfcAmountOfSubstanceMeasure, "mol"},
      {IfcLuminousIntensityMeasure, "cd"},
      {IfcNonNegativeLengthMeasure, "mm"},
      {IfcAbsorbedDoseMeasure, "Gy"},
      {IfcAccelerationMeasure, "m/s2"},
      {IfcAngularVelocityMeasure, "rad/s"},
      {IfcAreaDensityMeasure, "kg/m2"},
      {IfcCompoundPlaneAngleMeasure, "°"},
      {IfcCurvatureMeasure, "rad/m"},
      {IfcDoseEquivalentMeasure, "Sv"},
      {IfcDynamicViscosityMeasure, "Pa·s"},
      {IfcElectricCapacitanceMeasure, "F"},
      {IfcElectricChargeMeasure, "C"},
      {IfcElectricConductanceMeasure, "S"},
      {IfcElectricResistanceMeasure, "Ω"},
      {IfcElectricVoltageMeasure, "V"},
      {IfcEnergyMeasure, "J"},
      {IfcForceMeasure, "N"},
      {IfcFrequencyMeasure, "Hz"},
      {IfcHeatFluxDensityMeasure, "W/m2"},
      {IfcHeatingValueMeasure, "J/kg"},
      {IfcIlluminanceMeasure, "lx"},
      {IfcInductanceMeasure, "H"},
      {IfcIntegerCountRateMeasure, "1/s"},
      {IfcIonConcentrationMeasure, "mol/m3"},
      {IfcIsothermalMoistureCapacityMeasure, "m3/kg"},
      {IfcKinematicViscosityMeasure, "m2/s"},
      {IfcLinearForceMeasure, "N/m"},
      {IfcLinearMomentMeasure, "N·m/m"},
      {IfcLinearStiffnessMeasure, "N/m"},
      {IfcLinearVelocityMeasure, "m/s"},
      {IfcLuminousFluxMeasure, "lm"},
      {IfcLuminousIntensityDistributionMeasure, "cd"},
      {IfcMagneticFluxDensityMeasure, "T"},
      {IfcMagneticFluxMeasure, "Wb"},
      {IfcMassDensityMeasure, "kg/m3"},
      {IfcMassFlowRateMeasure, "kg/s"},
      {IfcMassPerLengthMeasure, "kg/m"},
      {IfcModulusOfElasticityMeasure, "N/m2"},
      {IfcModulusOfLinearSubgradeReactionMeasure, "N/m2"},
      {IfcModulusOfRotationalSubgradeReactionMeasure, "N·m/(m·rad)"},
      {IfcModulusOfSubgradeReactionMeasure, "N/m3"},
      {IfcMoistureDiffusivityMeasure, "m3/s"},
      {IfcMolecularWeightMeasure, "kg/mol"},
      {IfcMomentOfInertiaMeasure, "m4"},
      {IfcPhMeasure, "pH"},
      {IfcPlanarForceMeasure, "N/m2"},
      {IfcPowerMeasure, "W"},
      {IfcPressureMeasure, "kPa"},
      {IfcRadioActivityMeasure, "Bq"},
      {IfcRotationalFrequencyMeasure, "1/s"},
      {IfcRotationalMassMeasure, "kg·m2"},
      {IfcRotationalStiffnessMeasure, "N·m/rad"},
      {IfcSectionModulusMeasure, "m3"},
      {IfcSectionalAreaIntegralMeasure, "m5"},
      {IfcShearModulusMeasure, "N/m2"},
      {IfcSoundPowerLevelMeasure, "dB"},
      {IfcSoundPowerMeasure, "W"},
      {IfcSoundPressureLevelMeasure, "dB"},
      {IfcSoundPressureMeasure, "dB"},
      {IfcSpecificHeatCapacityMeasure, "J/kg·K"},
      {IfcTemperatureGradientMeasure, "K/m"},
      {IfcTemperatureRateOfChangeMeasure, "K/s"},
      {IfcThermalAdmittanceMeasure, "W/m2·K"},
      {IfcThermalConductivityMeasure, "W/m·K"},
      {IfcThermalExpansionCoefficientMeasure, "1/K"},
      {IfcThermalResistanceMeasure, "m·K/W"},
      {IfcThermalTransmittanceMeasure, "W/m2·K"},
      {IfcTorqueMeasure, "N·m"},
      {IfcVaporPermeabilityMeasure, "kg/s·m·Pa"},
      {IfcVolumetricFlowRateMeasure, "m3/s"},
      {IfcWarpingConstantMeasure, "m6"},
      {IfcWarpingMomentMeasure, "mm3·mm3"}
    };

    /// <summary>
    /// Maps a measure name to the enum value returned by GetIfcPhysicalQuantity. Its keys are
    /// exactly the keys of MeasuresToUnits, listed in the same order. If the two are kept in step,
    /// every measure has either both a unit and a quantity or neither. Several keys share a value:
    /// the plain and positive plane angle measures both give PlaneAngle, and the three length
    /// measures all give Length. The same rule on duplicate keys at type initialization applies
    /// here.
    /// </summary>
    private static readonly Dictionary<string, IfcPhysicalQuantity> MeasuresToIfcPhysicalQuantity =
      new Dictionary<string, IfcPhysicalQuantity>(StringComparer.InvariantCultureIgnoreCase)
    {
      {IfcVolumeMeasure, IfcPhysicalQuantity.Volume},
      {IfcAreaMeasure, IfcPhysicalQuantity.Area},
      {IfcThermodynamicTemperatureMeasure, IfcPhysicalQuantity.Temperature},
      {IfcSolidAngleMeasure, IfcPhysicalQuantity.SolidAngle},
      {IfcPositivePlaneAngleMeasure, IfcPhysicalQuantity.PlaneAngle},
      {IfcPlaneAngleMeasure, IfcPhysicalQuantity.PlaneAngle},
      {IfcMassMeasure, IfcPhysicalQuantity.Mass},
      {IfcPositiveLengthMeasure, IfcPhysicalQuantity.Length},
      {IfcLengthMeasure, IfcPhysicalQuantity.Length},
      {IfcElectricCurrentMeasure, IfcPhysicalQuantity.ElectricCurrent},
      {IfcTimeMeasure, IfcPhysicalQuantity.Time},
      {IfcAmountOfSubstanceMeasure, IfcPhysicalQuantity.AmountOfSubstance},
      {IfcLuminousIntensityMeasure, IfcPhysicalQuantity.LuminousIntensity},
      {IfcNonNegativeLengthMeasure, IfcPhysicalQuantity.Length},
      {IfcAbsorbedDoseMeasure, IfcPhysicalQuantity.AbsorbedDose},
      {IfcAccelerationMeasure, IfcPhysicalQuantity.Acceleration},
      {IfcAngularVelocityMeasure, IfcPhysicalQuantity.AngularVelocity},
      {IfcAreaDensityMeasure, IfcPhysicalQuantity.AreaDensity},
      {IfcCompoundPlaneAngleMeasure, IfcPhysicalQuantity.CompoundPlaneAngle},
      {IfcCurvatureMeasure, IfcPhysicalQuantity.Curvature},
      {IfcDoseEquivalentMeasure, IfcPhysicalQuantity.DoseEquivalent},
      {IfcDynamicViscosityMeasure, IfcPhysicalQuantity.DynamicViscosity},
      {IfcElectricCapacitanceMeasure, IfcPhysicalQuantity.ElectricCapacitance},
      {IfcElectricChargeMeasure, IfcPhysicalQuantity.ElectricCharge},
      {IfcElectricConductanceMeasure, IfcPhysicalQuantity.ElectricConductance},
      {IfcElectricResistanceMeasure, IfcPhysicalQuantity.ElectricResistance},
      {IfcElectricVoltageMeasure, IfcPhysicalQuantity.ElectricvVoltage},
      {IfcEnergyMeasure, IfcPhysicalQuantity.Energy},
      {IfcForceMeasure, IfcPhysicalQuantity.Force},
      {IfcFrequencyMeasure, IfcPhysicalQuantity.Frequency},
      {IfcHeatFluxDensityMeasure, IfcPhysicalQuantity.HeatFluxDensity},
      {IfcHeatingValueMeasure, IfcPhysicalQuantity.HeatingValue},
      {IfcIlluminanceMeasure, IfcPhysicalQuantity.Illuminance},
      {IfcInductanceMeasure, IfcPhysicalQuantity.Inductance},
      {IfcIntegerCountRateMeasure, IfcPhysicalQuantity.IntegerCountRate},
      {IfcIonConcentrationMeasure, IfcPhysicalQuantity.IonConcentration},
      {IfcIsothermalMoistureCapacityMeasure, IfcPhysicalQuantity.IsothermalMoistureCapacity},
      {IfcKinematicViscosityMeasure, IfcPhysicalQuantity.KinematicViscosity},
      {IfcLinearForceMeasure, IfcPhysicalQuantity.LinearForce},
      {IfcLinearMomentMeasure, IfcPhysicalQuantity.LinearMoment},
      {IfcLinearStiffnessMeasure, IfcPhysicalQuantity.LinearStiffness},
      {IfcLinearVelocityMeasure, IfcPhysicalQuantity.LinearVelocity},
      {IfcLuminousFluxMeasure, IfcPhysicalQuantity.LuminousFlux},
      {IfcLuminousIntensityDistributionMeasure, IfcPhysicalQuantity.LuminousIntensityDistribution},
      {IfcMagneticFluxDensityMeasure, IfcPhysicalQuantity.MagneticFluxDensity},
      {IfcMagneticFluxMeasure, IfcPhysicalQuantity.MagneticFlux},
      {IfcMassDensityMeasure, IfcPhysicalQuantity.MassDensity},
      {IfcMassFlowRateMeasure, IfcPhysicalQuantity.MassFlowRate},
      {IfcMassPerLengthMeasure, IfcPhysicalQuantity.MassPerLength},
      {IfcModulusOfElasticityMeasure, IfcPhysicalQuantity.ModulusOfElasticity},
      {IfcModulusOfLinearSubgradeReactionMeasure, IfcPhysicalQuantity.ModulusOfLinearSubgradeReaction},
      {IfcModulusOfRotationalSubgradeReactionMeasure, IfcPhysicalQuantity.ModulusOfRotationalSubgradeReaction},
      {IfcModulusOfSubgradeReactionMeasure, IfcPhysicalQuantity.ModulusOfSubgradeReaction},
      {IfcMoistureDiffusivityMeasure, IfcPhysicalQuantity.MoistureDiffusivity},
      {IfcMolecularWeightMeasure, IfcPhysicalQuantity.MolecularWeight},
      {IfcMomentOfInertiaMeasure, IfcPhysicalQuantity.MomentOfInertia},
      {IfcPhMeasure, IfcPhysicalQuantity.Ph},
      {IfcPlanarForceMeasure, IfcPhysicalQuantity.PlanarForce},
      {IfcPowerMeasure, IfcPhysicalQuantity.Power},
      {IfcPressureMeasure, IfcPhysicalQuantity.Pressure},
      {IfcRadioActivityMeasure, IfcPhysicalQuantity.RadioActivity},
      {IfcRotationalFrequencyMeasure, IfcPhysicalQuantity.RotationalFrequency},
      {IfcRotationalMassMeasure, IfcPhysicalQuantity.RotationalMass},
      {IfcRotationalStiffnessMeasure, IfcPhysicalQuantity.RotationalStiffness},
      {IfcSectionModulusMeasure, IfcPhysicalQuantity.SectionModulus},
      {IfcSectionalAreaIntegralMeasure, IfcPhysicalQuantity.SectionaAreaIntegral},
      {IfcShearModulusMeasure, IfcPhysicalQuantity.ShearModulus},
      {IfcSoundPowerLevelMeasure, IfcPhysicalQuantity.SoundPowerLevel},
      {IfcSoundPowerMeasure, IfcPhysicalQuantity.SoundPower},
      {IfcSoundPressureLevelMeasure, IfcPhysicalQuantity.SoundPressureLevel},
      {IfcSoundPressureMeasure, IfcPhysicalQuantity.SoundPressure},
      {IfcSpecificHeatCapacityMeasure, IfcPhysicalQuantity.SpecificHeatCapacity},
      {IfcTemperatureGradientMeasure, IfcPhysicalQuantity.TemperatureGradient},
      {IfcTemperatureRateOfChangeMeasure, IfcPhysicalQuantity.TemperatureRateOfChange},
      {IfcThermalAdmittanceMeasure, IfcPhysicalQuantity.ThermalAdmittance},
      {IfcThermalConductivityMeasure, IfcPhysicalQuantity.ThermalConductance},
      {IfcThermalExpansionCoefficientMeasure, IfcPhysicalQuantity.ThermalExpansionCoefficient},
      {IfcThermalResistanceMeasure, IfcPhysicalQuantity.ThermalResistance},
      {IfcThermalTransmittanceMeasure, IfcPhysicalQuantity.ThermalTransmittance},
      {IfcTorqueMeasure, IfcPhysicalQuantity.Torque},
      {IfcVaporPermeabilityMeasure, IfcPhysicalQuantity.VaporPermeability},
      {IfcVolumetricFlowRateMeasure, IfcPhysicalQuantity.VolumetricFlowRate},
      {IfcWarpingConstantMeasure, IfcPhysicalQuantity.WarpingConstant},
      {IfcWarpingMomentMeasure, IfcPhysicalQuantity.WarpingMoment}
    };

    #endregion

    #region Methods

    /// <summary>
    /// Finds the physical quantity for a measure name, ignoring case. For example,
    /// "IfcPositivePlaneAngleMeasure" returns PlaneAngle, while "IFCRATIOMEASURE", which has no
    /// entry, returns Undefined.
    /// </summary>
    internal static IfcPhysicalQuantity GetIfcPhysicalQuantity(string measure)
    {
      IfcPhysicalQuantity ifcPhysicalQuantity;
      // The null-or-empty test runs first because Dictionary.TryGetValue throws
      // ArgumentNullException for a null key. Thanks to the short-circuit, null and empty input
      // return Undefined without touching the dictionary.
      if (string.IsNullOrEmpty(measure) || !MeasuresToIfcPhysicalQuantity.TryGetValue(measure, out ifcPhysicalQuantity))
        return IfcPhysicalQuantity.Undefined;
      // This point is reached only when TryGetValue succeeded, so the out variable holds a value
      // taken from the dictionary.
      return ifcPhysicalQuantity;
    }

    /// <summary>
    /// Returns the unit label for a measure name, ignoring case. For example, "ifcpressuremeasure"
    /// returns "kPa" and "IFCLENGTHMEASURE" returns "mm". A name without an entry, such as
    /// "IFCCOUNTMEASURE", returns an empty string, never null.
    /// </summary>
    internal static string GetUnit(string measure)
    {
      string unit;
      // The test mirrors GetIfcPhysicalQuantity. It returns before the lookup on null, which
      // TryGetValue would reject with an exception, and on empty input. Any miss falls back to an
      // empty string.
      if (string.IsNullOrEmpty(measure) || !MeasuresToUnits.TryGetValue(measure, out unit))
        return string.Empty;
      // The unit string comes straight from MeasuresToUnits, including any non-ASCII characters in
      // it.
      return unit;
    }

    #endregion
  }
}
