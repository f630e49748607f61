/*
 * Checks that ClmXmlLogReader reads exit code, message and blocking processes from an installation
 * log, and that it throws NotSupportedException for a log whose layout it does not know.
 */
using System;
using System.IO;
using System.Text;
using Alrinor.Setup.Infinity.Mba.ClmXmlLog;
using Xunit;

namespace Alrinor.Setup.Infinity.Mba.Tests
{
    public class ClmXmlLogReaderTests
    {
        private static Stream Xml(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void ReadsExitCodeAndBlockingProcesses()
        {
            var result = ClmXmlLogReader.Read(Xml(
                "<ClmInstallationLog><ExitCode>-2147009790</ExitCode><Message>in use</Message>" +
                "<BlockingProcesses><Process PID=\"42\" Name=\"Infinity\" Type=\"App\" Path=\"/p\" /></BlockingProcesses></ClmInstallationLog>"));

            // The exit code is negative, so it must be parsed as a signed 32-bit value.
            Assert.Equal(-2147009790, result.ExitCode);
            Assert.Equal("in use", result.Message);
            Assert.Equal(42, Assert.Single(result.BlockingProcesses).ProcessId);
        }

        [Theory]
        [InlineData("<Other><ExitCode>0</ExitCode><Message /></Other>")]
        [InlineData("<ClmInstallationLog><ExitCode>0x1</ExitCode><Message /></ClmInstallationLog>")]
        [InlineData("<ClmInstallationLog><ExitCode>0</ExitCode><Message /><BlockingProcesses><Process Name=\"x\" /></BlockingProcesses></ClmInstallationLog>")]
        public void RejectsALogItCannotRead(string xml)
        {
            Assert.Throws<NotSupportedException>(() => ClmXmlLogReader.Read(Xml(xml)));
        }
    }
}
