/*
 * Converts a GSI survey file into an XML document in two passes. ConvertToXml reads every line
 * through ReadWords, which parses the blank-separated words into a map from word index to value
 * and converts numbers at once with ToRadians or ToMeters. Lines that fail are logged and dropped.
 * The kept maps are then written in file order by WriteTpsBlock or WriteLevelBlock, which copy the
 * prepared strings into attributes, mostly through WriteElement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Tools.Converter.Gsi
{
    /// <summary>
    /// Turns a GSI file (lines of fixed word blocks, GSI8: 16 characters, GSI16: 24 characters) into an AlrinorXml 1.0
    /// document. A word is the word index (2 digits, 3 for the level staff readings 330-336 and their sums 57x), info characters whose last
    /// one is the unit, the sign and the data. Angles are written in radians, lengths in meters.
    /// </summary>
    public static class Conversion
    {
        private const string Namespace = "http://www.alrinor-geosystems.com/AlrinorXml/1.0";

        /// <summary>
        /// Writes the AlrinorXml document and a log of the lines that were skipped. False when the GSI file is missing or
        /// holds no line that could be read.
        /// </summary>
        /// <param name="gsiFileName">The GSI file.</param>
        /// <param name="xmlFileName">The AlrinorXml file to write.</param>
        /// <param name="logFileName">The conversion log to write.</param>
        /// <param name="fileType">Whether the file holds total station or level data.</param>
        /// <param name="unit">The unit of lengths whose word gives no unit.</param>
        public static bool ConvertToXml(string gsiFileName, string xmlFileName, string logFileName, GsiFileType fileType, LinearUnit unit)
        {
            // A missing file returns before anything is written, so neither the XML nor the log is
            // created.
            if (string.IsNullOrEmpty(gsiFileName) || !File.Exists(gsiFileName))
            {
                return false;
            }

            var log = new List<string>();
            var blocks = new List<KeyValuePair<int, Dictionary<int, string>>>();
            var lines = File.ReadAllLines(gsiFileName);
            for (var lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                var words = ReadWords(lines[lineIndex], unit);
                if (words == null)
                {
                    log.Add(string.Format(CultureInfo.InvariantCulture, "Line {0} skipped: {1}", lineIndex + 1, lines[lineIndex]));
                    continue;
                }

                blocks.Add(new KeyValuePair<int, Dictionary<int, string>>(lineIndex + 1, words));
            }

            // Once the file exists, the XML is written even when no line was read, leaving an
            // empty job, and false is returned afterwards.
            using (var writer = XmlWriter.Create(xmlFileName, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("AlrinorXml", Namespace);
                writer.WriteAttributeString("Source", fileType == GsiFileType.Level ? "GsiLevel" : "GsiTps");
                writer.WriteStartElement("Job", Namespace);
                writer.WriteAttributeString("Name", Path.GetFileNameWithoutExtension(gsiFileName));
                // Level files wrap their measurements in Application and Line elements named after
                // the file; TPS blocks go straight into the Job.
                if (fileType == GsiFileType.Level)
                {
                    writer.WriteStartElement("Application", Namespace);
                    writer.WriteStartElement("Line", Namespace);
                    writer.WriteAttributeString("Name", Path.GetFileNameWithoutExtension(gsiFileName));
                }

                foreach (var block in blocks)
                {
                    if (fileType == GsiFileType.Level)
                    {
                        WriteLevelBlock(writer, block.Value);
                    }
                    else
                    {
                        WriteTpsBlock(writer, block.Value);
                    }
                }

                writer.WriteEndDocument();
            }

            // The summary counts all lines, blank ones included, for example "8 of 10 lines
            // converted."
            log.Add(string.Format(CultureInfo.InvariantCulture, "{0} of {1} lines converted.", blocks.Count, lines.Length));
            if (!string.IsNullOrEmpty(logFileName))
            {
                File.WriteAllLines(logFileName, log);
            }

            return blocks.Count > 0;
        }

        /// <summary>
        /// The words of one line by word index, their values already in meters, radians or text; null when the line
        /// holds no word or a word that can't be read.
        /// </summary>
        private static Dictionary<int, string> ReadWords(string line, LinearUnit unit)
        {
            var words = new Dictionary<int, string>();
            // A leading '*' is dropped before splitting on blanks. An empty line yields no word,
            // so it is reported as skipped.
            foreach (var word in line.TrimStart('*').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var signIndex = word.IndexOfAny(new[] { '+', '-' });
                // The sign must come after the two index digits and at least four info characters,
                // and data must follow it. Any bad word rejects the whole line, not just that
                // word.
                if (signIndex < 6 || word.Length <= signIndex + 1 || !char.IsDigit(word[0]) || !char.IsDigit(word[1]))
                {
                    return null;
                }

                // The level staff readings (330-336) and their sums (57x) carry a third index digit.
                var index = int.Parse(word.Substring(0, 2), CultureInfo.InvariantCulture);
                // Only 33 and 57 are widened, and only when the third character is a digit:
                // "331.08+..." is index 331, while "33..08+..." stays 33, the height difference.
                if ((index == 33 || index == 57) && char.IsDigit(word[2]))
                {
                    index = index * 10 + (word[2] - '0');
                }

                // Leading zeros are stripped from the data; all zeros leave an empty string, which
                // is read as "0" below.
                var data = word.Substring(signIndex + 1).TrimStart('0');
                var negative = word[signIndex] == '-';
                var unitCode = word[signIndex - 1];
                // Indexes 11, 41-49 and 71-79 are kept as text, so "110001+0000A110" stores "A110"
                // under 11; the sign and unit of these words are ignored.
                if (index == 11 || (index >= 41 && index <= 49) || (index >= 71 && index <= 79))
                {
                    words[index] = data.Length == 0 ? "0" : data;
                    continue;
                }

                long number;
                // NumberStyles.None accepts only digits, so a letter, a point or a value beyond
                // the range of long makes the whole line fail.
                if (!long.TryParse(data.Length == 0 ? "0" : data, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                {
                    return null;
                }

                // Only 21 and 22 are angles; every other numeric word is scaled as a length.
                var value = index == 21 || index == 22 ? ToRadians(number, unitCode) : ToMeters(number, unitCode, unit);
                // The sign is applied after conversion, and "R" writes a round-trip form:
                // "31..00-00012345" becomes "-12.345".
                words[index] = ((negative ? -1 : 1) * value).ToString("R", CultureInfo.InvariantCulture);
            }

            return words.Count == 0 ? null : words;
        }

        private static double ToRadians(long number, char unitCode)
        {
            switch (unitCode)
            {
                case '3':
                    // Code 3 is hundred-thousandths of a degree, so 9000000 is 90 degrees, or
                    // pi/2.
                    return number / 100000.0 * System.Math.PI / 180.0;
                case '4':
                    // Code 4 packs degrees, minutes and tenths of seconds: 9030150 gives 90 +
                    // 30/60 + 15.0/3600 = 90.50417 degrees, about 1.5796 rad. The first term uses
                    // integer division.
                    var degrees = number / 100000 + (number / 1000 % 100) / 60.0 + (number % 1000) / 10.0 / 3600.0;
                    return degrees * System.Math.PI / 180.0;
                case '5':
                    // Code 5 is ten-thousandths of a mil on a 6400-mil circle, so 16000000 is 1600
                    // mil, or pi/2.
                    return number / 10000.0 * 2.0 * System.Math.PI / 6400.0;
                default:
                    // Any other code is read as hundred-thousandths of a gon, so 10000000 is 100
                    // gon, or pi/2.
                    return number / 100000.0 * System.Math.PI / 200.0;
            }
        }

        private static double ToMeters(long number, char unitCode, LinearUnit unit)
        {
            switch (unitCode)
            {
                case '0':
                    // Code 0 is millimetres, so 12345 is 12.345 m.
                    return number / 1000.0;
                case '1':
                    // Code 1 is thousandths of an international foot, so 12345 gives 3.762756 m.
                    return number / 1000.0 * 0.3048;
                case '6':
                    // Code 6 is tenths of a millimetre; code 7 is the same scale in feet.
                    return number / 10000.0;
                case '7':
                    return number / 10000.0 * 0.3048;
                case '8':
                    // Code 8 is hundredths of a millimetre, so 12345 is 0.12345 m.
                    return number / 100000.0;
                default:
                    // Any other code falls back to the caller's unit in thousandths: a foot is
                    // 0.3048 m, a US survey foot is 1200/3937 m (about 0.3048006), and anything
                    // else is metres.
                    var factor = unit == LinearUnit.Foot ? 0.3048 : unit == LinearUnit.UsSurveyFoot ? 1200.0 / 3937.0 : 1.0;
                    return number / 1000.0 * factor;
            }
        }

        private static void WriteTpsBlock(XmlWriter writer, Dictionary<int, string> words)
        {
            string pointId;
            words.TryGetValue(11, out pointId);
            // A line can yield up to three elements, in the order station, measurement, point,
            // each written only when one of its trigger words is present.
            if (words.ContainsKey(84) || words.ContainsKey(85) || words.ContainsKey(86) || words.ContainsKey(88))
            {
                WriteElement(writer, "TpsStation", pointId, words, new[] { 84, 85, 86, 88 }, new[] { "Easting", "Northing", "HeightOrtho", "InstrumentHeight" });
            }

            if (words.ContainsKey(21) || words.ContainsKey(22) || words.ContainsKey(31) || words.ContainsKey(32))
            {
                // Words 33 and 87 are written with a measurement but cannot start one on their
                // own.
                WriteElement(writer, "TpsMeasurement", pointId, words, new[] { 21, 22, 31, 32, 33, 87 },
                    new[] { "HzCircle", "VerticalAngle", "SlopeDistance", "HorizontalDistance", "HeightDifference", "ReflectorHeight" });
            }

            if (words.ContainsKey(81) || words.ContainsKey(82) || words.ContainsKey(83))
            {
                WriteElement(writer, "Point", pointId, words, new[] { 81, 82, 83 }, new[] { "Easting", "Northing", "HeightOrtho" });
            }
        }

        private static void WriteLevelBlock(XmlWriter writer, Dictionary<int, string> words)
        {
            string pointId;
            words.TryGetValue(11, out pointId);
            // Each reading present becomes its own Measurement, written in this order with the
            // type at the same position, so 331 is B1 and 330 is Intermediate.
            var readings = new[] { 331, 332, 335, 336, 333, 330 };
            var types = new[] { "B1", "F1", "B2", "F2", "Intermediate", "Intermediate" };
            for (var i = 0; i < readings.Length; i++)
            {
                string reading;
                if (words.TryGetValue(readings[i], out reading))
                {
                    writer.WriteStartElement("Measurement", Namespace);
                    writer.WriteAttributeString("PointId", pointId ?? string.Empty);
                    writer.WriteAttributeString("Type", types[i]);
                    writer.WriteAttributeString("StaffReading", reading);
                    string distance;
                    // Word 32 is repeated on every measurement of the line.
                    if (words.TryGetValue(32, out distance))
                    {
                        writer.WriteAttributeString("Distance", distance);
                    }

                    writer.WriteEndElement();
                }
            }

            if (words.ContainsKey(83))
            {
                WriteElement(writer, "Point", pointId, words, new[] { 83 }, new[] { "HeightOrtho" });
            }
        }

        private static void WriteElement(XmlWriter writer, string name, string pointId, Dictionary<int, string> words, int[] indexes, string[] attributes)
        {
            writer.WriteStartElement(name, Namespace);
            // PointId is always written, empty when the line had no word 11; other attributes
            // appear only for words that are present.
            writer.WriteAttributeString("PointId", pointId ?? string.Empty);
            for (var i = 0; i < indexes.Length; i++)
            {
                string value;
                if (words.TryGetValue(indexes[i], out value))
                {
                    writer.WriteAttributeString(attributes[i], value);
                }
            }

            writer.WriteEndElement();
        }
    }
}
