/*
 * Converts user accounts between the WCF contract type and the core model type, as single objects,
 * as lists and as paged results. The single-object converters copy scalar settings directly:
 * access limits, logging flags, dates, host address and identifiers. Nested values are passed to
 * their own converters: status, privileges, dealer, distribution channel, subscriptions,
 * credential and preferences. The list and paged forms call the single converter for each element,
 * so one top-level call converts a user's whole object graph.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// contains an extension method to convert an WcfUser to a User and vice versa.
    /// </summary>
    public static class WcfUserExtensions
    {
		/// <summary>
		/// A null input gives null. Each related entity arrives twice, once as an id (DealerId,
		/// DistributionChannelId, CredentialId) and once as a nested object. The two are copied
		/// independently, with no check that they refer to the same entity, so any mismatch in the
		/// source is carried over unchanged.
		/// </summary>
		public static Alrinor.Spider.BusinessCenter.Core.Model.User ToCoreModel(this WcfUser wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel=new Alrinor.Spider.BusinessCenter.Core.Model.User();
            coreModel.Id=wcfModel.Id;
            coreModel.Status=wcfModel.Status.ToCoreModel();
            coreModel.Privileges=wcfModel.Privileges.ToCoreModel();
            coreModel.MaxSimultaneousAccess=wcfModel.MaxSimultaneousAccess;
            coreModel.DialInAuthentication=wcfModel.DialInAuthentication;
            coreModel.IncludeInConnectionLog=wcfModel.IncludeInConnectionLog;
            coreModel.GenerateDetailedConnectionLog=wcfModel.GenerateDetailedConnectionLog;
            coreModel.GenerateNmeaDataLogs=wcfModel.GenerateNmeaDataLogs;
            coreModel.RegistrationDate=wcfModel.RegistrationDate;
            coreModel.HostAddress=wcfModel.HostAddress;
            // GPUID1 and GPUID2 are copied as plain values, with no conversion or check.
            coreModel.GPUID1=wcfModel.GPUID1;
            coreModel.GPUID2=wcfModel.GPUID2;
            coreModel.DisconnectTime=wcfModel.DisconnectTime;
            coreModel.FtpPushForDetailedConnectionLogs=wcfModel.FtpPushForDetailedConnectionLogs;
            coreModel.IncognitoLiveView=wcfModel.IncognitoLiveView;
            coreModel.IncognitoReporting=wcfModel.IncognitoReporting;
            coreModel.DisableConnectionLogging=wcfModel.DisableConnectionLogging;
            coreModel.DealerId=wcfModel.DealerId;
            coreModel.Dealer=wcfModel.Dealer.ToCoreModel();
            coreModel.DistributionChannelId=wcfModel.DistributionChannelId;
            coreModel.DistributionChannel=wcfModel.DistributionChannel.ToCoreModel();
            coreModel.Subscriptions=wcfModel.Subscriptions.ToCoreModel();
            coreModel.CredentialId=wcfModel.CredentialId;
            coreModel.Credential=wcfModel.Credential.ToCoreModel();
            coreModel.IsDealerImplicit=wcfModel.IsDealerImplicit;
            coreModel.IsLoggedInToMobileApp=wcfModel.IsLoggedInToMobileApp;
            coreModel.Preferences=wcfModel.Preferences.ToCoreModel();
            // DynamicData is assigned directly, unlike Preferences, so its property type must be
            // the same on both models for this line to compile.
            coreModel.DynamicData=wcfModel.DynamicData;
            return coreModel;
        }

		/// <summary>
		/// Returns a new list of the same length and order, in which every user is fully converted
		/// including nested objects. A null list gives null.
		/// </summary>
		public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.User> ToCoreModel(this System.Collections.Generic.IList<WcfUser> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		/// <summary>
		/// This mirrors ToCoreModel in the same field order. A property added to User needs the
		/// same assignment in both methods. Otherwise it is lost in one direction, and a round trip
		/// returns it at its default value.
		/// </summary>
		public static WcfUser ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.User coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel=new WcfUser();
            wcfModel.Id=coreModel.Id;
            wcfModel.Status=coreModel.Status.ToWcfModel();
            wcfModel.Privileges=coreModel.Privileges.ToWcfModel();
            wcfModel.MaxSimultaneousAccess=coreModel.MaxSimultaneousAccess;
            wcfModel.DialInAuthentication=coreModel.DialInAuthentication;
            wcfModel.IncludeInConnectionLog=coreModel.IncludeInConnectionLog;
            wcfModel.GenerateDetailedConnectionLog=coreModel.GenerateDetailedConnectionLog;
            wcfModel.GenerateNmeaDataLogs=coreModel.GenerateNmeaDataLogs;
            wcfModel.RegistrationDate=coreModel.RegistrationDate;
            wcfModel.HostAddress=coreModel.HostAddress;
            wcfModel.GPUID1=coreModel.GPUID1;
            wcfModel.GPUID2=coreModel.GPUID2;
            wcfModel.DisconnectTime=coreModel.DisconnectTime;
            wcfModel.FtpPushForDetailedConnectionLogs=coreModel.FtpPushForDetailedConnectionLogs;
            wcfModel.IncognitoLiveView=coreModel.IncognitoLiveView;
            wcfModel.IncognitoReporting=coreModel.IncognitoReporting;
            wcfModel.DisableConnectionLogging=coreModel.DisableConnectionLogging;
            wcfModel.DealerId=coreModel.DealerId;
            wcfModel.Dealer=coreModel.Dealer.ToWcfModel();
            wcfModel.DistributionChannelId=coreModel.DistributionChannelId;
            wcfModel.DistributionChannel=coreModel.DistributionChannel.ToWcfModel();
            wcfModel.Subscriptions=coreModel.Subscriptions.ToWcfModel();
            wcfModel.CredentialId=coreModel.CredentialId;
            wcfModel.Credential=coreModel.Credential.ToWcfModel();
            wcfModel.IsDealerImplicit=coreModel.IsDealerImplicit;
            wcfModel.IsLoggedInToMobileApp=coreModel.IsLoggedInToMobileApp;
            wcfModel.Preferences=coreModel.Preferences.ToWcfModel();
            wcfModel.DynamicData=coreModel.DynamicData;
            return wcfModel;
        }

		/// <summary>
		/// Returns a new list of the same length and order, with null for null elements. A null
		/// list gives null.
		/// </summary>
		public static System.Collections.Generic.IList<WcfUser> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.User> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

		/// <summary>
		/// TotalCount is copied as it is, so paging metadata survives. Entries become a new array
		/// of converted users in the same order. Entries must not be null, because Select throws on
		/// a null source.
		/// </summary>
		public static MultipleResult<WcfUser> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.User> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<WcfUser>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }
            return null;
        }
    }
}
