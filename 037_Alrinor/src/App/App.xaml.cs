using System.Threading;
using System.Windows;
using Alrinor.Sprout.Branding;
using App.Startup;

namespace Alrinor.Sprout.Windows.Launcher
{
    /// <summary>
    /// The desktop application: checks the licence, shows the splash screen while the bootstrapper
    /// composes the modules and starts the main module.
    /// </summary>
    public partial class App
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            Product.Licensing.Initialize();
            Exit += (sender, args) => Product.Licensing.Uninitialize();
            if (!Product.Licensing.TryVerifyBaseFeature())
            {
                MessageBox.Show("No valid license found.", Product.Name, MessageBoxButton.OK, MessageBoxImage.Hand);
                Shutdown(1);
                return;
            }

            var bootstrapper = new AppBootstrapper();
            Exit += (sender, args) => bootstrapper.Dispose();

            // The splash screen runs its own dispatcher on a second thread; it must be subscribed
            // to the bootstrapper before the modules load.
            var splashCreated = new ManualResetEventSlim();
            var splashThread = new Thread(() =>
            {
                var splash = new SplashScreen(new SplashScreenViewModel(), bootstrapper);
                splashCreated.Set();
                splash.Show();
            });
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.IsBackground = true;
            splashThread.Start();
            splashCreated.Wait();

            bootstrapper.Run();
            SplashScreen.GetInstance()?.Close();
        }
    }
}
