using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility;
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
    }
}
