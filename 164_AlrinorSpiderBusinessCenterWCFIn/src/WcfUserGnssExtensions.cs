/*
 * Converts a set of eight connection, logging and access settings between the WCF contract type
 * and the core model type. The settings are a simultaneous-access limit, connection-log and
 * detailed-log flags, an NMEA log flag, two incognito switches, a disconnect time and an FTP push
 * setting. The same-named properties also appear on the full user model converted in
 * WcfUserExtensions. Here all eight are assigned directly in both directions, with no nested
 * converters. The list and paged forms run the single converter for each element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// contains an extension method to convert an WcfUserGnss to a UserGnss and vice versa.
    /// </summary>
    public static class WcfUserGnssExtensions
    {
		/// <summary>
		/// A null input gives null. Values pass through unchanged, so a MaxSimultaneousAccess of 3
		/// and a given DisconnectTime on the WCF side arrive identical in the core object. No limit
		/// or time checks are applied here.
		/// </summary>
		public static Alrinor.Spider.BusinessCenter.Core.Model.UserGnss ToCoreModel(this WcfUserGnss wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel=new Alrinor.Spider.BusinessCenter.Core.Model.UserGnss();
            coreModel.MaxSimultaneousAccess=wcfModel.MaxSimultaneousAccess;
            coreModel.IncludeInConnectionLog=wcfModel.IncludeInConnectionLog;
            coreModel.GenerateDetailedConnectionLog=wcfModel.GenerateDetailedConnectionLog;
            coreModel.GenerateNmeaDataLogs=wcfModel.GenerateNmeaDataLogs;
            coreModel.IncognitoLiveView=wcfModel.IncognitoLiveView;
            coreModel.IncognitoReporting=wcfModel.IncognitoReporting;
            coreModel.DisconnectTime=wcfModel.DisconnectTime;
            coreModel.FtpPushForDetailedConnectionLogs=wcfModel.FtpPushForDetailedConnectionLogs;
            return coreModel;
        }

		/// <summary>
		/// Returns a new list in input order, with null for null elements. A null list gives null.
		/// </summary>
		public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserGnss> ToCoreModel(this System.Collections.Generic.IList<WcfUserGnss> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		/// <summary>
		/// This mirrors ToCoreModel. Both methods list the same eight properties, and adding a
		/// setting means adding it to both, or it is dropped in one direction.
		/// </summary>
		public static WcfUserGnss ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserGnss coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel=new WcfUserGnss();
            wcfModel.MaxSimultaneousAccess=coreModel.MaxSimultaneousAccess;
            wcfModel.IncludeInConnectionLog=coreModel.IncludeInConnectionLog;
            wcfModel.GenerateDetailedConnectionLog=coreModel.GenerateDetailedConnectionLog;
            wcfModel.GenerateNmeaDataLogs=coreModel.GenerateNmeaDataLogs;
            wcfModel.IncognitoLiveView=coreModel.IncognitoLiveView;
            wcfModel.IncognitoReporting=coreModel.IncognitoReporting;
            wcfModel.DisconnectTime=coreModel.DisconnectTime;
            wcfModel.FtpPushForDetailedConnectionLogs=coreModel.FtpPushForDetailedConnectionLogs;
            return wcfModel;
        }

		/// <summary>
		/// Returns a new list in input order, and a null list gives null.
		/// </summary>
		public static System.Collections.Generic.IList<WcfUserGnss> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserGnss> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

		/// <summary>
		/// TotalCount is copied unchanged, and each entry is converted into a new array in the same
		/// order. Entries must not be null, because Select throws on a null source.
		/// </summary>
		public static MultipleResult<WcfUserGnss> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserGnss> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<WcfUserGnss>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }
            return null;
        }
    }
}
