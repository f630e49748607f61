/*
 * Converts GNSS antenna data both ways between an XML model and the Gnss domain model. The XML
 * model uses Specified flags and space-separated strings for frequencies. Each public
 * CreateGNSSAntenna entry point checks the antenna and its IGS name, then descends through
 * calibrations, per-frequency calibration values, offsets and correction grids, using a private
 * overload pair for each level and direction. An optional number becomes NaN in the domain model,
 * and NaN turns back into a cleared Specified flag when writing; a missing date uses
 * DateTime.MinValue. All members are static and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Dom.Gnss.Xml
{
    /// <summary>
    /// Declared abstract and holding only static members, so it is used through its static
    /// conversion methods and never instantiated directly.
    /// </summary>
    public abstract class GNSSAntennaFactory
    {
        /// <summary>
        /// Reads an XML antenna into a domain antenna. Returns null for a null input or an empty
        /// IGSName. Otherwise it copies the name, converts every calibration, and calls
        /// MakeReadOnly only after the calibrations have been added.
        /// </summary>
        public static Gnss.GNSSAntenna CreateGNSSAntenna(GNSSAntenna gnssAntennaXml)
        {
            if (gnssAntennaXml == null)
            {
                return null;
            }

            // An antenna without an IGS name yields null rather than a partly filled object; the
            // writing direction applies the same rule.
            if (string.IsNullOrEmpty(gnssAntennaXml.IGSName))
            {
                return null;
            }

            Gnss.GNSSAntenna gnssAntenna = new Gnss.GNSSAntenna()
            {
                IGSName = gnssAntennaXml.IGSName
            };

            // The list overload returns an empty list when Calibration is null, so AddRange always
            // receives a non-null sequence.
            gnssAntenna.Calibrations.AddRange(ToGNSSAntennaCalibration(gnssAntennaXml.Calibration));

            // This must stay the last step before returning, after the name and calibrations are
            // set.
            gnssAntenna.MakeReadOnly();

            return gnssAntenna;
        }

        /// <summary>
        /// Writes a domain antenna into the XML model, mirroring the reading overload: null input
        /// or an empty IGSName returns null.
        /// </summary>
        public static GNSSAntenna CreateGNSSAntenna(Gnss.GNSSAntenna gnssAntenna)
        {
            if (gnssAntenna == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(gnssAntenna.IGSName))
            {
                return null;
            }

            GNSSAntenna gnssAntennaXml = new GNSSAntenna();

            gnssAntennaXml.IGSName = gnssAntenna.IGSName;

            // The list overload always returns a list, possibly empty, so Calibration is never
            // null here even when the domain antenna has no calibrations.
            gnssAntennaXml.Calibration = ToGNSSAntennaCalibration(gnssAntenna.Calibrations).ToArray();

            return gnssAntennaXml;
        }

        /// <summary>
        /// Maps the XML calibration method to the domain enum member of the same name. Any value
        /// outside the six listed members, such as an integer cast to the enum, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static Gnss.AntennaCalibrationMethod ToAntennaCalibrationMethod(Xml.AntennaCalibrationMethod antennaCalibrationMethod)
        {
            switch (antennaCalibrationMethod)
            {
                case Xml.AntennaCalibrationMethod.Unknown:
                    return Gnss.AntennaCalibrationMethod.Unknown;
                case Xml.AntennaCalibrationMethod.Chamber:
                    return Gnss.AntennaCalibrationMethod.Chamber;
                case Xml.AntennaCalibrationMethod.Field:
                    return Gnss.AntennaCalibrationMethod.Field;
                case Xml.AntennaCalibrationMethod.Robot:
                    return Gnss.AntennaCalibrationMethod.Robot;
                case Xml.AntennaCalibrationMethod.Copied:
                    return Gnss.AntennaCalibrationMethod.Copied;
                case Xml.AntennaCalibrationMethod.Converted:
                    return Gnss.AntennaCalibrationMethod.Converted;
                default:
                    break;
            }

            throw new ArgumentOutOfRangeException("antennaCalibrationMethod");
        }

        /// <summary>
        /// Reverse of the mapping above; it also throws for a value that matches none of the six
        /// members.
        /// </summary>
        private static Xml.AntennaCalibrationMethod ToAntennaCalibrationMethod(Gnss.AntennaCalibrationMethod antennaCalibrationMethod)
        {
            switch (antennaCalibrationMethod)
            {
                case Gnss.AntennaCalibrationMethod.Unknown:
                    return Xml.AntennaCalibrationMethod.Unknown;
                case Gnss.AntennaCalibrationMethod.Chamber:
                    return Xml.AntennaCalibrationMethod.Chamber;
                case Gnss.AntennaCalibrationMethod.Field:
                    return Xml.AntennaCalibrationMethod.Field;
                case Gnss.AntennaCalibrationMethod.Robot:
                    return Xml.AntennaCalibrationMethod.Robot;
                case Gnss.AntennaCalibrationMethod.Copied:
                    return Xml.AntennaCalibrationMethod.Copied;
                case Gnss.AntennaCalibrationMethod.Converted:
                    return Xml.AntennaCalibrationMethod.Converted;
                default:
                    break;
            }

            throw new ArgumentOutOfRangeException("antennaCalibrationMethod");
        }

        /// <summary>
        /// Maps the correction kind one to one by name. A value outside Unknown, Absolute and
        /// Relative throws ArgumentOutOfRangeException.
        /// </summary>
        private static Gnss.AntennaCorrectionKind ToAntennaCorrectionKind(Xml.AntennaCorrectionKind antennaCorrectionKind)
        {
            switch (antennaCorrectionKind)
            {
                case Xml.AntennaCorrectionKind.Unknown:
                    return Gnss.AntennaCorrectionKind.Unknown;
                case Xml.AntennaCorrectionKind.Absolute:
                    return Gnss.AntennaCorrectionKind.Absolute;
                case Xml.AntennaCorrectionKind.Relative:
                    return Gnss.AntennaCorrectionKind.Relative;
                default:
                    break;
            }

            throw new ArgumentOutOfRangeException("antennaCorrectionKind");
        }

        /// <summary>
        /// Reverse of the correction kind mapping, with the same throwing rule.
        /// </summary>
        private static Xml.AntennaCorrectionKind ToAntennaCorrectionKind(Gnss.AntennaCorrectionKind antennaCorrectionKind)
        {
            switch (antennaCorrectionKind)
            {
                case Gnss.AntennaCorrectionKind.Unknown:
                    return Xml.AntennaCorrectionKind.Unknown;
                case Gnss.AntennaCorrectionKind.Absolute:
                    return Xml.AntennaCorrectionKind.Absolute;
                case Gnss.AntennaCorrectionKind.Relative:
                    return Xml.AntennaCorrectionKind.Relative;
                default:
                    break;
            }

            throw new ArgumentOutOfRangeException("antennaCorrectionKind");
        }

        /// <summary>
        /// Builds the per-frequency dictionary of a calibration. A null input returns null, not an
        /// empty dictionary, so a domain calibration can carry null CalibrationValues.
        /// </summary>
        private static IDictionary<Gnss.GNSSFrequency, IGNSSAntennaFrequencyCalibration> ToCalibrationValues(IEnumerable<GNSSAntennaCalibrationValue> gnssAntennaCalibrationValues)
        {
            if (gnssAntennaCalibrationValues == null)
            {
                return null;
            }

            var gnssFrequencyAntennaCalibrations = new Dictionary<Gnss.GNSSFrequency, IGNSSAntennaFrequencyCalibration>();

            foreach (var gnssAntennaCalibrationValue in gnssAntennaCalibrationValues)
            {
                // The frequency key is parsed from the XML strings, so values whose strings differ
                // can still produce equal keys; for example "L1 L2" and "L2 L1" both give L1|L2.
                var gnssFrequency = ToGNSSFrequency(gnssAntennaCalibrationValue.GNSSFrequency);

                var gnssFrequencyAntennaCalibration = ToGNSSAntennaFrequencyCalibration(gnssAntennaCalibrationValue.GNSSAntennaFrequencyCalibration);

                // TryAdd keeps the first value for a key and ignores later ones. When two XML
                // values map to the same frequency, only the earlier one survives.
                gnssFrequencyAntennaCalibrations.TryAdd(gnssFrequency, gnssFrequencyAntennaCalibration);
            }

            return gnssFrequencyAntennaCalibrations;
        }

        /// <summary>
        /// Writes each dictionary entry as an XML calibration value. It converts the key through
        /// the string mapping and the value through the offset and grid conversion.
        /// </summary>
        private static IEnumerable<GNSSAntennaCalibrationValue> ToCalibrationValues(IEnumerable<KeyValuePair<Gnss.GNSSFrequency, IGNSSAntennaFrequencyCalibration>> gnssAntennaCalibrationValues)
        {
            if (gnssAntennaCalibrationValues == null)
            {
                return null;
            }

            // Projection is lazy and runs only when the caller enumerates it. A null input yields
            // null.
            return gnssAntennaCalibrationValues.Select(gnssAntennaCalibrationValue => new GNSSAntennaCalibrationValue()
            {
                GNSSFrequency = ToGNSSFrequency(gnssAntennaCalibrationValue.Key),
                GNSSAntennaFrequencyCalibration = ToGNSSAntennaFrequencyCalibration(gnssAntennaCalibrationValue.Value),
            });
        }

        /// <summary>
        /// Reads one frequency's offsets and correction grid. A null input returns null. An East,
        /// North or Up whose Specified flag is false becomes NaN, so a missing offset stays
        /// distinguishable from an offset of 0.
        /// </summary>
        private static IGNSSAntennaFrequencyCalibration ToGNSSAntennaFrequencyCalibration(GNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibrationXml)
        {
            if (gnssAntennaFrequencyCalibrationXml == null)
            {
                return null;
            }

            Gnss.GNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibration = new Gnss.GNSSAntennaFrequencyCalibration()
            {
                East = gnssAntennaFrequencyCalibrationXml.EastSpecified ? gnssAntennaFrequencyCalibrationXml.East : double.NaN,
                North = gnssAntennaFrequencyCalibrationXml.NorthSpecified ? gnssAntennaFrequencyCalibrationXml.North : double.NaN,
                Up = gnssAntennaFrequencyCalibrationXml.UpSpecified ? gnssAntennaFrequencyCalibrationXml.Up : double.NaN,
                Corrections = ToCorrections(gnssAntennaFrequencyCalibrationXml.Corrections),
            };

            return gnssAntennaFrequencyCalibration;
        }

        /// <summary>
        /// Reverse of the reading overload: each Specified flag is set from the value not being
        /// NaN. The raw value is still assigned when it is NaN, and the cleared flag keeps it out
        /// of the output. A read followed by a write therefore keeps missing offsets missing.
        /// </summary>
        private static Xml.GNSSAntennaFrequencyCalibration ToGNSSAntennaFrequencyCalibration(IGNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibration)
        {
            if (gnssAntennaFrequencyCalibration == null)
            {
                return null;
            }

            Xml.GNSSAntennaFrequencyCalibration gnssAntennaFrequencyCalibrationXml = new Xml.GNSSAntennaFrequencyCalibration() {
                East = gnssAntennaFrequencyCalibration.East,
                EastSpecified = !double.IsNaN(gnssAntennaFrequencyCalibration.East),
                North = gnssAntennaFrequencyCalibration.North,
                NorthSpecified = !double.IsNaN(gnssAntennaFrequencyCalibration.North),
                Up = gnssAntennaFrequencyCalibration.Up,
                UpSpecified = !double.IsNaN(gnssAntennaFrequencyCalibration.Up),
                Corrections = ToCorrections(gnssAntennaFrequencyCalibration.Corrections)
            };

            return gnssAntennaFrequencyCalibrationXml;
        }

        #region Corrections

        /// <summary>
        /// Turns a rectangular domain grid into dense XML rows. Row i gets id i and cell j gets id
        /// j, so a 2 by 3 grid gives rows 0 and 1, each holding cells 0, 1 and 2. Each value passes
        /// through ToDistanceInUnit with LinearUnit.Meter.
        /// </summary>
        private static RowType[] ToCorrections(double[,] corrections)
        {
            if (corrections == null)
            {
                return null;
            }

            // GetLength(0) gives the row count and GetLength(1) the cell count of every row. A
            // grid with zero columns produces rows with empty Cell arrays.
            var rows = new RowType[corrections.GetLength(0)];

            for (int i = 0; i < rows.Length; i++)
            {
                // A new cell array is made for each row, so no rows share an array.
                var cells = new CellType[corrections.GetLength(1)];

                for (int j = 0; j < cells.Length; j++)
                {
                    cells[j] = new CellType()
                    {
                        id = j,
                        Value = corrections[i, j].ToDistanceInUnit(LinearUnit.Meter),
                    };
                }

                rows[i] = new RowType()
                {
                    id = i,
                    Cell = cells,
                };
            }

            return rows;
        }

        /// <summary>
        /// Reads XML rows back into a rectangular grid. It validates every id before allocating. An
        /// empty but non-null array makes Max throw InvalidOperationException, because Max has no
        /// element to work on.
        /// </summary>
        private static double[,] ToCorrections(RowType[] correctionsXml)
        {
            if (correctionsXml == null)
            {
                return null;
            }

            // The longest Cell array sets the upper bound for cell ids. With rows of 3 and 5
            // cells, maxCellCount is 5, and ids 0 to 4 are accepted in either row.
            int maxCellCount = correctionsXml.Max(row => row.Cell == null ? 0 : row.Cell.Length);

            foreach (var row in correctionsXml)
            {
                // A row id must lie from 0 to the row count minus one. Three rows may use ids 0, 1
                // and 2, and an id of 3 throws.
                if (row.id < 0 || row.id >= correctionsXml.Length)
                {
                    throw new ArgumentOutOfRangeException("correctionsXml");
                }

                // A cell id must be below maxCellCount. The check runs per row, but the bound
                // comes from the longest row, so a short row may use high ids.
                if (row.Cell != null && row.Cell.Any(cell => cell.id < 0 || cell.id >= maxCellCount))
                {
                    throw new ArgumentOutOfRangeException("correctionsXml");
                }
            }

            // Size is the highest row id plus one by the highest cell id plus one, so ids may be
            // sparse and cells never named stay 0. Example: rows with ids 0 and 2 whose cells
            // reach id 4 give a 3 by 5 grid. A row whose Cell is null or empty adds no columns,
            // as the loops above and below skip such rows.
            var corrections = new double[correctionsXml.Max(row => row.id) + 1, correctionsXml.Max(row => row.Cell == null || row.Cell.Length == 0 ? -1 : row.Cell.Max(cell => cell.id)) + 1];

            // Cells are written at their ids, not their array positions. When two rows or two
            // cells share an id, the later one in document order overwrites the earlier value.
            for (int i = 0; i < correctionsXml.Length; i++)
            {
                var row = correctionsXml[i];

                // A row with a null Cell array contributes nothing and its grid row keeps zeros;
                // the validation above lets such rows through.
                if (row.Cell == null)
                {
                    continue;
                }

                for (int j = 0; j < row.Cell.Length; j++)
                {
                    var cell = row.Cell[j];

                    // The value passes through ToDistance with LinearUnit.Meter, the call used on
                    // this side of the grid conversion.
                    corrections[row.id, cell.id] = cell.Value.ToDistance(LinearUnit.Meter);
                }
            }

            return corrections;
        }

        #endregion

        #region GNSSFrequency

        /// <summary>
        /// Writes a domain frequency as two strings, each the ToString name of a single XML enum
        /// member. The mappings below turn a domain Unknown into "Automatic" and an unmatched value
        /// into "Unknown".
        /// </summary>
        private static GNSSFrequency ToGNSSFrequency(Gnss.GNSSFrequency gnssFrequency)
        {
            GNSSFrequency gnssFrequencyXml = new GNSSFrequency();

            // Enum ToString yields the member name, for example "GPS". These names match the
            // tokens recognized when the string is read back.
            gnssFrequencyXml.SatelliteSystem = ToSatelliteSystem(gnssFrequency.System).ToString();
            gnssFrequencyXml.FrequencyBand = ToFrequencyBand(gnssFrequency.FrequencyBand).ToString();

            return gnssFrequencyXml;
        }

        /// <summary>
        /// Parses both strings back into a domain frequency. Each string may list several
        /// space-separated tokens, which are combined with bitwise OR.
        /// </summary>
        private static Gnss.GNSSFrequency ToGNSSFrequency(GNSSFrequency gnssFrequencyXml)
        {
            return new Gnss.GNSSFrequency(ToSatelliteSystem(gnssFrequencyXml.SatelliteSystem), ToFrequencyBand(gnssFrequencyXml.FrequencyBand));
        }

        #endregion

        #region FrequencyBand

        /// <summary>
        /// The parameter is an object but is cast to string. A null value passes the cast, while a
        /// non-string value throws InvalidCastException. Tokens are combined with OR, so "L1 L5"
        /// gives L1|L5. Unrecognized tokens add nothing, so "L1 X" gives L1.
        /// </summary>
        private static Gnss.FrequencyBand ToFrequencyBand(object frequencyBandtypes)
        {
            Gnss.FrequencyBand frequencyBand = Gnss.FrequencyBand.Unknown;

            // A null or empty string returns Unknown here, before ToFrequencyBandTypes is reached,
            // because that method returns null for such input and the foreach below would fail on
            // it.
            if (string.IsNullOrEmpty((string)frequencyBandtypes))
            {
                return frequencyBand;
            }

            foreach (var frequencyBandtype in ToFrequencyBandTypes(frequencyBandtypes))
            {
                frequencyBand |= ToFrequencyBand(frequencyBandtype);
            }

            return frequencyBand;
        }

        /// <summary>
        /// Both Unknown and Automatic become the domain Unknown, so reading does not keep the
        /// difference between them.
        /// </summary>
        private static Gnss.FrequencyBand ToFrequencyBand(Xml.FrequencyBandType frequencyBandtype)
        {
            switch (frequencyBandtype)
            {
                case Xml.FrequencyBandType.Unknown:
                    return Gnss.FrequencyBand.Unknown;
                case Xml.FrequencyBandType.Automatic:
                    return Gnss.FrequencyBand.Unknown;
                case Xml.FrequencyBandType.L1:
                    return Gnss.FrequencyBand.L1;
                case Xml.FrequencyBandType.L2:
                    return Gnss.FrequencyBand.L2;
                case Xml.FrequencyBandType.L5:
                    return Gnss.FrequencyBand.L5;
                case Xml.FrequencyBandType.E5b:
                    return Gnss.FrequencyBand.E5b;
                case Xml.FrequencyBandType.E5ab:
                    return Gnss.FrequencyBand.E5ab;
                case Xml.FrequencyBandType.E6:
                    return Gnss.FrequencyBand.E6;
                default:
                    break;
            }

            throw new ArgumentOutOfRangeException("frequencyBandtype");
        }

        /// <summary>
        /// A domain Unknown is written as Automatic. Any value matching no case, including combined
        /// bands, falls back to Unknown instead of throwing. For example, "L1 L2" reads as L1|L2,
        /// is written back as "Unknown", and reads again as Unknown.
        /// </summary>
        private static Xml.FrequencyBandType ToFrequencyBand(Gnss.FrequencyBand frequencyBand)
        {
            switch (frequencyBand)
            {
                case Gnss.FrequencyBand.Unknown:
                    return Xml.FrequencyBandType.Automatic;
                case Gnss.FrequencyBand.L1:
                    return Xml.FrequencyBandType.L1;
                case Gnss.FrequencyBand.L2:
                    return Xml.FrequencyBandType.L2;
                case Gnss.FrequencyBand.L5:
                    return Xml.FrequencyBandType.L5;
                case Gnss.FrequencyBand.E5b:
                    return Xml.FrequencyBandType.E5b;
                case Gnss.FrequencyBand.E5ab:
                    return Xml.FrequencyBandType.E5ab;
                case Gnss.FrequencyBand.E6:
                    return Xml.FrequencyBandType.E6;
                default:
                    break;
            }

            return Xml.FrequencyBandType.Unknown;
        }

        /// <summary>
        /// Split with no arguments splits on whitespace, and repeated spaces yield empty tokens
        /// that fall to the default case. Matching is case-sensitive, so "l1" is ignored like any
        /// other unknown token.
        /// </summary>
        private static IEnumerable<Xml.FrequencyBandType> ToFrequencyBandTypes(object frequencyBandtype)
        {
            if (string.IsNullOrEmpty((string)frequencyBandtype))
            {
                return null;
            }

            List<Xml.FrequencyBandType> frequencyBandTypes = new List<Xml.FrequencyBandType>();

            foreach (var frequency in ((string)frequencyBandtype).Split())
            {
                switch (frequency)
                {
                    case "Unknown":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.Unknown);
                        break;
                    case "Automatic":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.Automatic);
                        break;
                    case "L1":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.L1);
                        break;
                    case "L2":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.L2);
                        break;
                    case "L5":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.L5);
                        break;
                    case "E5b":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.E5b);
                        break;
                    case "E5ab":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.E5ab);
                        break;
                    case "E6":
                        frequencyBandTypes.Add(Xml.FrequencyBandType.E6);
                        break;
                    default:
                        break;
                }
            }

            return frequencyBandTypes;
        }

        #endregion

        #region SatelliteSystem

        /// <summary>
        /// Same procedure as the band parser: the input is cast to string, null or empty gives
        /// Unknown, and each recognized token is OR-ed in. For example, "GPS Galileo" gives
        /// GPS|Galileo.
        /// </summary>
        private static Gnss.SatelliteSystem ToSatelliteSystem(object satelliteSystemTypes)
        {
            Gnss.SatelliteSystem satelliteSystem = Gnss.SatelliteSystem.Unknown;

            if (string.IsNullOrEmpty((string)satelliteSystemTypes))
            {
                return satelliteSystem;
            }

            foreach (var satelliteSystemType in ToSatelliteSystemTypes(satelliteSystemTypes))
            {
                satelliteSystem |= ToSatelliteSystem(satelliteSystemType);
            }

            return satelliteSystem;
        }

        /// <summary>
        /// Unknown, None and Automatic all collapse to the domain Unknown. A value outside the nine
        /// listed members throws ArgumentOutOfRangeException.
        /// </summary>
        private static Gnss.SatelliteSystem ToSatelliteSystem(Xml.SatelliteSystemType satelliteSystemType)
        {
            switch (satelliteSystemType)
            {
                case Xml.SatelliteSystemType.Unknown:
                    return Gnss.SatelliteSystem.Unknown;
                case Xml.SatelliteSystemType.None:
                    return Gnss.SatelliteSystem.Unknown;
                case Xml.SatelliteSystemType.Automatic:
                    return Gnss.SatelliteSystem.Unknown;
                case Xml.SatelliteSystemType.GPS:
                    return Gnss.SatelliteSystem.GPS;
                case Xml.SatelliteSystemType.Glonass:
                    return Gnss.SatelliteSystem.Glonass;
                case Xml.SatelliteSystemType.Galileo:
                    return Gnss.SatelliteSystem.Galileo;
                case Xml.SatelliteSystemType.Beidou:
                    return Gnss.SatelliteSystem.Beidou;
                case Xml.SatelliteSystemType.QZSS:
                    return Gnss.SatelliteSystem.QZSS;
                case Xml.SatelliteSystemType.SBAS:
                    return Gnss.SatelliteSystem.SBAS;
                default:
                    break;
            }

            throw new ArgumentOutOfRangeException("satelliteSystem");
        }

        /// <summary>
        /// A domain Unknown is written as Automatic, and each single system maps to its own member.
        /// The GPS, Glonass and Galileo combinations are listed explicitly but give Unknown, which
        /// is what the fallback also gives for combinations such as GPS|Beidou.
        /// </summary>
        private static Xml.SatelliteSystemType ToSatelliteSystem(Gnss.SatelliteSystem satelliteSystem)
        {
            switch (satelliteSystem)
            {
                case Gnss.SatelliteSystem.Unknown:
                    return Xml.SatelliteSystemType.Automatic;
                case Gnss.SatelliteSystem.GPS:
                    return Xml.SatelliteSystemType.GPS;
                case Gnss.SatelliteSystem.Glonass:
                    return Xml.SatelliteSystemType.Glonass;
                case Gnss.SatelliteSystem.GPS | Gnss.SatelliteSystem.Glonass:
                    return Xml.SatelliteSystemType.Unknown;
                case Gnss.SatelliteSystem.Galileo:
                    return Xml.SatelliteSystemType.Galileo;
                case Gnss.SatelliteSystem.GPS | Gnss.SatelliteSystem.Galileo:
                    return Xml.SatelliteSystemType.Unknown;
                case Gnss.SatelliteSystem.Glonass | Gnss.SatelliteSystem.Galileo:
                    return Xml.SatelliteSystemType.Unknown;
                case Gnss.SatelliteSystem.GPS | Gnss.SatelliteSystem.Glonass | Gnss.SatelliteSystem.Galileo:
                    return Xml.SatelliteSystemType.Unknown;
                case Gnss.SatelliteSystem.Beidou:
                    return Xml.SatelliteSystemType.Beidou;
                case Gnss.SatelliteSystem.QZSS:
                    return Xml.SatelliteSystemType.QZSS;
                case Gnss.SatelliteSystem.SBAS:
                    return Xml.SatelliteSystemType.SBAS;
                default:
                    break;
            }

            return Xml.SatelliteSystemType.Unknown;
        }

        /// <summary>
        /// Tokenizes on whitespace like the band parser, case-sensitively. Unlike bands, "None" is
        /// accepted here; unrecognized tokens are skipped.
        /// </summary>
        private static IEnumerable<Xml.SatelliteSystemType> ToSatelliteSystemTypes(object satelliteSystemType)
        {
            if (string.IsNullOrEmpty((string)satelliteSystemType))
            {
                return null;
            }

            List<Xml.SatelliteSystemType> satelliteSystemTypes = new List<Xml.SatelliteSystemType>();

            foreach (var satellitSystem in ((string)satelliteSystemType).Split())
            {
                switch (satellitSystem)
                {
                    case "Unknown":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.Unknown);
                        break;
                    case "None":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.None);
                        break;
                    case "Automatic":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.Automatic);
                        break;
                    case "GPS":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.GPS);
                        break;
                    case "Glonass":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.Glonass);
                        break;
                    case "Galileo":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.Galileo);
                        break;
                    case "Beidou":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.Beidou);
                        break;
                    case "QZSS":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.QZSS);
                        break;
                    case "SBAS":
                        satelliteSystemTypes.Add(Xml.SatelliteSystemType.SBAS);
                        break;
                    default:
                        break;
                }
            }

            return satelliteSystemTypes;
        }

        #endregion

        #region Calibration

        /// <summary>
        /// Always returns a list, empty when the input is null. Each element is converted, and a
        /// null element converts to null before it is passed to AddIfNotNull.
        /// </summary>
        private static IEnumerable<IGNSSAntennaCalibration> ToGNSSAntennaCalibration(IEnumerable<GNSSAntennaCalibration> gnssAntennaCalibrationsXml)
        {
            List<IGNSSAntennaCalibration> gnssAntennaCalibrations = new List<IGNSSAntennaCalibration>();

            if (gnssAntennaCalibrationsXml != null)
            {
                foreach (var gnssAntennaCalibration in gnssAntennaCalibrationsXml)
                {
                    gnssAntennaCalibrations.AddIfNotNull(ToGNSSAntennaCalibration(gnssAntennaCalibration));
                }
            }

            return gnssAntennaCalibrations;
        }

        /// <summary>
        /// Writing counterpart of the list conversion, with the same null handling and a non-null
        /// list always returned.
        /// </summary>
        private static IEnumerable<Xml.GNSSAntennaCalibration> ToGNSSAntennaCalibration(IEnumerable<IGNSSAntennaCalibration> gnssAntennaCalibrations)
        {
            List<Xml.GNSSAntennaCalibration> gnssAntennaCalibrationsXml = new List<Xml.GNSSAntennaCalibration>();

            if (gnssAntennaCalibrations != null)
            {
                foreach (var gnssAntennaCalibration in gnssAntennaCalibrations)
                {
                    gnssAntennaCalibrationsXml.AddIfNotNull(ToGNSSAntennaCalibration(gnssAntennaCalibration));
                }
            }

            return gnssAntennaCalibrationsXml;
        }
        
        /// <summary>
        /// Reads one calibration. A null input returns null. Interval and zenith angles are
        /// converted with ToRawAngle in decimal degrees, and an angle whose Specified flag is false
        /// becomes NaN.
        /// </summary>
        private static Gnss.IGNSSAntennaCalibration ToGNSSAntennaCalibration(GNSSAntennaCalibration gnssAntennaCalibrationXml)
        {
            if (gnssAntennaCalibrationXml == null)
            {
                return null;
            }

            Gnss.GNSSAntennaCalibration gnssAntennaCalibration = new Gnss.GNSSAntennaCalibration();

            gnssAntennaCalibration.Agency = gnssAntennaCalibrationXml.Agency;
            // A missing calibration date is stored as DateTime.MinValue, and the writer leaves
            // such a date out.
            gnssAntennaCalibration.Calibrated = gnssAntennaCalibrationXml.CalibratedSpecified ? gnssAntennaCalibrationXml.Calibrated : DateTime.MinValue;
            // DataSource and CalibrationFlags are set to Predefined for every calibration read
            // here, whatever the XML holds. The writer emits neither field.
            gnssAntennaCalibration.DataSource = DataSource.Predefined;
            gnssAntennaCalibration.CorrectionKind = ToAntennaCorrectionKind(gnssAntennaCalibrationXml.CorrectionKind);
            gnssAntennaCalibration.Method = ToAntennaCalibrationMethod(gnssAntennaCalibrationXml.Method);
            gnssAntennaCalibration.AzimuthInterval = gnssAntennaCalibrationXml.AzimuthIntervalSpecified ? gnssAntennaCalibrationXml.AzimuthInterval.ToRawAngle(AngularUnit.DecimalDegrees) : double.NaN;
            gnssAntennaCalibration.ZenithInterval = gnssAntennaCalibrationXml.ZenithIntervalSpecified ? gnssAntennaCalibrationXml.ZenithInterval.ToRawAngle(AngularUnit.DecimalDegrees) : double.NaN;
            gnssAntennaCalibration.MinZenith = gnssAntennaCalibrationXml.MinZenithSpecified ? gnssAntennaCalibrationXml.MinZenith.ToRawAngle(AngularUnit.DecimalDegrees) : double.NaN;
            gnssAntennaCalibration.MaxZenith = gnssAntennaCalibrationXml.MaxZenithSpecified ? gnssAntennaCalibrationXml.MaxZenith.ToRawAngle(AngularUnit.DecimalDegrees) : double.NaN;
            gnssAntennaCalibration.CalibrationFlags = GNSSAntennaCalibrationFlags.Predefined;
            // The result may be null when the XML has no CalibrationValue element, as
            // ToCalibrationValues passes null through.
            gnssAntennaCalibration.CalibrationValues = ToCalibrationValues(gnssAntennaCalibrationXml.CalibrationValue);

            return gnssAntennaCalibration;
        }

        /// <summary>
        /// Writes one calibration. A null input returns null. Each angle is written with
        /// ToRawAngleInUnit in decimal degrees, and its Specified flag is cleared when the domain
        /// value is NaN.
        /// </summary>
        private static Xml.GNSSAntennaCalibration ToGNSSAntennaCalibration(IGNSSAntennaCalibration gnssAntennaCalibration)
        {
            if (gnssAntennaCalibration == null)
            {
                return null;
            }

            // SourceAgency is written when it is non-empty, and Agency otherwise. Reading the
            // result back puts that text into Agency, so SourceAgency is not restored.
            Xml.GNSSAntennaCalibration gnssAntennaCalibrationXml = new Xml.GNSSAntennaCalibration()
            {
                Agency = string.IsNullOrEmpty(gnssAntennaCalibration.SourceAgency) ? gnssAntennaCalibration.Agency : gnssAntennaCalibration.SourceAgency,
                Calibrated = gnssAntennaCalibration.Calibrated,
                CalibratedSpecified = gnssAntennaCalibration.Calibrated != DateTime.MinValue,
                CorrectionKind = ToAntennaCorrectionKind(gnssAntennaCalibration.CorrectionKind)
            };

            gnssAntennaCalibrationXml.Method = ToAntennaCalibrationMethod(gnssAntennaCalibration.Method);

            // The converted value is assigned even for NaN; only the Specified flag on the
            // following line decides whether the angle appears in the output.
            gnssAntennaCalibrationXml.AzimuthInterval = gnssAntennaCalibration.AzimuthInterval.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            gnssAntennaCalibrationXml.AzimuthIntervalSpecified = !double.IsNaN(gnssAntennaCalibration.AzimuthInterval);

            gnssAntennaCalibrationXml.ZenithInterval = gnssAntennaCalibration.ZenithInterval.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            gnssAntennaCalibrationXml.ZenithIntervalSpecified = !double.IsNaN(gnssAntennaCalibration.ZenithInterval);

            gnssAntennaCalibrationXml.MinZenith = gnssAntennaCalibration.MinZenith.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            gnssAntennaCalibrationXml.MinZenithSpecified = !double.IsNaN(gnssAntennaCalibration.MinZenith);

            gnssAntennaCalibrationXml.MaxZenith = gnssAntennaCalibration.MaxZenith.ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            gnssAntennaCalibrationXml.MaxZenithSpecified = !double.IsNaN(gnssAntennaCalibration.MaxZenith);

            // ToCalibrationValues returns null when CalibrationValues is null, and the element is
            // then left out.
            gnssAntennaCalibrationXml.CalibrationValue = ToCalibrationValues(gnssAntennaCalibration.CalibrationValues)?.ToArray();

            return gnssAntennaCalibrationXml;
        }

        #endregion
    }
}
