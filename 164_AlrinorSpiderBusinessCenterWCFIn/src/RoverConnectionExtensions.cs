/*
 * Maps rover connection records between the WCF contract classes and the core model classes in
 * both directions, one field at a time, with list and paged-result forms built on top. The list
 * and paged overloads send every element through the single-object overload, and the nested Events
 * collection goes through its own ToCoreModel or ToWcfModel overload. Every method is static and
 * keeps no state, so calls need no particular order. A null argument yields null instead of an
 * exception, and paged results convert only from core to WCF.
 */
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RoverConnectionExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Model.RoverConnection ToCoreModel(this Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection wcfModel)
        {
            // Because this is an extension method it can run on a null receiver, which is how the
            // list overloads below turn a null element into a null entry.
            if (wcfModel == null)
            {
                return null;
            }

            var coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.RoverConnection();

            coreModel.ConnectionId = wcfModel.ConnectionId;
            coreModel.SubscriptionId = wcfModel.SubscriptionId;
            coreModel.CredentialId = wcfModel.CredentialId;
            coreModel.Username = wcfModel.Username;
            coreModel.CredentialUsername = wcfModel.CredentialUsername;
            coreModel.SbcUserId = wcfModel.SbcUserId;
            coreModel.HasDetailedConnectionLog = wcfModel.HasDetailedConnectionLog;
            coreModel.StartTime = wcfModel.StartTime;
            coreModel.RoverLatitude = wcfModel.RoverLatitude;
            coreModel.RoverLongitude = wcfModel.RoverLongitude;
            // Events is converted, not assigned, so the core object holds core-typed events; the
            // overload used is picked by the static type of Events.
            coreModel.Events = wcfModel.Events.ToCoreModel();

            return coreModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnection> ToCoreModel(this IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Select calls the single-object overload for each element and keeps count and order;
            // for input [a, null] the result is a new List [a', null].
            var models = wcfModels.Select(m => m.ToCoreModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.RoverConnection coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection();

            wcfModel.ConnectionId = coreModel.ConnectionId;
            wcfModel.SubscriptionId = coreModel.SubscriptionId;
            wcfModel.CredentialId = coreModel.CredentialId;
            wcfModel.Username = coreModel.Username;
            wcfModel.CredentialUsername = coreModel.CredentialUsername;
            wcfModel.SbcUserId = coreModel.SbcUserId;
            wcfModel.HasDetailedConnectionLog = coreModel.HasDetailedConnectionLog;
            wcfModel.StartTime = coreModel.StartTime;
            wcfModel.RoverLatitude = coreModel.RoverLatitude;
            wcfModel.RoverLongitude = coreModel.RoverLongitude;
            // Mirrors the ToCoreModel step; a field added to one direction must be added to the
            // other for a round trip to keep it.
            wcfModel.Events = coreModel.Events.ToWcfModel();

            return wcfModel;
        }

        public static IList<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnection> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            var models = coreModels.Select(m => m.ToWcfModel()).ToList();

            return models;
        }

        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.RoverConnection> coreModel)
        {
            if (coreModel == null)
            {
                return null;
            }

            var wcfModel = new Alrinor.Spider.BusinessCenter.WCFInterfaces.MultipleResult<Alrinor.Spider.BusinessCenter.WCFInterfaces.RoverConnection>();

            wcfModel.TotalCount = coreModel.TotalCount;
            // Entries must be non-null, because Select runs on it unchecked and would throw
            // ArgumentNullException. TotalCount is copied, not counted, so 20 entries may sit
            // beside a TotalCount of 135.
            wcfModel.Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray();
            return wcfModel;
        }
    }
}
