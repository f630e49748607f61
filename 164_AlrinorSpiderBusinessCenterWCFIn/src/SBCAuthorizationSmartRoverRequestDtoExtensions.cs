/*
 * Maps the smart rover authorization request, a nonce plus a certificate, between the WCF contract
 * form and the core service form. The single-object converters copy both fields and turn null into
 * null. The list and paged overloads apply them per element, keeping null entries in place. The
 * paged overload wraps service-namespace entries in the MultipleResult from the model namespace.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Services;

using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class SBCAuthorizationSmartRoverRequestDtoExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationSmartRoverRequestDto ToCoreModel(this SBCAuthorizationSmartRoverRequestDto wcfModel)
        {
            // Nonce and Certificate are assigned directly, with no validation or transformation,
            // so the core object holds whatever values the contract object held.
            return wcfModel == null ? null : new Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationSmartRoverRequestDto()
            {
                Nonce = wcfModel.Nonce,
                Certificate = wcfModel.Certificate,
            };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationSmartRoverRequestDto> ToCoreModel(this IList<SBCAuthorizationSmartRoverRequestDto> wcfModels)
        {
            return wcfModels == null ? null : wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Copies the same two fields in the other direction. A field added to one type must be
        /// added here and in ToCoreModel to survive a round trip.
        /// </summary>
        public static SBCAuthorizationSmartRoverRequestDto ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationSmartRoverRequestDto coreModel)
        {
            return coreModel == null ? null : new SBCAuthorizationSmartRoverRequestDto()
            {
                Nonce = coreModel.Nonce,
                Certificate = coreModel.Certificate,
            };
        }

        public static IList<SBCAuthorizationSmartRoverRequestDto> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationSmartRoverRequestDto> coreModels)
        {
            return coreModels == null ? null : coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SBCAuthorizationSmartRoverRequestDto> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationSmartRoverRequestDto> coreModel)
        {
            // TotalCount is copied unchanged, and a null Entries makes Select throw.
            return coreModel == null ? null : new MultipleResult<SBCAuthorizationSmartRoverRequestDto>()
            {
                TotalCount = coreModel.TotalCount,
                Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray(),
            };
        }
    }
}
