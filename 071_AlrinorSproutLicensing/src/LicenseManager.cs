using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bririvo.Licensing.Clm;
using Bririvo.Utilities.Framework;
using Alrinor.Sprout.Utility;
using NLog;
using LicenseEventKind = Alrinor.Sprout.Licensing.LicenseEvent.LicenseEventKind;

namespace Alrinor.Sprout.Licensing
{
    /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
    /// <exclude />
    public sealed partial class LicenseManager
    {
        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public const string AppProduct = "Infinity";

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public const string AppVersion = "1.1";

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public static readonly DateTime AppBuildDate = new DateTime(2014, 1, 28);

        /// <summary>
        /// Features offered by this application, filled once by the static constructor in the order
        /// listed there.
        /// </summary>
        private static readonly List<FeatureDefinition> _appFeatures = new List<FeatureDefinition>();

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        static LicenseManager()
        {
            _appFeatures.Add(Features.Maintenance);
            _appFeatures.Add(Features.ImportExport_SmartWorx);
            _appFeatures.Add(Features.Adjustment3D);
            _appFeatures.Add(Features.SurfaceVolumes);
            _appFeatures.Add(Features.Processing_TPS);
            _appFeatures.Add(Features.Base);
            _appFeatures.Add(Features.Adjustment1D);
            _appFeatures.Add(Features.Scanning);
            _appFeatures.Add(Features.ImportExport_LandXML);
        }

        private LicenseManager()
        {
            Tracer.WriteStart();
        }

        /// <summary>Occurs when license events occur (refer to <see cref="LicenseEventKind"/>).</summary>
        public event EventHandler<LicenseEvent> LicenseEvent
        {
            add { _licenseEvent += value; }
            remove { _licenseEvent -= value; }
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public static LicenseManager Instance { get { return _instance.Value; } }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public static string ToVersionDateString(DateTime version)
        {
            // Counts whole days from the application build date, padded to five digits; a date ten
            // days after the build date gives "00010", and dates before it give a negative count.
            return string.Format("{0:d5}", version.Subtract(AppBuildDate).Days);
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckOut(FeatureDefinition feature)
        {
            Tracer.WriteStart();

            FeatureInfo featureInfo;
            if (!TryCheckOut(feature, out featureInfo))
                throw new LicenseCheckoutException(feature);

            Tracer.WriteEnd();
        }

        private static DateTime? GetEnvDate(object value)
        {
            return DateTime.Now;
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public bool TryCheckOut(FeatureDefinition feature, out FeatureInfo featureInfo)
        {
            Tracer.WriteStart();

            bool hasCheckedOut = false;
            featureInfo = null;
            string error = null;

            IClmHandle pending = null;
            try
            {
                // A null client means Initialize was not called, did not succeed or Uninitialize
                // ran; the checkout then reports "Licensing is disabled.", which WriteErrorToLog
                // does not log.
                if (_clm != null)
                {
                    pending = _clm.CheckOut(feature.GetLicenseName(),
                        Features.GetLicenseCountForFeature(feature),
                        Features.GetLicenseDateForFeature(feature, false));

                    // On success the FeatureInfo takes the pending handle, so the caller owns it
                    // and has to dispose it.
                    hasCheckedOut = pending.HasLicense;
                    if (hasCheckedOut)
                    {
                        Tracer.WriteInfo("Licence checkout part 1");
                        featureInfo = new FeatureInfo(pending.Handle, feature);
                        // When the feature has a base child, the info is wrapped with
                        // Features.Base so that the base licence travels with the same handle.
                        string baseChild = Features.GetFeatureInfoForBaseChild(feature);
                        if (baseChild != null)
                        {
                            Tracer.WriteInfo("Licence checkout part 2");
                            featureInfo = new FeatureInfo(pending.Handle, feature, Features.Base, featureInfo);
                        }

                        Tracer.WriteInfo("Licence checkout part 3");

                        FeatureDefinition childFeature = Features.GetFeatureForBaseChild(feature);
                        Tracer.WriteInfo("Licence checkout part 4");

                        if (childFeature != null)
                        {
                            Tracer.WriteInfo("Licence checkout part 5");
                            // A child feature wraps the info built so far, which keeps the chain
                            // of parent and child on one handle.
                            featureInfo = new FeatureInfo(pending.Handle, childFeature, feature, featureInfo);
                        }
                    }
                    else
                    {
                        error = pending.Error;
                    }

                    // Every failed server answer raises ProductLicenseLost to listeners, including
                    // a plain refusal.
                    if (!hasCheckedOut)
                        OnLicenseLost();
                }
                else
                {
                    error = "Licensing is disabled.";
                }
            }
            catch (ClmException ex)
            {
                error = ex.Message;
                // A refusal for lack of eligible licences comes back as false; any other licensing
                // error is rethrown to the caller.
                if (ex.Error != ClmError.NoEligibleLicences)
                    throw;
            }
            catch (ClmVendorException ex)
            {
                error = ex.Message;
                throw;
            }
            catch (ClmSystemException ex)
            {
                error = ex.Message;
                throw;
            }

            // Only failures are logged; exceptions that are rethrown leave the method before this
            // point.
            if (!hasCheckedOut)
            {
                WriteErrorToLog(error, pending);
            }

            Tracer.WriteEnd();

            return hasCheckedOut;
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public DateTime? GetMaintenanceEndDate()
        {
            // Stays null when the base licence cannot be verified, when there is no maintenance
            // end date, or when checkout throws, because the catch below swallows every exception.
            DateTime? result = null;

            if (TryVerifyBaseFeature())
            {
                try
                {
                    FeatureInfo featureInfo;
                    TryCheckOut(Features.Maintenance, out featureInfo);
                    // A using statement accepts a null reference, so a failed checkout still
                    // reaches the null check safely.
                    using (featureInfo)
                    {
                        if (featureInfo != null && featureInfo.EndDate.HasValue)
                        {
                            int days = featureInfo.EndDate.Value.Subtract(DateTime.Now.Date).Days;
                            Tracer.WriteEnd(days);

                            // Rebuilds the end date from today's date plus whole days; an end of
                            // tomorrow at 10:00 gives 1 day and so tomorrow at midnight, which
                            // drops the time of day.
                            result = DateTime.Now.Date.AddDays(days);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public void Initialize()
        {
            Tracer.WriteStart();

            // Only one client is ever created; a second call while one exists does nothing.
            if (_clm == null)
            {
                if (_clmFactory == null)
                {
                    string licensePath = LicensingManager.GetLicensePath();
                    // The factory is built once and kept even after Uninitialize, so later calls
                    // reuse its configuration and event wiring.
                    _clmFactory = new ClmFactory(licensePath, () =>
                    {
                        Conf clmConf = new Conf();
                        clmConf.New(() => UserNameProvider.LicensingUserName);
                        // The new configuration is only handed to the factory while it is not
                        // faulted; the product version is added afterwards, on the same object.
                        if (_clmFactory != null && _clmFactory.State != ClmFactoryState.Faulted)
                            _clmFactory.Conf = clmConf;
                        clmConf.Environment.ProductVersions.Clear();
                        clmConf.Environment.ProductVersions.Add(Tuple.Create(AppProduct, AppVersion));
                    });
                    _clmFactory.CheckedOut += (sender, args) => Tracer.WriteInfo(string.Format("SPROUT - Checked out {0}.", args.LicenseName));
                    _clmFactory.CheckedIn += (sender, args) => Tracer.WriteInfo(string.Format("SPROUT - Checked in {0}.", args.LicenseName));
                    _clmFactory.CheckOutFailed += (sender, args) => Tracer.WriteWarning(string.Format("SPROUT - Checked out failed [{0}].", args.Cause, args.Operation));
                    _clmFactory.StateChanged += (sender, args) => Tracer.WriteInfo(string.Format("SPROUT - Clm factory state changed to {0}", _clmFactory.State));
                }

                try
                {
                    Conf clmConf = _clmFactory.Conf;
                    if (_clmFactory.State != ClmFactoryState.Faulted)
                    {
                        // Adds this product and version unless it is already present, so repeated
                        // Initialize calls never duplicate the entry.
                        if (!clmConf.Environment.ProductVersions.Contains(Tuple.Create(AppProduct, AppVersion)))
                            clmConf.Environment.ProductVersions.Add(Tuple.Create(AppProduct, AppVersion));
                    }
                        
                    _clm = _clmFactory.Create();
                }
                catch (ClmSystemException ex)
                {
                    switch (ex.Error)
                    {
                        // A missing or unsupported licensing component is reported to the user,
                        // and _clm stays null, so every later checkout fails as disabled.
                        case ClmError.NoLicensingComponent:
                        case ClmError.LicensingComponentVersionNotSupported:
                            MessageDisplay message = new MessageDisplay(MessageDisplay.DisplayButtonConstants.ButtonConstantOK, true);
                            message.ShowInfo(UserMessages.InformationType.LicencingConfigurationNotFound);

                            break;
                        default:
                            throw;
                    }
                }
            }

            Tracer.WriteEnd();
        }

        /// <summary>Reloads settings from last initialization times.</summary>
        public void ReloadSettings()
        {
            if (_clmFactory != null)
            {
                // The heartbeat is stopped while the configuration is replaced, and restarted at
                // the end.
                _clmFactory.EndHeartBeat();

                using (Conf clmConf = _clmFactory.Conf)
                {
                    clmConf.ForceReload = true;
                    // assigning the new clmconf to the factory 
                    _clmFactory.Conf = clmConf;
                }

                // re-reading the setting since the verions are not currently read from the vendor file 
                using (Conf clmConf = _clmFactory.Conf)
                {
                    // The forced reload does not bring back the product versions, so they are
                    // cleared and this product is added again.
                    clmConf.Environment.ProductVersions.Clear();
                    clmConf.Environment.ProductVersions.Add(Tuple.Create(AppProduct, AppVersion));
                }

                // restarting the heart beat if needed 
                _clmFactory.RestartHeartBeatIfNeeded();
            }
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public bool TryCheckOut(FeatureDefinition feature)
        {
            Tracer.WriteStart();

            bool hasCheckedOut = false;
            string error = null;

            IClmHandle pending = null;
            try
            {
                if (_clm != null)
                {
                    pending = _clm.CheckOut(feature.GetLicenseName(),
                        Features.GetLicenseCountForFeature(feature),
                        Features.GetLicenseDateForFeature(feature, true));

                    hasCheckedOut = pending.HasLicense;

                    // This overload only tests whether the licence is available; the handle is
                    // released at once, so nothing stays checked out.
                    pending.Handle.Dispose();

                    if (!hasCheckedOut)
                    {
                        error = pending.Error;
                        OnLicenseLost();
                    }
                }
                else
                {
                    error = "Licensing is disabled.";
                }
            }
            catch (ClmException ex)
            {
                error = ex.Message;
                if (ex.Error != ClmError.NoEligibleLicences)
                    throw;
            }
            catch (ClmVendorException ex)
            {
                error = ex.Message;
                throw;
            }
            catch (ClmSystemException ex)
            {
                error = ex.Message;
                throw;
            }

            if (!hasCheckedOut)
            {
                WriteErrorToLog(error, pending);
            }

            Tracer.WriteEnd();

            return hasCheckedOut;
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public bool TryVerifyBaseFeature()
        {
            Tracer.WriteStart();

            bool result = false;
            FeatureInfo featureInfo;
            if (TryCheckOut(Features.Base, out featureInfo))
            {
                using (featureInfo)
                {
                    result = true;
                }
            }

            Tracer.WriteEnd();

            return result;
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public void Uninitialize()
        {
            Tracer.WriteStart();

            if (_clm != null)
            {
                _clm.Dispose();
                _clm = null;
            }

            Tracer.WriteEnd();
        }

        /// <summary>This type supports the .NET Framework infrastructure and is not intended to be used directly from your code.</summary>
        /// <exclude />
        public void VerifyBaseFeature()
        {
            Tracer.WriteStart();

            FeatureInfo featureInfo;
            if (!TryCheckOut(Features.Base, out featureInfo))
                throw new LicenseCheckoutException(Features.Base);

            // Disposing the info straight away releases the base licence; only the success of the
            // checkout matters here.
            using (featureInfo) { }

            Tracer.WriteEnd();
        }

      
        private ClmFactory _clmFactory;

        private IClm _clm;

        private EventHandler<LicenseEvent> _licenseEvent;

        private void OnLicenseEvent(object sender, SignalEventArgs e)
        {
            Tracer.WriteStart(e.LicenseName);

            // Only the signal named "LostSignal" counts as a lost licence; any other name is
            // traced and ignored.
            if (e.LicenseName == "LostSignal")
                OnLicenseLost();

            Tracer.WriteEnd();
        }

        private static void WriteErrorToLog(object message, object handle)
        {
            Tracer.WriteStart(handle);

            string error = message as string;
            IClmHandle pending = handle as IClmHandle;
            // The "disabled" message is never logged, so running without licensing adds no
            // warnings.
            if (error != null && !error.Equals("Licensing is disabled."))
            {
                // Details are appended only when they differ from the short error text, which
                // avoids logging the same text twice.
                if (pending != null && !pending.Error.Equals(pending.ErrorDetails))
                    _logger.Warn(error + " " + pending.ErrorDetails);
                else
                    _logger.Warn(error);
            }

            Tracer.WriteEnd();
        }

        private void OnLicenseLost()
        {
            Tracer.WriteStart();

            EventHandler<LicenseEvent> eventHandler;
            // The delegate is copied to a local first, so a listener removed on another thread
            // between the check and the call cannot cause a null call.
            eventHandler = _licenseEvent;
            if (eventHandler != null)
            {
                eventHandler(this, new LicenseEvent(LicenseEventKind.ProductLicenseLost));
            }

            Tracer.WriteEnd();
        }

        // Note: A static readonly field
        //       to hold the Singleton instance
        private static readonly Lazy<LicenseManager> _instance = new Lazy<LicenseManager>(_instanceInitializer);

        /// <summary>
        /// Used by the Lazy field, so the instance is created on the first read of Instance and
        /// never more than once.
        /// </summary>
        private static LicenseManager _instanceInitializer()
        {
            return new LicenseManager();
        }
    }
}
