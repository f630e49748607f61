using System.Linq;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for <see cref="SiteEditUIDto"/>.
    /// </summary>
    public static class SiteEditUIDtoExtensions
    {
        /// <summary>
        /// Converts from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModel">The object to be converted to a core object.</param>
        /// <returns>The converted core object.</returns>
        public static CoreModel.SiteEditUIDto ToCoreModel(this SiteEditUIDto wcfModel)
        {
            // A missing edit setting maps to null, not to a default object with
            // HideFromUserInterface false.
            if (wcfModel == null)
            {
                return null;
            }

            // Only Id and HideFromUserInterface exist on this object. A member added to either
            // model is dropped until it is mapped here.
            var coreModel = new CoreModel.SiteEditUIDto
            {
                Id = wcfModel.Id,
                HideFromUserInterface = wcfModel.HideFromUserInterface
            };

            return coreModel;
        }

        /// <summary>
        /// Converts collection type from WCF-model to core-model.
        /// </summary>
        /// <param name="wcfModels">The objects to be converted to a core objects.</param>
        /// <returns>The converted core objects.</returns>
        public static System.Collections.Generic.IList<CoreModel.SiteEditUIDto> ToCoreModel(this System.Collections.Generic.IList<SiteEditUIDto> wcfModels)
        {
            // Null list gives null. Null elements stay null because the single-item conversion
            // allows them.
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
        public static SiteEditUIDto ToWcfModel(this CoreModel.SiteEditUIDto coreModel)
        {
            // Same null rule as the inbound direction, so the two directions stay symmetric.
            if (coreModel == null)
            {
                return null;
            }

            // Fields are copied one by one and no other state is shared with the core object.
            var wcfModel = new SiteEditUIDto
            {
                Id = coreModel.Id,
                HideFromUserInterface = coreModel.HideFromUserInterface
            };

            return wcfModel;
        }

        /// <summary>
        /// Converts collection type from core-model to WCF-model.
        /// </summary>
        /// <param name="coreModels">The objects to be converted to a WCF-model objects.</param>
        /// <returns>The converted WCF-model objects.</returns>
        public static System.Collections.Generic.IList<SiteEditUIDto> ToWcfModel(this System.Collections.Generic.IList<CoreModel.SiteEditUIDto> coreModels)
        {
            // A null list returns null. An empty list returns a new empty list.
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
        public static MultipleResult<SiteEditUIDto> ToWcfModel(this CoreModel.MultipleResult<CoreModel.SiteEditUIDto> coreModel)
        {
            // Entries is dereferenced without a guard, so a result whose Entries is null throws
            // here. TotalCount describes the whole query, not the length of this page.
            return coreModel == null ? null : new MultipleResult<SiteEditUIDto> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
