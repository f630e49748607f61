/*
 * Reads and writes a localization file made of typed records. Read groups the file's lines into
 * blocks, each opened by a line that IsTypeCode recognizes, and Parse hands each block to the
 * matching record type's Parse, which fills one property. Write emits every record in a fixed
 * order through its ToString, so a file that is read and written back has its blocks in that
 * order. The constructor fills every property with a default record, so records missing from the
 * file keep their defaults and Write never meets a null property.
 */
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Records;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG
{
    internal sealed class Localization
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every record starts as a fresh default instance. Read starts from this state and
        /// replaces only the records whose blocks appear in the file.
        /// </summary>
        public Localization()
        {
            DatumTransformationDirectionRecord = new DatumTransformationDirectionRecord();
            DatumTransformationRecord = new DatumTransformationRecord();

            GeoidModelRecord = new GeoidModelRecord();

            GlobalCorrectionRecord = new GlobalCorrectionRecord();

            HeaderRecord = new HeaderRecord();

            LocalCorrectionRecord = new LocalCorrectionRecord();
            LocalTransformationRecord = new LocalTransformationRecord();
            LocalTransformationUsageRecord = new LocalTransformationUsageRecord();

            MapProjectionRecord = new MapProjectionRecord();
        }

        public DatumTransformationDirectionRecord DatumTransformationDirectionRecord { get; private set; }

        public DatumTransformationRecord DatumTransformationRecord { get; private set; }

        public GeoidModelRecord GeoidModelRecord { get; private set; }

        public GlobalCorrectionRecord GlobalCorrectionRecord { get; private set; }

        public HeaderRecord HeaderRecord { get; private set; }

        public LocalCorrectionRecord LocalCorrectionRecord { get; private set; }

        public LocalTransformationRecord LocalTransformationRecord { get; private set; }

        public LocalTransformationUsageRecord LocalTransformationUsageRecord { get; private set; }

        public MapProjectionRecord MapProjectionRecord { get; private set; }

        /// <summary>
        /// Returns null for a null or empty name. Otherwise it returns an instance even when the
        /// file cannot be opened or read, because an IOException is only logged. Other exception
        /// types propagate to the caller.
        /// </summary>
        public static Localization Read(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            var localization = new Localization();

            try
            {
                using (var sr = new StreamReader(fileName))
                {
                    // Lines collect here until the next type-code line closes the current block.
                    // For example, lines A, x, y, B, z give blocks [A, x, y] and [B, z] when A and
                    // B are type codes. Lines before the first type code form a block of their
                    // own, which Parse drops because its first line matches no case.
                    var items = new List<string>();
                    while (!sr.EndOfStream)
                    {
                        var line = sr.ReadLine();
                        if (IsTypeCode(line))
                        {
                            // The current block is flushed before a new one starts with this
                            // type-code line. The count check skips the empty list at the first
                            // type code of the file.
                            if (items.Count > 0)
                            {
                                Parse(items, localization);
                                items.Clear();
                            }

                            items.Add(line);
                            continue;
                        }

                        items.Add(line);
                    }

                    // The last block has no following type code to flush it, so it is parsed here
                    // once the stream ends.
                    if (items.Count > 0)
                    {
                        Parse(items, localization);
                    }
                }
            }
            catch (IOException ex)
            {
                // Records parsed before the failure stay in place, so the caller gets a partly
                // filled instance rather than null.
                Logger.Error(ex);
            }

            return localization;
        }

        /// <summary>
        /// A null or empty name writes nothing. Otherwise the second StreamWriter argument, false,
        /// overwrites any existing file instead of appending to it.
        /// </summary>
        public void Write(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            using (var sw = new StreamWriter(fileName, false))
            {
                sw.Write(HeaderRecord.ToString());
                sw.Write(DatumTransformationDirectionRecord.ToString());
                sw.Write(DatumTransformationRecord.ToString());
                sw.Write(GlobalCorrectionRecord.ToString());

                sw.Write(MapProjectionRecord.ToString());
                sw.Write(GeoidModelRecord.ToString());

                sw.Write(LocalTransformationUsageRecord.ToString());
                // The local transformation body is written only when its usage record says Used.
                // Otherwise a bare type line keeps the record slot in the file.
                if (LocalTransformationUsageRecord.ModelUsageKind == ModelUsageKind.Used)
                {
                    sw.Write(LocalTransformationRecord.ToString());
                }
                else
                {
                    sw.WriteLine(LocalTransformationRecord.TypeCode);
                }

                sw.Write(LocalCorrectionRecord.ToString());
            }
        }

        /// <summary>
        /// The line is trimmed before the comparison, so a type code with surrounding whitespace
        /// still starts a new block. The case labels need each TypeCode to be a compile-time
        /// constant string.
        /// </summary>
        private static bool IsTypeCode(object input)
        {
            if (string.IsNullOrEmpty((string)input))
            {
                return false;
            }

            var s = ((string)input).Trim();

            switch (s)
            {
                case HeaderRecord.TypeCode:
                case DatumTransformationDirectionRecord.TypeCode:
                case DatumTransformationRecord.TypeCode:
                case GlobalCorrectionRecord.TypeCode:
                case MapProjectionRecord.TypeCode:
                case GeoidModelRecord.TypeCode:
                case LocalTransformationUsageRecord.TypeCode:
                case LocalTransformationRecord.TypeCode:
                case LocalCorrectionRecord.TypeCode:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The switch matches the block's first line exactly as it was read. The matched record
        /// type parses the whole block, including that first line, and its result replaces the
        /// property. A later block with the same type code overwrites an earlier one. A block whose
        /// first line matches no case leaves the instance unchanged.
        /// </summary>
        private static void Parse(IList<string> items, object localization)
        {
            var text = items[0];
            switch (text)
            {
                case HeaderRecord.TypeCode:
                    ((Localization)localization).HeaderRecord = HeaderRecord.Parse(items);
                    return;
                case DatumTransformationDirectionRecord.TypeCode:
                    ((Localization)localization).DatumTransformationDirectionRecord =
                        DatumTransformationDirectionRecord.Parse(items);
                    return;
                case DatumTransformationRecord.TypeCode:
                    ((Localization)localization).DatumTransformationRecord = DatumTransformationRecord.Parse(items);
                    return;
                case GlobalCorrectionRecord.TypeCode:
                    ((Localization)localization).GlobalCorrectionRecord = GlobalCorrectionRecord.Parse(items);
                    return;
                case MapProjectionRecord.TypeCode:
                    ((Localization)localization).MapProjectionRecord = MapProjectionRecord.Parse(items);
                    return;
                case GeoidModelRecord.TypeCode:
                    ((Localization)localization).GeoidModelRecord = GeoidModelRecord.Parse(items);
                    return;
                case LocalTransformationUsageRecord.TypeCode:
                    ((Localization)localization).LocalTransformationUsageRecord =
                        LocalTransformationUsageRecord.Parse(items);
                    return;
                case LocalTransformationRecord.TypeCode:
                    ((Localization)localization).LocalTransformationRecord = LocalTransformationRecord.Parse(items);
                    return;
                case LocalCorrectionRecord.TypeCode:
                    ((Localization)localization).LocalCorrectionRecord = LocalCorrectionRecord.Parse(items);
                    return;
            }
        }
    }
}
