/*
 * Checks that a second launcher session opened with a key that a running session already holds
 * stays disabled. Its command line is forwarded to the running session, and the relay hands it to
 * the registered receiver.
 */
using System;
using System.Reflection;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using LauncherClient;
using Xunit;

namespace Alrinor.Sprout.Windows.Launcher.Tests
{
    public class LauncherSessionTests
    {
        private sealed class Reciever : IExternalCommandReciever
        {
            public string[] Received;

            public void OnRecieveCommandLine(string[] arguments) => Received = arguments;
        }

        [Fact]
        public void SecondStart_ForwardsItsCommandLineToTheRunningInstance()
        {
            // A fresh key per run keeps this session apart from any other instance, or earlier
            // run, that holds a key.
            string key = "LauncherTest" + Guid.NewGuid().ToString("N");
            LauncherSession running = LauncherSession.GetForKey(key);
            var reciever = new Reciever();
            ExternalCommandRelay.Instance.SetReciever(reciever);

            // A second start meets the same key while the first instance holds it.
            var second = (LauncherSession)Activator.CreateInstance(typeof(LauncherSession), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { key }, null);
            second.ForwardCommandLine(new[] { "project=a.prj" });

            Assert.True(running.IsEnabled);
            Assert.False(second.IsEnabled);
            Assert.Same(running, LauncherSession.GetForKey(key));
            Assert.Equal(new[] { "project=a.prj" }, reciever.Received);
        }
    }
}
