namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Spider.BusinessCenter.Core.Model;

    /// <summary>
    /// Extension class for server status code WCF model object
    /// </summary>
    public static class ServerStatusCodeExtensions
    {
        /// <summary>
        /// Converts the WCF model object to a core model object.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The server status code.</returns>
        public static BusinessCenter.Core.Model.ServerStatusCode ToCoreModel(this ServerStatusCode wcfModel)
        {
            // The numeric value is kept. The two must keep matching values, or statuses will be
            // mapped wrongly.
            return (BusinessCenter.Core.Model.ServerStatusCode)wcfModel;
        }
        
        /// <summary>
        /// Converts a list of WCF model objects to a list of core objects.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The server status code collection.</returns>
        public static IList<BusinessCenter.Core.Model.ServerStatusCode> ToCoreModel(this IList<WCFInterfaces.ServerStatusCode> wcfModels)
        {
            // A null list stays null, and an empty list gives an empty list.
            if (wcfModels == null)
            {
                return null;
            }

            // The list is mapped element by element, so count and order are kept.
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts a core model object to a WCF model object.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The server status code.</returns>
        public static WCFInterfaces.ServerStatusCode ToWcfModel(this BusinessCenter.Core.Model.ServerStatusCode coreModel)
        {
            return (WCFInterfaces.ServerStatusCode)coreModel;
        }

        /// <summary>
        /// Converts a list of core model objects to a list of WCF model objects.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The server status code.</returns>
        public static IList<WCFInterfaces.ServerStatusCode> ToWcfModel(this IList<BusinessCenter.Core.Model.ServerStatusCode> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            // The result is a new list, and the source list is left as it is.
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }
    }
}
