/*
 * Parses a YUMA almanac file into GPS almanacs line by line. Each asterisk line starts a new
 * almanac, and each following "Key: value" line fills one of its fields, chosen by the key's
 * upper-cased text. All almanacs are returned in one message group that shares the import's
 * DataSource.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Data.Yuma
{
    /// <summary>
    /// Reads a YUMA almanac: one block of "Key: value" lines per GPS satellite, opened by a line of asterisks
    /// (ID, Health, Eccentricity, Time of Applicability, Orbital Inclination, Rate of Right Ascen, SQRT(A),
    /// Right Ascen at Week, Argument of Perigee, Mean Anom, Af0, Af1, week).
    /// </summary>
    internal sealed partial class YumaAlmanacDataImport
    {
        public ImportResult ImportGNSSAlmanac(string fileName, out IList<IGNSSMessageGroup> gnssMessageGroups)
        {
            // The importer's Name also serves as the data format.
            var dataSource = new DataSource
            {
                Name = Path.GetFileNameWithoutExtension(fileName),
                OriginalFilename = fileName,
                DataFormat = Name
            };
            var result = new ImportResult { DataSource = dataSource };
            var almanacs = new List<IGpsAlmanac>();
            GpsAlmanac almanac = null;
            foreach (var rawLine in File.ReadLines(fileName))
            {
                var line = rawLine.Trim();
                // The almanac is added to the list at once, so a block cut short at the end of the
                // file is still returned with the fields it has.
                if (line.StartsWith("*", StringComparison.Ordinal))
                {
                    almanac = new GpsAlmanac();
                    almanacs.Add(almanac);
                    continue;
                }

                // Lines before the first asterisk line, and blank lines, are ignored.
                if (almanac == null || line.Length == 0)
                {
                    continue;
                }

                // The key is the text before the first colon, so "Rate of Right Ascen(r/s)"
                // becomes RATE OF RIGHT ASCEN(R/S).
                var key = line.Split(':')[0].Trim().ToUpperInvariant();
                byte byteValue = 0;
                ushort ushortValue = 0;
                double value = double.NaN;
                // ID, Health and week are read as integers. When that parse fails, the double
                // parse below may still succeed, but SetValue knows none of these keys, so the
                // line changes nothing.
                if (key == "ID" && TryParseByte(line, ref byteValue))
                {
                    almanac.SvId = byteValue;
                }
                else if (key == "HEALTH" && TryParseUInt16(line, ref ushortValue))
                {
                    almanac.Health = ushortValue;
                }
                else if (key == "WEEK" && TryParseUInt16(line, ref ushortValue))
                {
                    almanac.WN = ushortValue;
                }
                else if (TryParseDouble(line, ref value))
                {
                    SetValue(almanac, key, value);
                }
            }

            // A file without any asterisk line is rejected, so the out list is set only on
            // success.
            if (almanacs.Count == 0)
            {
                throw new InvalidDataException("No YUMA almanac entry in " + fileName);
            }

            var gnssMessageGroup = new GNSSMessageGroup { DataSource = dataSource, GpsAlmanac = almanacs };
            gnssMessageGroups = new List<IGNSSMessageGroup> { gnssMessageGroup };
            return result;
        }

        private static void SetValue(GpsAlmanac almanac, string key, double value)
        {
            // Prefix matching lets a unit in parentheses follow the name. Toa is cast to an
            // integer, so 589824.0 becomes 589824, and keys not listed here are ignored.
            if (key.StartsWith("ECCENTRICITY", StringComparison.Ordinal)) almanac.Eccentricity = value;
            else if (key.StartsWith("TIME OF APPLICABILITY", StringComparison.Ordinal)) almanac.Toa = (uint)value;
            else if (key.StartsWith("ORBITAL INCLINATION", StringComparison.Ordinal)) almanac.I0 = value;
            else if (key.StartsWith("RATE OF RIGHT ASCEN", StringComparison.Ordinal)) almanac.OmegaDot = value;
            else if (key.StartsWith("SQRT(A)", StringComparison.Ordinal)) almanac.SqrtA = value;
            else if (key.StartsWith("RIGHT ASCEN AT WEEK", StringComparison.Ordinal)) almanac.Omega0 = value;
            else if (key.StartsWith("ARGUMENT OF PERIGEE", StringComparison.Ordinal)) almanac.ArgPerigee = value;
            else if (key.StartsWith("MEAN ANOM", StringComparison.Ordinal)) almanac.M0 = value;
            else if (key.StartsWith("AF0", StringComparison.Ordinal)) almanac.Af0 = value;
            else if (key.StartsWith("AF1", StringComparison.Ordinal)) almanac.Af1 = value;
        }
    }
}
