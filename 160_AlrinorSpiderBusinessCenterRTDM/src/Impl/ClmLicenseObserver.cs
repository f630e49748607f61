/*
 * Tracks whether the live view license is available by asking the SBC proxy connection on a timer
 * and each time that connection changes. It raises LicenseAvailabilityChanged only when the cached
 * answer flips. Start creates the timer, and both the success path and the failure path of
 * CheckLicense re-time that timer with Change. A failed check switches to faulted mode with a
 * fixed 15-minute period, and the next successful check restores the configured period. Stop
 * disposes the timer and clears it so that a later Start creates a new one.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using Alrinor.Spider.BusinessCenter.Utils;
using Microsoft.Extensions.Configuration;
using NLog;


namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    public class ClmLicenseObserver : IRTDMLicenseProvider
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Period used while checks keep failing; it is applied only when entering faulted mode,
        /// because the catch acts only when not already faulted.
        /// </summary>
        private static readonly TimeSpan FaultedLicenseCheckInterval = TimeSpan.FromMinutes(15);
        /// <summary>
        /// Delay before the first timer callback after Start.
        /// </summary>
        private static readonly TimeSpan InitialLicenseCheckTimeout = TimeSpan.FromSeconds(30);

        private readonly IConfiguration _appSettings;
        private TimeSpan _normalLicenseCheckInterval;
        private readonly ISbcProxyConnection _sbcProxyConnection;
        private Timer _licenseCheckTimer;
        /// <summary>
        /// True from a failed check until the next successful one, so the timer is re-timed only
        /// when the mode changes.
        /// </summary>
        private bool _faultedMode = false;

        public bool IsLicenseAvailable { get; private set; } = false;

        public ClmLicenseObserver(ISbcProxyConnection sbcProxyConnection, IConfiguration appSettings)
        {
            _sbcProxyConnection = sbcProxyConnection;
            sbcProxyConnection.ConnectionChanged += OnSbcConnectionChanged;
            _appSettings = appSettings;
        }

        private void OnSbcConnectionChanged()
        {
            // always check license when the sbcProxyConnection changes,
            // because a new connection may have a different checksum. 
            CheckLicense();
        }

        public void Start()
        {
            if (_licenseCheckTimer == null)
            {
                // Reads the period in seconds and uses 900 when the setting is missing; a value of
                // "60" gives one check a minute, and a non-integer value makes Start throw.
                _normalLicenseCheckInterval = TimeSpan.FromSeconds(Int32.Parse(
                    _appSettings["SBC:NormalLicenseCheckIntervalInSeconds"] ?? "900", NumberStyles.Integer,
                    CultureInfo.InvariantCulture));
                // The first check runs 30 seconds after Start, then once every normal interval;
                // the callback ignores its state argument.
                _licenseCheckTimer = new Timer(o => CheckLicense(), null, InitialLicenseCheckTimeout, _normalLicenseCheckInterval);
            }
        }

        public void CheckLicense()
        {
            try
            {
                var licenseAvailable = _sbcProxyConnection.IsLiveViewLicenseAvailable();
                
                // Comparing with the cached value makes the log entry and event fire only on a
                // transition, such as false to true, and not on every poll.
                if (IsLicenseAvailable != licenseAvailable)
                {
                    IsLicenseAvailable = licenseAvailable;
                    Log.Info(licenseAvailable ?
                        "Live View License became available" :
                        "Live View License became unvailable");

                    OnLicenseAvailabilityChanged();
                }

                if (_faultedMode)
                {
                    // Restores the normal period, so the next check comes one full normal interval
                    // later.
                    _licenseCheckTimer.Change(_normalLicenseCheckInterval, _normalLicenseCheckInterval);
                    Log.Info("Recovered from previous faulted License Checking");
                    _faultedMode = false;
                }
            }
            catch (Exception ex)
            {
                if (!_faultedMode)
                {
                    Log.Error(ex, "Could not check for RTDM License, entering fast checking mode: {0}");
                    _faultedMode = true;
                    // Check more regularily
                    _licenseCheckTimer.Change(FaultedLicenseCheckInterval, FaultedLicenseCheckInterval);
                }
            }
        }

        public void Stop()
        {
            _licenseCheckTimer.Dispose();
            _licenseCheckTimer = null;
        }

        public event Action LicenseAvailabilityChanged;

        protected virtual void OnLicenseAvailabilityChanged()
        {
            LicenseAvailabilityChanged?.Invoke();
        }
    }
}
