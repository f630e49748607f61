/*
 * Keeps the scanning license flag in XnaPointClouds current. Between Start and Stop, both the
 * license manager's LicenseEvent and the aggregator's license-information messages lead to the
 * same update. Each update asks for the scanning feature on a background task and writes the
 * result into the flag.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Pcl.Graphics;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    /// <summary>
    /// Monitors the scanning license.
    /// </summary>
    internal sealed class ScanningLicenseMonitor : IHandle<LicenseInformationChangedEventArgs>
    {
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanningLicenseMonitor"/> class.
        /// </summary>
        public ScanningLicenseMonitor()
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        /// <summary>
        /// Starts monitoring the licenes.
        /// </summary>
        public void Start()
        {
            // The initial call after hooking the event sets the flag without waiting for the first
            // license change.
            LicenseManager.Instance.LicenseEvent += this.UpdateLicenseStatus;

            // Update initial license availability status.
            this.UpdateLicenseStatus();

            this.eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Stops monitoring the licenses.
        /// </summary>
        public void Stop()
        {
            // Stop reverses both subscriptions made in Start; calling Start twice would attach the
            // handler twice.
            this.eventAggregator.Unsubscribe(this);

            LicenseManager.Instance.LicenseEvent -= this.UpdateLicenseStatus;
        }

        /// <inheritdoc />
        void IHandle<LicenseInformationChangedEventArgs>.Handle(LicenseInformationChangedEventArgs message)
        {
            this.UpdateLicenseStatus();
        }

        private void UpdateLicenseStatus(object sender, LicenseEvent e) => this.UpdateLicenseStatus();

        private void UpdateLicenseStatus()
        {
            // The task is not awaited, so callers return at once and the flag is set later on
            // another thread.
            Task.Factory.StartNew(() =>
            {
                bool scanningLicense = LicenseManager.Instance.TryCheckOut(Product.Features.Scanning);
                XnaPointClouds.ScanningLicense = scanningLicense;

                return scanningLicense;
            });
        }
    }
}
