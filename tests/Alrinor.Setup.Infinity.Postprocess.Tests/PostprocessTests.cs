/*
 * Exercises the post-install tool: argument parsing into Config, the copy stage, the rewrite of
 * the NLog file target in an appsettings file, and the URL reservation stage. Each test works in
 * its own fresh folder under the temp path, so tests share no files. The reservation test puts a
 * fake netsh first on PATH, calls the private stage method through reflection, then reads back
 * what that fake recorded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Alrinor.Setup.Infinity.Postprocess.Configuration;
using Alrinor.Setup.Infinity.Postprocess.Stages;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alrinor.Setup.Infinity.Postprocess.Tests
{
    public class PostprocessTests
    {
        /// <summary>
        /// Creates a new uniquely named folder on each call; the Guid in "N" form keeps the name
        /// free of dashes and braces.
        /// </summary>
        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "postprocess-tests-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [Fact]
        public void ConfigReadsSwitchesAndRejectsBadArguments()
        {
            // The trailing "/other" has no value and is accepted. The two calls below show that a
            // /copy missing its second value, or a value that no switch claims, throws
            // ArgumentException.
            var config = new Config(new[] { "/u", "/url", "http://+:1/", "/url", "http://+:2/", "/copy", "/src/*.dll", "/dst", "/jsonSettings", "a.json", "/infinityLogDir", "/logs", "/other" });

            Assert.Equal(ActionType.Uninstall, config.ActionType);
            Assert.Equal(new[] { "http://+:1/", "http://+:2/" }, config.UrlReservation);
            Assert.Equal("/src/*.dll", config.SourceSearchPattern);
            Assert.Equal("/dst", config.DestinationFolder);
            Assert.Equal("a.json", config.JsonSettingsPath);
            Assert.Equal("/logs", config.InfinityLogDirectory);
            Assert.Throws<ArgumentException>(() => new Config(new[] { "/copy", "/src/*.dll" }));
            Assert.Throws<ArgumentException>(() => new Config(new[] { "/other", "value" }));
        }

        [Fact]
        public void CopyStageCopiesFilesMatchingThePatternIntoANewFolder()
        {
            var source = NewFolder();
            File.WriteAllText(Path.Combine(source, "a.dll"), "new");
            File.WriteAllText(Path.Combine(source, "b.txt"), "other");
            // The bin folder does not exist yet, so the copy stage has to create it.
            var destination = Path.Combine(NewFolder(), "bin");
            var config = new Config(new[] { "/copy", Path.Combine(source, "*.dll"), destination });

            CopyFiles.Copy(config.SourceSearchPattern, config.DestinationFolder);

            // Only a.dll matches "*.dll" and b.txt stays behind; GetFiles returns full paths.
            Assert.Equal(new[] { Path.Combine(destination, "a.dll") }, Directory.GetFiles(destination));
            Assert.Equal("new", File.ReadAllText(Path.Combine(destination, "a.dll")));
        }

        [Fact]
        public void AppsettingsStagePointsTheNLogFileIntoTheLogsFolder()
        {
            var path = Path.Combine(NewFolder(), "appsettings.json");
            // The source holds a // comment, so the stage has to read JSON with comments.
            File.WriteAllText(path, "{ // settings\n \"nlog\": { \"targets\": { \"logfile\": { \"type\": \"File\", \"fileName\": \"old.log\" } } } }");
            var config = new Config(new[] { "/jsonSettings", path, "/infinityLogDir", "/var/infinity/" });

            UpdateAppsettingsJson.UpdateInfinityLocalAppdata(Path.GetFullPath(config.JsonSettingsPath), config.InfinityLogDirectory);

            var logfile = JObject.Parse(File.ReadAllText(path))["nlog"]["targets"]["logfile"];
            // The new fileName is the log directory plus "logs", joined by a literal backslash to
            // an NLog layout whose cached date keeps one timestamp per process; the target's type
            // is left as it was.
            Assert.Equal(Path.Combine("/var/infinity", "logs") + @"\infinity-${cached:cached=true:inner=${date:format=yyyyMMddHHmmss}}-${processid}.log", (string)logfile["fileName"]);
            Assert.Equal("File", (string)logfile["type"]);
        }

        [Theory]
        [InlineData("{ \"Logging\": { } }")]
        [InlineData("{ \"nlog\": { \"targets\": { } } }")]
        [InlineData("{ \"nlog\": { \"targets\": { \"logfile\": { \"fileName\": 5 } } } }")]
        [InlineData("not json")]
        public void AppsettingsStageLeavesFileWithoutStringFileNameUntouched(string json)
        {
            var path = Path.Combine(NewFolder(), "appsettings.json");
            File.WriteAllText(path, json);

            UpdateAppsettingsJson.UpdateInfinityLocalAppdata(path, "/var/infinity");

            Assert.Equal(json, File.ReadAllText(path));
        }

        [Fact]
        public void UrlReservationStageReplacesOnInstallRemovesOnUninstallAndSkipsUnsafeUrls()
        {
            // A netsh on PATH that records its arguments, one call a line.
            var bin = NewFolder();
            var calls = Path.Combine(bin, "calls.txt");
            File.WriteAllText(Path.Combine(bin, "netsh"), "#!/bin/sh\necho \"$*\" >> '" + calls + "'\n");
            // Process.Start needs the execute bit on the script, and WaitForExit makes sure the
            // bit is set before the stage runs.
            Process.Start("chmod", "+x " + Path.Combine(bin, "netsh")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            var addRemove = typeof(Program).GetMethod("AddRemoveUrlReservations", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                // On install the 8080 reservation is deleted and then added. The URL containing a
                // space is skipped and produces no netsh call.
                addRemove.Invoke(null, new object[] { new Config(new[] { "/url", "http://+:8080/", "/url", "http://+:80/a b" }) });
                addRemove.Invoke(null, new object[] { new Config(new[] { "/u", "/url", "http://+:8081/" }) });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            var lines = File.ReadAllLines(calls);
            Assert.Equal(3, lines.Length);
            Assert.Equal("http delete urlacl url=http://+:8080/", lines[0]);
            // The user= part depends on the running account, so only the prefix is checked.
            Assert.StartsWith("http add urlacl url=http://+:8080/ user=", lines[1]);
            Assert.Equal("http delete urlacl url=http://+:8081/", lines[2]);
        }
    }
}
