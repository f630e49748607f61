using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Defines Connection extensions
    /// </summary>
    public static class ConnectionExtensions
    {
        /// <summary>
        /// Converts WCF connection to core model
        /// </summary>
        /// <param name="wcfModel">The WCF connection</param>
        /// <returns>The core model Connection</returns>
        public static BusinessCenter.Core.Model.Connection ToCoreModel(this Connection wcfModel)
        {
            // A null contract object maps to null, not to an empty model, so callers can tell a
            // missing connection from one whose fields are all empty.
            if (wcfModel == null)
            {
                return null;
            }

            // Each field is copied one to one under the same name. A field added to both classes
            // but not listed here is left at its default after conversion, without any error.
            BusinessCenter.Core.Model.Connection coreModel = new BusinessCenter.Core.Model.Connection
            {
                SubscriptionId = wcfModel.SubscriptionId,
                ConnectionId = wcfModel.ConnectionId,
                UserName = wcfModel.UserName,
                CompanyName = wcfModel.CompanyName,
                RoverType = wcfModel.RoverType,
                Start = wcfModel.Start,
                Stop = wcfModel.Stop,
                Duration = wcfModel.Duration,
                Position = wcfModel.Position.ToCoreModel(),
                HasDetailedConnectionLog = wcfModel.HasDetailedConnectionLog,
                CredentialId = wcfModel.CredentialId,
                CredentialName = wcfModel.CredentialName,
                RtkServerHostName = wcfModel.RtkServerHostName,
                ArticleNumber = wcfModel.ArticleNumber,
                TimeToFirstData = wcfModel.TimeToFirstData,
                NoCorrectionTime = wcfModel.NoCorrectionTime,
                SingleBaseTime = wcfModel.SingleBaseTime,
                NetworkRtkTime = wcfModel.NetworkRtkTime
            };

            return coreModel;
        }

        /// <summary>
        /// Converts list of WCF connections to core model
        /// </summary>
        /// <param name="wcfModels">List of WCF connections</param>
        /// <returns>The list of core model Connections</returns>
        public static IList<BusinessCenter.Core.Model.Connection> ToCoreModel(this IList<Connection> wcfModels)
        {
            // A null list stays null and an empty list gives a new empty list, so "no list" and
            // "no items" stay distinct.
            if (wcfModels == null)
            {
                return null;
            }

            // Items keep their order, and a null item becomes a null entry, so the result always
            // has the same count as the input.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Convert core model to WCF connection.
        /// </summary>
        /// <param name="coreModel">The core model connection</param>
        /// <returns>The WCF connection</returns>
        public static Connection ToWcfModel(this BusinessCenter.Core.Model.Connection coreModel)
        {
            // Mirrors ToCoreModel: a null core connection gives null.
            if (coreModel == null)
            {
                return null;
            }

            // This is the same field list as ToCoreModel in the other direction. Keep the two
            // lists in step, or a round trip loses the values that are missing from one side.
            Connection wcfModel = new Connection
            {
                SubscriptionId = coreModel.SubscriptionId,
                ConnectionId = coreModel.ConnectionId,
                UserName = coreModel.UserName,
                CompanyName = coreModel.CompanyName,
                RoverType = coreModel.RoverType,
                Start = coreModel.Start,
                Stop = coreModel.Stop,
                Duration = coreModel.Duration,
                Position = coreModel.Position.ToWcfModel(),
                HasDetailedConnectionLog = coreModel.HasDetailedConnectionLog,
                CredentialId = coreModel.CredentialId,
                CredentialName = coreModel.CredentialName,
                RtkServerHostName = coreModel.RtkServerHostName,
                ArticleNumber = coreModel.ArticleNumber,
                TimeToFirstData = coreModel.TimeToFirstData,
                NoCorrectionTime = coreModel.NoCorrectionTime,
                SingleBaseTime = coreModel.SingleBaseTime,
                NetworkRtkTime = coreModel.NetworkRtkTime
            };

            return wcfModel;
        }

        /// <summary>
        /// Converts list of core model connections to WCF model.
        /// </summary>
        /// <param name="coreModels">List of core model connections</param>
        /// <returns>The list of WCF connections</returns>
        public static IList<Connection> ToWcfModel(this IList<BusinessCenter.Core.Model.Connection> coreModels)
        {
            // A null list stays null and an empty list gives an empty list.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts multiple results of core model connections to WCF model.
        /// </summary>
        /// <param name="coreModel">Multiple results of core model connections</param>
        /// <returns>The multiple results of WCF connections</returns>
        public static MultipleResult<Connection> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.Connection> coreModel)
        {
            // TotalCount is copied as given, not counted from Entries, so it can describe the
            // whole result set while Entries holds one page. For example, TotalCount 250 can
            // arrive with 50 entries.
            if (coreModel != null)
            {
                // Entries is returned as an array, and each entry keeps its position. A null entry
                // becomes null.
                return new MultipleResult<Connection>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }

            return null;
        }
    }
}
