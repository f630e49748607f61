/*
 * Converts user-with-credential wrapper objects between the WCF contract type and the core model
 * type, as single objects, as lists and as paged results. Each single-object converter builds a
 * new target and fills its two properties by passing each value to that value's own converter, so
 * the wrapper does no field mapping itself. The list and paged forms run the single converter on
 * every element, so a null element comes out as a null entry and is not skipped.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserWithCredentialWrapperExtensions
    {
        /// <summary>
        /// A null input gives null. Both nested values are handed to their own converters, so what
        /// happens when either of them is null depends on those converters.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.UserWithCredentialWrapper ToCoreModel(this UserWithCredentialWrapper wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel=new Alrinor.Spider.BusinessCenter.Core.Model.UserWithCredentialWrapper();
            coreModel.CredentialOwner=wcfModel.CredentialOwner.ToCoreModel();
            coreModel.CredentialType=wcfModel.CredentialType.ToCoreModel();
            return coreModel;
        }

        /// <summary>
        /// Builds a new List with the same length and order as the input. A null list gives null,
        /// and an empty list gives an empty list.
        /// </summary>
        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserWithCredentialWrapper> ToCoreModel(this System.Collections.Generic.IList<UserWithCredentialWrapper> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static UserWithCredentialWrapper ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserWithCredentialWrapper coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel=new UserWithCredentialWrapper();
            wcfModel.CredentialOwner=coreModel.CredentialOwner.ToWcfModel();
            wcfModel.CredentialType=coreModel.CredentialType.ToWcfModel();
            return wcfModel;
        }

        /// <summary>
        /// This is the reverse of the list ToCoreModel above, with the same null and empty
        /// behaviour.
        /// </summary>
        public static System.Collections.Generic.IList<UserWithCredentialWrapper> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserWithCredentialWrapper> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Paged results are converted only in the core-to-WCF direction here. TotalCount is copied
        /// unchanged and Entries becomes a new array, so a page of 10 entries with TotalCount 250
        /// stays 10 entries with TotalCount 250. Entries must not be null, because LINQ Select
        /// throws ArgumentNullException on a null source.
        /// </summary>
        public static MultipleResult<UserWithCredentialWrapper> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserWithCredentialWrapper> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<UserWithCredentialWrapper>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }
            return null;
        }
    }
}
