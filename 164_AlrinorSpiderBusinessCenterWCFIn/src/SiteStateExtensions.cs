using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="SiteState"/>.
    /// </summary>
    public static class SiteStateExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.SiteState ToCoreModel(this SiteState wcfModel)
        {
            // A missing state maps to null, and its nested members are never touched.
            if (wcfModel == null)
            {
                return null;
            }

            // Maps the same three state members that a Site carries, so changes here and in
            // SiteExtensions must be kept in step.
            var coreModel = new CoreModel.SiteState
            {
                SiteUniqueId = wcfModel.SiteUniqueId.ToCoreModel(),
                SiteSensorState = wcfModel.SiteSensorState.ToCoreModel(),
                RawDataStatusComActivity = wcfModel.RawDataStatusComActivity.ToCoreModel()
            };

            return coreModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.SiteState> ToCoreModel(this System.Collections.Generic.IList<SiteState> wcfModels)
        {
            // Null list gives null, while null elements inside it come out as null elements.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static SiteState ToWcfModel(this CoreModel.SiteState coreModel)
        {
            // Same null rule as inbound, so a round trip keeps null.
            if (coreModel == null)
            {
                return null;
            }

            // Each member uses its own conversion. Only these three members cross, and any others
            // are dropped.
            var wcfModel = new SiteState
            {
                SiteUniqueId = coreModel.SiteUniqueId.ToWcfModel(),
                SiteSensorState = coreModel.SiteSensorState.ToWcfModel(),
                RawDataStatusComActivity = coreModel.RawDataStatusComActivity.ToWcfModel()
            };
            return wcfModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<SiteState> ToWcfModel(this System.Collections.Generic.IList<CoreModel.SiteState> coreModels)
        {
            // A null list returns null and does not throw.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModel">The object to be converted to a WCF-model object.</param>
        /// <returns>The converted WCF-model object.</returns>
        public static MultipleResult<SiteState> ToWcfModel(this CoreModel.MultipleResult<CoreModel.SiteState> coreModel)
        {
            // Entries has no null guard here, so a null Entries throws. TotalCount is copied as is
            // and may exceed the number of entries on this page.
            return coreModel == null ? null : new MultipleResult<SiteState> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
