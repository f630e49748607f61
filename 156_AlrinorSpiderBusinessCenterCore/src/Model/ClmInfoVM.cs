/*
 * Turns a ClmInfo license snapshot into a display model. Its texts are resource keys passed
 * through a caller-supplied translate function, and its dates are preformatted strings.
 * FromClmInfo picks labels for license type, expiry, server and maintenance state. It then builds
 * an ordered feature list by calling BuildLicenseFeatureInfo once per feature name. Each entry's
 * status and messages come from static helpers that map license status, counts and feature name to
 * enum values or resource keys. The grace period start is converted to local time, while the other
 * timestamps are formatted as stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Most text properties hold strings that are already translated. LicenseType, LicenseStatus
    /// and LicenseStatusIgnoreStartup keep the raw enum values next to their labels, so callers can
    /// branch on them.
    /// </summary>
    public sealed class ClmInfoVM
    {
        /// <summary>
        /// Reads the file version from the assembly that holds this code. First throws
        /// InvalidOperationException if no AssemblyFileVersionAttribute is present.
        /// </summary>
        private static string GetSbcVersion() => Assembly.GetExecutingAssembly()
                                                         .GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)
                                                         .OfType<AssemblyFileVersionAttribute>().Select((AssemblyFileVersionAttribute x) => x.Version).First();

        public const string LanguageCode = "not_translated";
        /// <summary>
        /// Evaluated once during type initialization, so the reflection lookup runs a single time.
        /// If GetSbcVersion throws here, the failure shows up as a TypeInitializationException on
        /// the first use of the class.
        /// </summary>
        private static readonly string CachedSbcVersion = GetSbcVersion();
        /// <summary>
        /// Custom format for the expiry, maintenance and release dates. It prints only the date
        /// part, with no time or time-zone offset.
        /// </summary>
        private const string Date = "yyyy-MM-dd";
        /// <summary>
        /// Used for the grace start, next check and last refresh. In .NET custom formats the colon
        /// is the current culture's time separator, so output can differ between cultures. The
        /// comma and space are copied literally.
        /// </summary>
        private const string DateTimeHoursMinutesCustom = "yyyy-MM-dd, HH:mm";

        /// <summary>
        /// Holds the server text from ClmInfo, or a translated label instead when the license type
        /// is Unlimited.
        /// </summary>
        public string LicenseServerInfo { get; set; }
        public string LicenseServerMessage { get; set; }
        public string MaintenanceExpirationDate { get; set; }
        public string MaintenanceMessage { get; set; }
        public string LicenseExpirationDate { get; set; }
        public string LicenseTypeLabel { get; set; }
        public ClmLicenseType LicenseType { get; set; }
        public SbcClmLicenseStatus LicenseStatus { get; set; }
        public string LicenseStatusLabel { get; set; }
        /// <summary>
        /// Copied raw. The same value is passed to GetFeatureStatusMessageNotCounted as the license
        /// state before a restart.
        /// </summary>
        public SbcClmLicenseStatus LicenseStatusIgnoreStartup { get; set; }
        public string ReleaseDate { get; set; }
        public string GracePeriodBegin { get; set; }
        /// <summary>
        /// Text of the form days, hours, minutes, each followed by its translated label, built by
        /// GetGracePeriodRemaining.
        /// </summary>
        public string GracePeriodRemaining { get; set; }
        public string GracePeriodStatus { get; set; }
        public string LicenseSDKVersion { get; set; }
        public string NextValidityCheck { get; set; }
        public string LastLicenseRefresh { get; set; }
        public int ClmSbcSubscriptionsCountedCheckedOut { get; set; }
        public int ClmSbcSubscriptionsCountedTotal { get; set; }
        /// <summary>
        /// Always the cached assembly file version, never a value taken from ClmInfo.
        /// </summary>
        public string SbcVersion { get; set; }
        /// <summary>
        /// Each entry is a LicenseFeatureCounted or a LicenseFeatureNotCounted. FromClmInfo adds
        /// them in a fixed order.
        /// </summary>
        public IList<LicenseFeatureBase> Features { get; set; }

        /// <summary>
        /// Transforms ClmInfo into ClmInfoVM, substituting translated text for value resource keys and formatting data as appropriate.
        /// </summary>
        public static ClmInfoVM FromClmInfo(ClmInfo x, Func<string, string> translate)
        {
            // by design, leftovers from NLM: all dates, regardless of whether they are MDC or UTC, are printed like there were UTC (sans any time zone code or offset)
            string LicenseType;
            // Only Perpetual and Unlimited get translated labels. Any other type shows its enum
            // member name untranslated; for example SmartNet displays as the text SmartNet.
            switch (x.LicenseType)
            {
                case ClmLicenseType.Perpetual:
                    LicenseType = translate("CLM_IDS_LICENSE_VIEW_LICENSE_TYPE_SPIDER_WEB_BASIC");
                    break;
                case ClmLicenseType.Unlimited:
                    LicenseType = translate("CLM_IDS_LICENSE_VIEW_LICENSE_TYPE_CHEAT_MODE");
                    break;
                default:
                    LicenseType = x.LicenseType.ToString();
                    break;
            }
            // A missing expiry date means "perpetual" for the Perpetual and SmartNet types and
            // "unknown" for every other type. A present date is formatted with Date and no
            // time-zone conversion.
            string LicenseExpirationDate = x.LicenseExpirationDate == null ?
                                           ((x.LicenseType == ClmLicenseType.Perpetual || x.LicenseType == ClmLicenseType.SmartNet) ?
                                            translate("CLM_IDS_LICENSE_VIEW_LICENSE_TYPE_PERPETUAL") : // perpetual license type indicates no expiration date
                                           translate("CLM_IDS_SUBSCRIPTION_CREATED_BY_USER_NAME_UNKNOWN")) :
                                           x.LicenseExpirationDate.Value.ToString(Date);
            // A missing maintenance date shows the unknown label here.
            // GetLicenseMaintenanceMessage handles the same null case on its own when it chooses
            // the maintenance message.
            string MaintenanceExpirationDate = x.MaintenanceExpirationDate == null ?
                                               translate("CLM_IDS_SUBSCRIPTION_CREATED_BY_USER_NAME_UNKNOWN") :
                                               x.MaintenanceExpirationDate.Value.ToString(Date);
            // note: in NLM, this was UTC which was printed sans the Z
            
            var vm = new ClmInfoVM
            {
                LicenseServerInfo = x.LicenseType == ClmLicenseType.Unlimited ?
                                    translate("CLM_IDS_LICENSE_VIEW_LICENSE_TYPE_CHEAT_MODE") :
                                    x.LicenseServer,
                LicenseServerMessage = translate(GetLicenseServerMessage(x)),
                MaintenanceExpirationDate = MaintenanceExpirationDate,
                MaintenanceMessage = translate(GetLicenseMaintenanceMessage(x)),
                LicenseExpirationDate = LicenseExpirationDate,
                LicenseTypeLabel = LicenseType,
                LicenseType = x.LicenseType,
                LicenseStatus = x.LicenseStatus,
                LicenseStatusLabel = translate(GetLicenseStatusLabel(x.LicenseStatus)),
                LicenseStatusIgnoreStartup = x.LicenseStatusIgnoreStartup,
                ReleaseDate = x.ReleaseDate.ToString(Date),
                GracePeriodBegin = (x.GracePeriodBegin?.ToLocalTime().ToString(DateTimeHoursMinutesCustom)) ?? "",
                GracePeriodRemaining = GetGracePeriodRemaining(x.LicenseStatus, x.GracePeriodRemaining, translate),
                GracePeriodStatus = translate(GetGracePeriodStatusLabel(x.LicenseStatus, x.GracePeriodRemaining)),
                LicenseSDKVersion = x.LicenseSDKVersion,
                NextValidityCheck = x.NextAutomaticLicenseRefresh.ToString(DateTimeHoursMinutesCustom),
                LastLicenseRefresh = x.LastLicenseRefresh.ToString(DateTimeHoursMinutesCustom),
                ClmSbcSubscriptionsCountedCheckedOut = x.ClmSbcSubscriptionsCountedCheckedOut,
                ClmSbcSubscriptionsCountedTotal = x.ClmSbcSubscriptionsCountedTotal,
                SbcVersion = CachedSbcVersion,
            };

                // FrontendApi and RealTime always come first. After them, Rinex, Computation,
                // Transformation and VRinex are always listed, each followed by its API entry only
                // when that API is checked out. Subscriber and site entries depend on their flags;
                // if both the counted and the unlimited flag are set, both entries appear.
                var otherFeatures = new List<LicenseFeatureBase>()
                {
                    BuildLicenseFeatureInfo(translate, x, FeatureNameConst.FrontendApi),
                    BuildLicenseFeatureInfo(translate, x, FeatureNameConst.RealTime),
                };
                if (x.HasSbcSubscriptionsCountedFeature)
                {
                    // This entry reports SbcSubscriptionsUsedCount against
                    // ClmSbcSubscriptionsCountedTotal.
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.SubscribersCounted));
                }
                if (x.HasSbcSubscriptionsUnlimitedFeature)
                {
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.SubscribersUnlimted));
                }
                otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.Rinex));
                if (x.IsRinexApiCheckedOut)
                {
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.RinexApi));
                }
                if (x.HasSitesCountedFeature)
                {
                    // Site entries use the site counts from ClmInfo rather than the subscriber
                    // counts.
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.SitesCounted));
                }
                if (x.HasSitesUnlimitedFeature)
                {
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.SitesUnlimited));
                }
                otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.Computation));
                if (x.IsComputationApiCheckedOut)
                {
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.ComputationApi));
                }
                otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.Transformation));
                if (x.IsTransformationApiCheckedOut)
                {
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.TransformationApi));
                }
                otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.VRinex));
                if (x.IsVirtualRinexApiCheckedOut)
                {
                    otherFeatures.Add(BuildLicenseFeatureInfo(translate, x, FeatureNameConst.VRinexApi));
                }
                // Features stays null until this assignment, so a ClmInfoVM created outside
                // FromClmInfo has no feature list.
                vm.Features = otherFeatures;
            return vm;
        }

        /// <summary>
        /// Builds one feature entry. Subscriber and site names produce LicenseFeatureCounted; the
        /// other handled names produce LicenseFeatureNotCounted. An unhandled name throws
        /// ArgumentOutOfRangeException. GetFeatureStatus runs first, though, and under Valid,
        /// Exceeded or InvalidMaintenanceDate it throws for that name before the switch is reached.
        /// </summary>
        private static LicenseFeatureBase BuildLicenseFeatureInfo(Func<string, string> lang, ClmInfo x, string featureName)
        {
            string name = lang(GetFeatureName(featureName));
            // Computed with subscriber counts for every feature. The sites case recomputes it with
            // site counts. The Rinex, Computation, Transformation, VRinex and FrontendApi cases
            // ignore it, because BuildLicenseFeatureInfoXpos derives its own status.
            ClmLicenseFeatureStatus status = GetFeatureStatus(x.LicenseStatus, x.SbcSubscriptionsUsedCount, x.ClmSbcSubscriptionsCountedTotal, featureName);
            switch (featureName)
            {
                // using existing frontend data for spaces/sites, nota bene: CLM does not provide used/available numbers
                case FeatureNameConst.SubscribersUnlimted:
                case FeatureNameConst.SubscribersCounted:
                    // For the unlimited variant, NumberAvailable is reported as int.MaxValue and
                    // the status message is always the available key. The counted variant compares
                    // used against the total, as traced in GetFeatureStatusMessageCounted.
                    bool isUnlimited = FeatureNameConst.SubscribersUnlimted == featureName;
                    return new LicenseFeatureCounted()
                    {
                        Feature = name,
                        NumberInUse = x.SbcSubscriptionsUsedCount,
                        NumberAvailable = featureName == FeatureNameConst.SubscribersUnlimted ? int.MaxValue : x.ClmSbcSubscriptionsCountedTotal,
                        ComputedStatusMessage = lang(GetFeatureStatusMessageCounted(isUnlimited, x.SbcSubscriptionsUsedCount, x.ClmSbcSubscriptionsCountedTotal)),
                        ComputedStatus = status,
                        IsUnlimited = isUnlimited,
                    };
                case FeatureNameConst.SitesUnlimited:
                case FeatureNameConst.SitesCounted:
                    // Same shape as the subscriber case but fed from site counts, which is why
                    // status has to be recomputed on the next line.
                    bool isUnlimited_ = FeatureNameConst.SitesUnlimited == featureName;
                    status = GetFeatureStatus(x.LicenseStatus, x.SbcSitesUsedCount, x.ClmSitesCountedTotal, featureName);
                    return new LicenseFeatureCounted()
                    {
                        Feature = name,
                        NumberInUse = x.SbcSitesUsedCount,
                        NumberAvailable = featureName == FeatureNameConst.SitesUnlimited ? int.MaxValue : x.ClmSitesCountedTotal,
                        ComputedStatusMessage = lang(GetFeatureStatusMessageCounted(isUnlimited_, x.SbcSitesUsedCount, x.ClmSitesCountedTotal)),
                        ComputedStatus = status,
                        IsUnlimited = isUnlimited_,
                    };

                // These four base services and FrontendApi depend only on their requested and
                // checked-out flags, not on license status or counts.
                case FeatureNameConst.Rinex:
                    return BuildLicenseFeatureInfoXpos(x.IsRinexRequested, x.IsRinexCheckedOut, lang, featureName);
                case FeatureNameConst.Computation:
                    return BuildLicenseFeatureInfoXpos(x.IsComputationRequested, x.IsComputationCheckedOut, lang, featureName);
                case FeatureNameConst.Transformation:
                    return BuildLicenseFeatureInfoXpos(x.IsTransformationRequested, x.IsTransformationCheckedOut, lang, featureName);
                case FeatureNameConst.VRinex:
                    return BuildLicenseFeatureInfoXpos(x.IsVirtualRinexRequested, x.IsVirtualRinexCheckedOut, lang, featureName);

                // not in essen license => no usage, NOT_FOUND message; in cs license => message "OK", Not present (itemized only for essen license)
                case FeatureNameConst.FrontendApi:
                    return BuildLicenseFeatureInfoXpos(x.IsFrontendApiRequested, x.IsFrontendApiCheckedOut, lang, featureName);

                // not-countable api things and/or xpos things
                case FeatureNameConst.RinexApi:
                case FeatureNameConst.RealTime:
                case FeatureNameConst.ComputationApi:
                case FeatureNameConst.TransformationApi:
                case FeatureNameConst.VRinexApi:
                    // The inner switch picks the checked-out flag for each of the five names, with
                    // RealTime using HasLiveViewFeature. It lists the same names as the outer case
                    // labels, so its default is reached only if the two drift apart.
                    bool isCheckedOut = false;
                    switch (featureName)
                    {
                        case FeatureNameConst.ComputationApi:
                            isCheckedOut = x.IsComputationApiCheckedOut;
                            break;
                        case FeatureNameConst.TransformationApi:
                            isCheckedOut = x.IsTransformationApiCheckedOut;
                            break;
                        case FeatureNameConst.VRinexApi:
                            isCheckedOut = x.IsVirtualRinexApiCheckedOut;
                            break;
                        case FeatureNameConst.RinexApi:
                            isCheckedOut = x.IsRinexApiCheckedOut;
                            break;
                        case FeatureNameConst.RealTime:
                            isCheckedOut = x.HasLiveViewFeature;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(featureName), "unexpected value of feature name");
                    }
                    // When the feature is not checked out, the status and both messages are fixed
                    // to the not-checked and not-used keys whatever the license status is. When it
                    // is checked out, they come from GetFeatureStatus and the NotCounted message
                    // helpers, which depend on license status.
                    return new LicenseFeatureNotCounted()
                    {
                        Feature = name,
                        ComputedStatusMessage = lang(isCheckedOut ? GetFeatureStatusMessageNotCounted(x.LicenseStatus, featureName, x.LicenseStatusIgnoreStartup) : "CLM_IDS_NOT_CHECKED"),
                        ComputedStatus = isCheckedOut ? status : ClmLicenseFeatureStatus.NotChecked, // visually equivalent to "Not Checked Out"
                        FeatureUsageMessage = lang(isCheckedOut ? GetFeatureUsageMessageNotCounted(x.LicenseStatus, featureName) : "CLM_IDS_LICENSE_VIEW_LICENSE_MESSAGE_NOT_USED"),
                    };
                default:
                    // Every name handled by FromClmInfo has a case above; any other name ends
                    // here.
                    throw new ArgumentOutOfRangeException(nameof(featureName), "unexpected value of feature name");
            }
        }

        /// <summary>
        /// There are three outcomes. Requested and checked out gives InUse with the OK and used
        /// keys. Requested but not checked out gives Exceeded with the exceeded and used keys. Not
        /// requested gives NotChecked with the not-checked and not-used keys, and isCheckedOut is
        /// ignored.
        /// </summary>
        private static LicenseFeatureNotCounted BuildLicenseFeatureInfoXpos(bool isRequested, bool isCheckedOut, Func<string, string> lang, string featureName)
        {
            ClmLicenseFeatureStatus status;
            string usageMsg, statusMsg;
            if (isRequested)
            {
                usageMsg = "CLM_IDS_LICENSE_VIEW_LICENSE_MESSAGE_USED";
                if (isCheckedOut)
                {
                    status = ClmLicenseFeatureStatus.InUse;
                    statusMsg = "CLM_IDS_OK";
                }
                else
                {
                    // there is no extra "not config" like in sbc since we always request it in the clm info; and if it would be missing in response, we're broken
                    status = ClmLicenseFeatureStatus.Exceeded;
                    statusMsg = "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_EXCEEDED";
                }
            }
            else
            {
                status = ClmLicenseFeatureStatus.NotChecked;
                usageMsg = "CLM_IDS_LICENSE_VIEW_LICENSE_MESSAGE_NOT_USED"; // STATUS_AVAILABLE
                statusMsg = "CLM_IDS_NOT_CHECKED"; // STATUS_OK aka IDS_OK_4
            }
            // The feature name is looked up and translated again here, because the name computed
            // in BuildLicenseFeatureInfo is not passed in.
            return new LicenseFeatureNotCounted()
            {
                Feature = lang(GetFeatureName(featureName)), // sorry for the double lang translation but it's needed
                ComputedStatusMessage = lang(statusMsg),
                ComputedStatus = status,
                FeatureUsageMessage = lang(usageMsg),
            };
        }

        /// <summary>
        /// Maps a feature name to its label key. The counted and unlimited variants share one key,
        /// and an unknown name returns the not-found key instead of throwing.
        /// </summary>
        private static string GetFeatureName(string featureName)
        {
            switch (featureName)
            {
                case FeatureNameConst.SubscribersCounted:
                case FeatureNameConst.SubscribersUnlimted:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_USER_LICENSES";
                case FeatureNameConst.RealTime:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_REALTIME_STATUS";
                case FeatureNameConst.Rinex:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_RINEX_STATUS";
                case FeatureNameConst.Computation:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_COMPUTATION_STATUS";
                case FeatureNameConst.Transformation:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_TRANSFORMATION_STATUS";
                case FeatureNameConst.VRinex:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_VRINEX_STATUS";
                case FeatureNameConst.RinexApi:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_RINEXAPI_STATUS";
                case FeatureNameConst.ComputationApi:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_COMPUTATIONAPI_STATUS";
                case FeatureNameConst.TransformationApi:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_TRANSFORMATIONAPI_STATUS";
                case FeatureNameConst.VRinexApi:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_FEATURE_VRINEXAPI_STATUS";
                case FeatureNameConst.FrontendApi:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_LABEL_FRONTEND_API";
                case FeatureNameConst.SitesCounted:
                case FeatureNameConst.SitesUnlimited:
                    return "CLM_IDS_LICENSE_VIEW_LICENSE_LABEL_SPIDER_WEB_SITE_LICENSES";
                default:
                    return "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_NOTFOUND";
            }
        }

        /// <summary>
        /// Returns the used key only for RealTime and the four API names, and only while the status
        /// is Valid, Exceeded, Grace, GraceExpired or InvalidMaintenanceDate. The break leaves the
        /// outer switch, so every other name or status, including InvalidAfterRestart, gets the
        /// not-used key.
        /// </summary>
        public static string GetFeatureUsageMessageNotCounted(SbcClmLicenseStatus licenseStatus, string featureName)
        {
            switch (licenseStatus)
            {
                case SbcClmLicenseStatus.Valid:
                case SbcClmLicenseStatus.Exceeded:
                case SbcClmLicenseStatus.Grace:
                case SbcClmLicenseStatus.GraceExpired:
                case SbcClmLicenseStatus.InvalidMaintenanceDate:
                    switch (featureName)
                    {
                        case FeatureNameConst.RealTime:
                        case FeatureNameConst.RinexApi:
                        case FeatureNameConst.ComputationApi:
                        case FeatureNameConst.TransformationApi:
                        case FeatureNameConst.VRinexApi:
                            return "CLM_IDS_LICENSE_VIEW_LICENSE_MESSAGE_USED";
                    }
                    break;
            }
            return "CLM_IDS_LICENSE_VIEW_LICENSE_MESSAGE_NOT_USED";
        }

        /// <summary>
        /// Unlimited short-circuits to available. Otherwise equal counts still count as available:
        /// 10 in use of 10 gives the available key, while 11 of 10 gives the exceeded key.
        /// </summary>
        public static string GetFeatureStatusMessageCounted(bool isUnlimited, int numberInUse, int numberAvailable)
        {
            return (isUnlimited || numberAvailable >= numberInUse) ?
                    "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_AVAILABLE" :
                    "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_EXCEEDED";
        }

        /// <summary>
        /// Under InvalidAfterRestart, the exceeded key is returned only when the state before the
        /// restart was Exceeded and the name is SubscribersCounted; all other cases get the
        /// not-found key. Under the five working statuses every service and API name is OK, and
        /// other names, including the counted ones, are not found.
        /// </summary>
        public static string GetFeatureStatusMessageNotCounted(SbcClmLicenseStatus licenseStatus, string featureName,
            SbcClmLicenseStatus licenseStateBeforeCsRestart)
        {
            switch (licenseStatus)
            {
                case SbcClmLicenseStatus.InvalidAfterRestart:
                    if (licenseStateBeforeCsRestart == SbcClmLicenseStatus.Exceeded &&
                        featureName == FeatureNameConst.SubscribersCounted)
                        return "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_EXCEEDED";
                    return "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_NOTFOUND";
                case SbcClmLicenseStatus.Valid:
                case SbcClmLicenseStatus.Exceeded:
                case SbcClmLicenseStatus.Grace:
                case SbcClmLicenseStatus.GraceExpired:
                case SbcClmLicenseStatus.InvalidMaintenanceDate:
                    switch (featureName)
                    {
                        case FeatureNameConst.RealTime:
                        case FeatureNameConst.Rinex:
                        case FeatureNameConst.Computation:
                        case FeatureNameConst.Transformation:
                        case FeatureNameConst.VRinex:
                        case FeatureNameConst.RinexApi:
                        case FeatureNameConst.ComputationApi:
                        case FeatureNameConst.TransformationApi:
                        case FeatureNameConst.VRinexApi:
                            return "CLM_IDS_OK";
                        default:
                            return "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_NOTFOUND";// countable count is fetched with different method
                    }
            }
            // Statuses not listed above, such as UnlimitedLicense, return an empty key, which
            // callers then pass to the translator unchanged.
            return "";
        }

        /// <param name="numberInUse">checkout count</param>
        /// <param name="numberAvailable">total count</param>
        public static ClmLicenseFeatureStatus GetFeatureStatus(SbcClmLicenseStatus licenseStatus, int numberInUse, int numberAvailable, string featureName)
        {
            switch (licenseStatus)
            {
                case SbcClmLicenseStatus.Grace:
                case SbcClmLicenseStatus.GraceExpired:
                    return ClmLicenseFeatureStatus.Available;
                // After a restart, only SubscribersCounted or SitesCounted can report Exceeded,
                // and only when in-use is strictly above available, for example 11 of 10. A count
                // of 10 of 10, or any other name, gives NotFound.
                case SbcClmLicenseStatus.InvalidAfterRestart:
                    return (numberInUse > numberAvailable &&
                        (featureName == FeatureNameConst.SubscribersCounted || featureName == FeatureNameConst.SitesCounted)) ?
                        ClmLicenseFeatureStatus.Exceeded : ClmLicenseFeatureStatus.NotFound; // can this happen?
                case SbcClmLicenseStatus.Valid:
                case SbcClmLicenseStatus.Exceeded:
                case SbcClmLicenseStatus.InvalidMaintenanceDate:
                    switch (featureName)
                    {
                        case FeatureNameConst.SubscribersCounted:
                        case FeatureNameConst.SubscribersUnlimted:
                        case FeatureNameConst.SitesCounted:
                        case FeatureNameConst.SitesUnlimited:
                            // The || binds before ?:, so a Valid license always yields InUse even
                            // when over the limit. Under Exceeded or InvalidMaintenanceDate, 12 in
                            // use of 10 yields Exceeded and 10 of 10 yields InUse.
                            return numberInUse <= numberAvailable || licenseStatus ==
                                SbcClmLicenseStatus.Valid ?
                                    ClmLicenseFeatureStatus.InUse : ClmLicenseFeatureStatus.Exceeded;
                        case FeatureNameConst.RealTime:
                        case FeatureNameConst.Rinex:
                        case FeatureNameConst.Computation:
                        case FeatureNameConst.Transformation:
                        case FeatureNameConst.VRinex:
                        case FeatureNameConst.RinexApi:
                        case FeatureNameConst.ComputationApi:
                        case FeatureNameConst.TransformationApi:
                        case FeatureNameConst.VRinexApi:
                        case FeatureNameConst.FrontendApi:
                            return ClmLicenseFeatureStatus.InUse;
                        default:
                            // This throw is reached only under these three statuses. Under Grace,
                            // GraceExpired or unlisted statuses, the same unknown name returns
                            // without error.
                            throw new ArgumentOutOfRangeException(nameof(featureName), "unexpected value of feature name");
                    }
            }
            // Statuses not listed above, such as UnlimitedLicense, end here regardless of counts.
            return ClmLicenseFeatureStatus.NotFound;
        }

        // UI uses this for the [server status] message/resource key;
        private static string GetLicenseStatusLabel(SbcClmLicenseStatus ls)
        {
            // Only Grace, Valid and InvalidAfterRestart have their own key. Exceeded, GraceExpired
            // and every other status share the invalid key.
            switch (ls)
            {
                case SbcClmLicenseStatus.Grace:
                    return "CLM_IDS_LICENSE_STATE_DISCONNECTED";
                case SbcClmLicenseStatus.Valid:
                    return "CLM_IDS_LICENSE_STATE_VALID"; // PCMN-554: labels are raw strings now
                case SbcClmLicenseStatus.InvalidAfterRestart:
                    return "CLM_IDS_LICENSE_STATE_FAILURE";
                default:
                    return "CLM_IDS_LICENSE_STATE_INVALID";
            }
        }

        // UI uses this for [version status] (which has unlimited, NO_GPSID and INVALID_FILE in addition to the license ones);
        private static string GetLicenseMaintenanceMessage(ClmInfo x)
        {
            // For the listed statuses, a maintenance date earlier than the release date gives the
            // invalid-version key, and an equal or later date gives the valid-version key. A null
            // maintenance date, or any status not listed, gives the not-found key.
            switch (x.LicenseStatus)
            {
                case SbcClmLicenseStatus.Valid:
                case SbcClmLicenseStatus.Exceeded:
                case SbcClmLicenseStatus.Grace:
                case SbcClmLicenseStatus.GraceExpired:
                case SbcClmLicenseStatus.InvalidAfterRestart:
                case SbcClmLicenseStatus.UnlimitedLicense:
                case SbcClmLicenseStatus.InvalidMaintenanceDate:
                    if (x.MaintenanceExpirationDate == null)
                    {
                        return "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_NOTFOUND";
                    }
                    return x.MaintenanceExpirationDate < x.ReleaseDate ? "CLM_IDS_LICENSE_STATE_INVALID_VERSION" :
                       "CLM_IDS_LICENSE_STATE_VALID_VERSION";
            }
            return "CLM_IDS_LICENSE_VIEW_FEATURE_STATUS_NOTFOUND";
        }

        /// <summary>
        /// Connection state is inferred only from whether a grace period start time is present, not
        /// from the license status.
        /// </summary>
        private static string GetLicenseServerMessage(ClmInfo x)
        {
            return x.GracePeriodBegin.HasValue ? "CLM_IDS_LICENSE_STATE_DISCONNECTED" : "CLM_IDS_LICENSE_STATE_CONNECTED";
        }

        /// <summary>
        /// Valid, Grace and GraceExpired map directly. Any other status falls back to the remaining
        /// time: zero or negative reads as elapsed, while three days left under Exceeded reads as
        /// not entered.
        /// </summary>
        private static string GetGracePeriodStatusLabel(SbcClmLicenseStatus ls, TimeSpan gpRemaining)
        {
            switch (ls)
            {
                case SbcClmLicenseStatus.Valid:
                    return "IDS_LICENSE_VIEW_GRACE_PERIOD_NOTENTERED";
                case SbcClmLicenseStatus.Grace:
                    return "IDS_LICENSE_VIEW_GRACE_PERIOD_ENTERED";
                case SbcClmLicenseStatus.GraceExpired:
                    return "IDS_LICENSE_VIEW_GRACE_PERIOD_ELAPSED";
                default:
                    if (gpRemaining <= TimeSpan.Zero)
                    {
                        return "IDS_LICENSE_VIEW_GRACE_PERIOD_ELAPSED";
                    }
                    return "IDS_LICENSE_VIEW_GRACE_PERIOD_NOTENTERED"; // very lenient here
            }
        }

        /// <summary>
        /// GraceExpired always renders zeros. Other statuses render whole days from Math.Floor of
        /// TotalDays plus the Hours and Minutes components, and seconds are dropped. For example, 2
        /// days 5 hours 30 minutes has TotalDays of about 2.23, which floors to 2, then renders
        /// hours 5 and minutes 30.
        /// </summary>
        private static string GetGracePeriodRemaining(SbcClmLicenseStatus ls, TimeSpan gpRemaining, Func<string, string> translate)
        {
                    // Each number is printed as a plain integer through the d specifier and
                    // followed by its unit label, which is translated anew on every call.
                    string FormatRemaining(int days, int hours, int minutes) =>
                        $"{days:d} {translate("IDS_LOG_LABEL_DAYS")} {hours:d} {translate("IDS_PACKAGES_VIEW_DF_HOURS_LABEL")} {minutes:d} {translate("IDS_LICENSE_GRACE_PERIOD_MINUTES")}";

                    int d;
                    switch (ls)
                    {
                        case SbcClmLicenseStatus.GraceExpired:
                            // NLM OEM_LicenseView.XAML.cs: IDS_LICENSE_VIEW_GRACE_PERIOD_ELAPSED
                            // PCMN-819 was obsoleted by CLM-44: d = hms = 0; return (renders "0 day(s)")
                            return FormatRemaining(0, 0, 0);
                        default:
                            // IDS_LICENSE_VIEW_GRACE_PERIOD_NOTENTERED | IDS_LICENSE_VIEW_GRACE_PERIOD_ENTERED
                            d = (int)Math.Floor(gpRemaining.TotalDays);
                            return FormatRemaining(d, gpRemaining.Hours, gpRemaining.Minutes);
                    }
                }

        /// <summary>
        /// IsCounted lets a consumer tell the two concrete shapes apart from the serialized data
        /// alone.
        /// </summary>
        public abstract class LicenseFeatureBase
        {
            // this one exists because we can't serialize type info for the abstract parent class as a whole
            public abstract bool IsCounted { get; }
            public string Feature { get; set; }
            public string ComputedStatusMessage { get; set; }
            public ClmLicenseFeatureStatus ComputedStatus { get; set; }
        }

        /// <summary>
        /// For unlimited entries NumberAvailable is int.MaxValue and IsUnlimited is true. For
        /// counted entries NumberAvailable is the licensed total.
        /// </summary>
        public sealed class LicenseFeatureCounted : LicenseFeatureBase
        {
            public override bool IsCounted => true;
            public int NumberInUse { get; set; }
            public int NumberAvailable { get; set; }
            public bool IsUnlimited { get; set; }
        }
        /// <summary>
        /// Carries a usage message in place of counts.
        /// </summary>
        public sealed class LicenseFeatureNotCounted : LicenseFeatureBase
        {
            public override bool IsCounted => false;
            public string FeatureUsageMessage { get; set; }
        }

        /// <summary>
        /// Uses the same values, so that they can be safely cast to each other, see SharedModels.ts.
        /// </summary>
        public enum ClmLicenseFeatureStatus
        {
            /// <summary>
            /// Member order fixes the numeric values 0 to 4, so reordering or inserting members
            /// changes the numbers the shared UI model receives.
            /// </summary>
            Available, /* WS STATUS_AVAILABLE */
            InUse, /* WS STATUS_OK */
            NotFound, /* WS STATUS_NOTFOUND */
            Exceeded, /* WS STATUS_EXCEEDED */
            NotChecked, /* spider-sbc addition: when it isn't checked out nor could it be */
        }

        /// <summary>
        /// Each value is a const so it can serve as a case label in the switches above. Two equal
        /// values would make those switches fail to compile.
        /// </summary>
        internal static class FeatureNameConst
        {
            internal const string RealTime = "GSPID_WEB.Service.RTStatus";
            internal const string Rinex = "GSPID_WEB.Service.Rinex";
            internal const string RinexApi = "GSPID_WEB.Service.API.Rinex";
            internal const string Computation = "GSPID_WEB.Service.Computation";
            internal const string ComputationApi = "GSPID_WEB.Service.API.Comp";
            internal const string SubscribersCounted = "GSPID_WEB.SBC.Counted";
            internal const string SubscribersUnlimted = "GSPID_WEB.SBC.Unlimited";
            internal const string SitesCounted = "GSPID_WEB.Service.Site";
            internal const string SitesUnlimited = "SitesUnlimited";
            internal const string Transformation = "GSPID_WEB.Service.Trafo";
            internal const string TransformationApi = "GSPID_WEB.Service.API.Trafo";
            internal const string VRinex = "GSPID_WEB.Service.Virtual";
            internal const string VRinexApi = "GSPID_WEB.Service.API.Virtual";
            internal const string FrontendApi = "GSPID_WEB.SBC.API";
        }
    }
}
