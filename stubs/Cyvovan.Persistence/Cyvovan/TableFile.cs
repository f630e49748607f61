// Stand-in storage of one Cyvovan table: all cells of the table in one file, in key order.
using System.Collections.Generic;
using System.IO;

namespace Cyvovan
{
    internal static class TableFile
    {
        internal static readonly object SyncRoot = new object();

        internal static SortedDictionary<Key, byte[]> Load(string path)
        {
            var cells = new SortedDictionary<Key, byte[]>();
            lock (SyncRoot)
            {
                if (!File.Exists(path))
                {
                    return cells;
                }

                using (var reader = new BinaryReader(File.OpenRead(path)))
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        var key = new Key(ReadString(reader), ReadString(reader), ReadString(reader));
                        int length = reader.ReadInt32();
                        cells[key] = length < 0 ? null : reader.ReadBytes(length);
                    }
                }
            }

            return cells;
        }

        /// <summary>Applies sets (value pairs) and deletes (null entries) to the file in one write.</summary>
        internal static void Apply(string path, IList<KeyValuePair<Key, Cell>> changes)
        {
            lock (SyncRoot)
            {
                var cells = Load(path);
                foreach (var change in changes)
                {
                    if (change.Value != null)
                    {
                        cells[change.Key] = change.Value.Value;
                    }
                    else if (change.Key.ColumnFamily == null)
                    {
                        var row = new List<Key>();
                        foreach (var key in cells.Keys)
                        {
                            if (key.Row == change.Key.Row)
                            {
                                row.Add(key);
                            }
                        }

                        row.ForEach(k => cells.Remove(k));
                    }
                    else
                    {
                        cells.Remove(change.Key);
                    }
                }

                Directory.CreateDirectory(Path.GetDirectoryName(path));
                string temp = path + ".tmp";
                using (var writer = new BinaryWriter(File.Create(temp)))
                {
                    writer.Write(cells.Count);
                    foreach (var cell in cells)
                    {
                        WriteString(writer, cell.Key.Row);
                        WriteString(writer, cell.Key.ColumnFamily);
                        WriteString(writer, cell.Key.ColumnQualifier);
                        writer.Write(cell.Value == null ? -1 : cell.Value.Length);
                        if (cell.Value != null)
                        {
                            writer.Write(cell.Value);
                        }
                    }
                }

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                File.Move(temp, path);
            }
        }

        static string ReadString(BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }

        static void WriteString(BinaryWriter writer, string value)
        {
            writer.Write(value != null);
            if (value != null)
            {
                writer.Write(value);
            }
        }
    }
}
