/*
 * Checks the external merge sorter on 4-byte records held in big-endian order, and that the block
 * writer reports a file it cannot open instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using SelviZa.PrivateUtilities;
using Xunit;

namespace SelviZa.CloudWorx.Tests
{
    public class MergeSorterTests
    {
        /// <summary>
        /// Compares the four bytes from first to last, so for big-endian records byte order matches
        /// numeric order: 3 (00 00 00 03) comes before 7 (00 00 00 07) at the last byte.
        /// </summary>
        private static CompareResult CompareBigEndian(byte[] first, int firstOffset, byte[] second, int secondOffset)
        {
            for (int i = 0; i < 4; i++)
            {
                if (first[firstOffset + i] != second[secondOffset + i])
                    return first[firstOffset + i] < second[secondOffset + i] ? CompareResult.FirstLess : CompareResult.SecondLess;
            }
            return CompareResult.Equal;
        }

        [Fact]
        public void SortsRecordsAcrossRunFilesAndDropsRepeats()
        {
            string baseName = Path.Combine(Path.GetTempPath(), "mergesort-" + Guid.NewGuid().ToString("N"));
            // Blocks of 3 records, so the 10 values below are sorted in several runs and merged.
            var sorter = new MergeSorter(new MergeSorterParameters(CompareBigEndian, 4, 3, 3, baseName));
            // Begin, then Insert for each record, then End, which returns the path of the sorted
            // file.
            sorter.Begin();
            // Each value is split into four bytes, most significant first, to match
            // CompareBigEndian.
            foreach (uint value in new uint[] { 9, 3, 7, 3, 1, 8, 2, 7, 6, 5 })
                sorter.Insert(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
            string sortedFile = sorter.End();

            byte[] bytes = File.ReadAllBytes(sortedFile);
            var values = new List<uint>();
            // Rebuilds each value from its four bytes, most significant first.
            for (int i = 0; i < bytes.Length; i += 4)
                values.Add((uint)(bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3]));
            sorter.Dispose();
            File.Delete(sortedFile);

            // The repeated 3 and 7 appear once each, so ten inputs give eight values.
            Assert.Equal(new uint[] { 1, 2, 3, 5, 6, 7, 8, 9 }, values);
        }

        [Fact]
        public async Task BlockWriterReportsAFileItCannotOpen()
        {
            string missingFolder = Path.Combine(Path.GetTempPath(), "mergesort-" + Guid.NewGuid().ToString("N"));
            // The folder is never created, so the output path cannot be opened.
            var writer = new FileBlockWriter(Path.Combine(missingFolder, "out"));
            // More blocks than the writer's queue holds, so Add would wait on a full queue.
            var run = Task.Run(() =>
            {
                for (int i = 0; i < 20; i++)
                    writer.Add(new byte[4]);
                writer.SetInputDoneAndWait();
            });

            // A writer that hangs lets the delay finish first.
            Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(30))));
            // WhenAny has shown the task finished, so awaiting it raises its exception at once,
            // and that must be an IOException.
            await Assert.ThrowsAsync<IOException>(() => run);
        }
    }
}
