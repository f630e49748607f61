/*
 * Round-trips window settings through the non-public static WriteConfiguration and
 * ReadConfiguration of WindowPersistence, which it reaches by reflection. It then overwrites the
 * same file with a compressed binary-formatted object of an unrelated type. The test checks that
 * reading that file yields the default configuration and never runs the object's deserialization
 * callback.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Alrinor.Sprout.Windows.Components;
using Xunit;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Shell.Tests
{
    public class WindowPersistenceTests
    {
        [Serializable]
        public sealed class Note
        {
            /// <summary>
            /// Static, so it starts false once per process and stays false only if no Note is
            /// deserialized anywhere before the final assertion.
            /// </summary>
            public static bool Made;

            [OnDeserialized]
            private void OnDeserialized(StreamingContext context) => Made = true;
        }

        /// <summary>
        /// GetMethod returns null for an unknown name, and Invoke then throws
        /// NullReferenceException. An exception thrown inside the invoked method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(string name, params object[] arguments) =>
            typeof(WindowPersistence).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);

        /// <summary>
        /// The window settings the shell saves load again; a settings file holding an object of another type is read as the
        /// defaults without that object being made. The configuration names WPF's WindowState: Mono lacks WPF, so there this
        /// is skipped.
        /// </summary>
        [WpfFact]
        public void ReadConfiguration_LoadsTheSavedSettings_AndMakesNoOtherType()
        {
            // GetTempFileName creates an empty file; the same path serves both writes below, and
            // the finally removes it.
            string path = Path.GetTempFileName();
            try
            {
                var saved = new WindowPersistenceConfiguration(typeof(WindowPersistence).Assembly.GetName().Version) { WindowWidth = 800 };
                saved.DockingStream.Add("Main", new byte[] { 1, 2 });
                saved.ViewSettings.Add("Images", new ViewSetting { RowHeight = 50 });
                Call("WriteConfiguration", saved, path);
                var read = (WindowPersistenceConfiguration)Call("ReadConfiguration", path);
                Assert.Equal(800, read.WindowWidth);
                Assert.Equal(new byte[] { 1, 2 }, read.DockingStream["Main"]);
                Assert.Equal(50, read.ViewSettings["Images"].RowHeight);

                // File.Create truncates the saved settings, so ReadConfiguration now sees only the
                // gzip-compressed Note payload.
                using (var file = new GZipStream(File.Create(path), CompressionMode.Compress))
                    new BinaryFormatter().Serialize(file, new Note());
                Assert.True(((WindowPersistenceConfiguration)Call("ReadConfiguration", path)).IsDefault);
                Assert.False(Note.Made);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
