/*
 * Checks Conversion.TryGetIdexSection, which reads from a StreamReader until it finds a named
 * top-level block and returns that block's contents as a dictionary. Plain key-value lines become
 * string entries, nested blocks become nested dictionaries, and format blocks such as DATATYPE
 * become an IdexFormat with column names and rows. The tests read from a temporary file and from
 * memory streams, request consecutive sections on one reader, and look for a section that is
 * absent.
 */
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Data.Idex.Base;
using Xunit;

namespace Alrinor.Sprout.Data.Idex.Tests
{
    public class IdexImportTests
    {
        // Laid out as IdexFileExport writes it: key and value separated by a tab, format blocks
        // with a header line and terminated rows, each block closed by its end key.
        private const string Sample =
            "HEADER\r\n" +
            "\tSYSTEM\tTPS1200\r\n" +
            "\tUNITS\r\n" +
            "\t\tANGULAR\tGRADS\r\n" +
            "\t/;UNITS\r\n" +
            "/;HEADER\r\n" +
            "\r\n" +
            "CODES\r\n" +
            "\tDATATYPE\t Code,Type\r\n" +
            "\t\t1,INT;\r\n" +
            "\t\t2,\r\n" +
            "\t\tTEXT;\r\n" +
            "\t/;DATATYPE\r\n" +
            "/;CODES\r\n";

        [Fact]
        public void Sections_settings_and_formats_of_a_file_are_read()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Sample);
            try
            {
                using (var reader = new StreamReader(path))
                {
                    Dictionary<string, object> header, codes;

                    // Both sections are requested on the same reader in the order they appear in
                    // the file, HEADER before CODES.
                    Assert.True(Conversion.TryGetIdexSection(reader, "HEADER", out header));
                    Assert.True(Conversion.TryGetIdexSection(reader, "CODES", out codes));

                    Assert.Equal("TPS1200", header["SYSTEM"]);
                    Assert.Equal("GRADS", ((Dictionary<string, object>)header["UNITS"])["ANGULAR"]);
                    // The header " Code,Type" gives column names with the leading space dropped.
                    // The lines "1,INT;" and "2," + "TEXT;" make two rows, the second joined
                    // across lines up to its terminating semicolon.
                    var dataTypes = (IdexFormat)codes["DATATYPE"];
                    Assert.Equal(new[] { "Code", "Type" }, dataTypes.DataNames);
                    Assert.Equal(2, dataTypes.Count);
                    Assert.Equal(new[] { "2", "TEXT" }, dataTypes[1]);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void The_map_reference_of_the_project_is_read()
        {
            const string header = "HEADER\r\n\tPROJECT\r\n\t\tNAME\tSITE\r\n\t\tMAPREF\tA12\r\n\t/;PROJECT\r\n/;HEADER\r\n";
            // An in-memory stream is enough, because the method only needs a StreamReader.
            using (var reader = new StreamReader(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(header))))
            {
                Dictionary<string, object> section;
                Assert.True(Conversion.TryGetIdexSection(reader, "HEADER", out section));
                // MAPREF sits one level down, inside the PROJECT block of HEADER.
                Assert.Equal("A12", ((Dictionary<string, object>)section["PROJECT"])["MAPREF"]);
            }
        }

        [Fact]
        public void A_missing_section_is_not_found()
        {
            using (var reader = new StreamReader(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(Sample))))
            {
                Dictionary<string, object> section;
                // Sample has no DATABASE block, so the search returns false and leaves section
                // null.
                Assert.False(Conversion.TryGetIdexSection(reader, "DATABASE", out section));
                Assert.Null(section);
            }
        }
    }
}
