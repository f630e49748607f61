/*
 * Maps the HeXml 19 linear unit values meter, feet, link and chain to the matching linear export
 * units, one to one.
 */
using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Converts linear units from the HeXml 19 xsd to SPROUT linear units.
    /// </summary>
    internal sealed class LinearExportUnitFromHeXml19Converter : GeodeticDomainConverter<LinearExportUnit, LinearUnitType>
    {
        protected override LinearExportUnit ConvertSingle(LinearUnitType sourceValue)
        {
            switch (sourceValue)
            {
                case LinearUnitType.meter:
                    return LinearExportUnit.Metre;
                case LinearUnitType.feet:
                    return LinearExportUnit.Foot;
                case LinearUnitType.link:
                    return LinearExportUnit.Link;
                case LinearUnitType.chain:
                    return LinearExportUnit.Chain;
                // Any value outside these four cases throws an ArgumentException instead of
                // falling back to a default unit, so a file with an unknown linear unit stops the
                // conversion.
                default:
                    throw new ArgumentException("No conversion possible");
            }
        }
    }
}
