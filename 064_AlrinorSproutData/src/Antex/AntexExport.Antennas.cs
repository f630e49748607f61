/*
 * Writes a new .atx file: the header, then one block per calibration that has values. It then
 * reports where the file went and whether any antenna was written.
 */
namespace Alrinor.Sprout.Data.Antex
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Gnss;

    /// <summary>
    /// Writes the antennas, one block per calibration, into a .atx file after the ANTEX 1.4 header.
    /// </summary>
    internal sealed partial class AntexExport
    {
        public ExportResult ExportGNSSAntenna(IEnumerable<IGNSSAntenna> gnssAntennas)
        {
            var antennas = gnssAntennas.Where(a => a.Calibrations.Any(c => c.CalibrationValues != null)).ToList();
            using (var streamWriter = this.InitializeWriter(".atx"))
            {
                // The header's PCV type comes from the first calibration of the kept antennas;
                // when there is none, the enum's default value is written.
                var correctionKind = antennas.SelectMany(a => a.Calibrations).Select(c => c.CorrectionKind).FirstOrDefault();
                this.WriteHeader(streamWriter, "1.4", "M", correctionKind);
                foreach (var antenna in antennas)
                {
                    foreach (var calibration in antenna.Calibrations.Where(c => c.CalibrationValues != null))
                    {
                        this.WriteGNSSAntenna(streamWriter, antenna, calibration);
                    }
                }
            }

            // The file and its header are written even when no antenna qualifies; HasDataExported
            // is then false.
            return new ExportResult(this.Path, this.FileName) { DataFormat = "ANTEX", HasDataExported = antennas.Count > 0 };
        }
    }
}
