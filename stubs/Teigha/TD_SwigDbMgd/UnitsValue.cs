// Stand-in for UnitsValue from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public enum UnitsValue
    {
        kUnitsUndefined,
        kUnitsInches,
        kUnitsFeet,
        kUnitsMiles,
        kUnitsMillimeters,
        kUnitsCentimeters,
        kUnitsMeters,
        kUnitsKilometers,
        kUnitsYards,
        kUnitsMicroinches,
        kUnitsMils,
        kUnitsAngstroms,
        kUnitsNanometers,
        kUnitsMicrons,
        kUnitsDecimeters,
        kUnitsDekameters,
        kUnitsHectometers,
        kUnitsGigameters,
        kUnitsAstronomical,
        kUnitsLightYears,
        kUnitsParsecs,
    }
}
