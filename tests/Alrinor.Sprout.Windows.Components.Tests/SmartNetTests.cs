using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Tests
{
    public class SmartNetTests
    {
        /// <summary>
        /// Signing in to SmartNet with the user's service settings goes through the provider's SmartNet client to the
        /// server named in the settings (this machine, where no SmartNet server answers): the sign-in is refused there.
        /// </summary>
        [Fact]
        public void SignIn_GoesThroughTheSmartNetClientToTheServer()
        {
            // As 074's DomainModule registers the service settings when the program starts.
            using (new Workspace(() => SettingGovernor.Register<ServiceSettings>("user")))
            {
                var governor = SettingGovernor.Get<ServiceSettings>();
                var settings = governor.GetWritableSettings();
                settings.SmartNet = new SmartNetSettings { Username = "surveyor", EncryptedPassword = "secret".NaiveEncryptPassword(), ServiceUri = "http://localhost" };
                governor.Update(settings);
                Assert.Equal("surveyor", SettingGovernor.Current<ServiceSettings>().SmartNet.Username);

                Assert.False(SmartNetConnectionManager.Instance.TryConnect(GNSSDataProvider.SmartNet));

                Assert.True(SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(GNSSDataProvider.SmartNet, out var context));
                Assert.False(context.LoginResult);
            }
        }

        /// <summary>
        /// A SmartNet address given as https is not tried over plain http (here a local http server on SmartNet's
        /// port) when no https server answers, so the sign-in never sends the password there.
        /// </summary>
        [Fact]
        public void SignIn_ToAnHttpsAddress_IsNotTriedOverPlainHttp()
        {
            using (var listener = new HttpListener())
            using (new Workspace(() => SettingGovernor.Register<ServiceSettings>("user")))
            {
                listener.Prefixes.Add("http://localhost:8030/");
                listener.Start();
                var asked = listener.GetContextAsync();
                var governor = SettingGovernor.Get<ServiceSettings>();
                var settings = governor.GetWritableSettings();
                settings.SmartNet = new SmartNetSettings { Username = "surveyor", EncryptedPassword = "secret".NaiveEncryptPassword(), ServiceUri = "https://localhost" };
                governor.Update(settings);

                Assert.False(SmartNetConnectionManager.Instance.TryConnect(GNSSDataProvider.SmartNet));
                Assert.False(asked.IsCompleted);
            }
        }

        /// <summary>
        /// A SmartNet download whose every file comes back with errors (here: not signed in, as no SmartNet server answers)
        /// saves nothing, so the item is not downloaded and its status is the error.
        /// </summary>
        [Fact]
        public void Download_WithNoFileSaved_IsNotDownloaded()
        {
            using (new Workspace(() => SettingGovernor.Register<ServiceSettings>("user")))
            {
                var governor = SettingGovernor.Get<ServiceSettings>();
                var settings = governor.GetWritableSettings();
                settings.SmartNet = new SmartNetSettings { Username = "surveyor", EncryptedPassword = "secret".NaiveEncryptPassword(), ServiceUri = "http://localhost" };
                governor.Update(settings);
                var folder = Path.Combine(Path.GetTempPath(), "sn-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try
                {
                    var item = new DownloadItemSmartNetViewModel(folder, "Base", GNSSDataProvider.SmartNet)
                    {
                        FileDetails = new List<ISmartNetFileInfo> { new SmartNetFileDetails { FileId = 7, FileName = "BASE0010.21o", FileSizeBytes = 1024 } },
                    };

                    item.DownloadAsync(CancellationToken.None).Wait();

                    Assert.False(item.IsDownloaded);
                    Assert.Equal(Properties.Resources.Download_Error, item.Status);
                    Assert.Empty(Directory.GetFiles(folder));
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
