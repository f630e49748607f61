/*
 * Covers the pre-install tool's Config parsing and its kill stage. The private KillProcesses is
 * reached through reflection and observed through the static log file.
 */
using System;
using System.IO;
using System.Reflection;
using Alrinor.Setup.Infinity.Preprocess.Configuration;
using Alrinor.Setup.Infinity.Preprocess.Logging;
using Alrinor.Setup.Infinity.Preprocess.Stages;
using Xunit;

namespace Alrinor.Setup.Infinity.Preprocess.Tests
{
    public class PreprocessTests
    {
        [Fact]
        public void ConfigCollectsKillPatternsAndRejectsBadArguments()
        {
            // Repeated /kill values are all kept, duplicates included. A switch without its value,
            // or a bare word without a leading slash, throws.
            var config = new Config(new[] { "/u", "/log", "/tmp/p.log", "/kill", "a", "/kill", "a", "/other" });

            Assert.Equal(ActionType.Uninstall, config.ActionType);
            Assert.Equal("/tmp/p.log", config.LogFilePath);
            Assert.Equal(new[] { "a", "a" }, config.ProcessesToClose);
            Assert.Throws<ArgumentException>(() => new Config(new[] { "/kill" }));
            Assert.Throws<ArgumentException>(() => new Config(new[] { "/log" }));
            Assert.Throws<ArgumentException>(() => new Config(new[] { "kill" }));
        }

        [Fact]
        public void KillStageSplitsEachPatternIntoNameAndDecodedArguments()
        {
            var log = Path.GetTempFileName();
            Log.LogFilePath = log;
            // Each pattern is split on ':' into a process name and arguments, which are then
            // percent-decoded: %2F gives '/' and %3A gives ':'. A blank pattern only logs a
            // warning.
            var config = new Config(new[] { "/kill", "NoSuchInfinityProcess:%2Fsilent:a%3Ab", "/kill", " " });

            typeof(Program).GetMethod("KillProcesses", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { config });
            // Reset so that later code stops writing into this temp file.
            Log.LogFilePath = null;

            var lines = File.ReadAllLines(log);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("\tInfo\tDidn't found any process: NoSuchInfinityProcess /silent a:b", lines[0]);
            Assert.EndsWith("\tWarning\tTrying to kill process, but no process name is provided", lines[1]);
        }
    }
}
