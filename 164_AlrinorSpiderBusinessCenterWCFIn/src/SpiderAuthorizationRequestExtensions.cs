/*
 * Maps an authorization request between the WCF contract type SpiderAuthorizationRequest and the
 * core service DTO SBCAuthorizationRequestDto, whose type names differ though their fields line
 * up. Credentials, product name, secondary user id, position values and user agent are copied
 * directly. AuthorizationTypeFlag goes through its own enum conversion, and the nested smart rover
 * request goes through SBCAuthorizationSmartRoverRequestDtoExtensions. The list and MultipleResult
 * overloads wrap the single-object converters.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    using System.Linq;
    using System.Collections.Generic;

    public static class SpiderAuthorizationRequestExtensions
    {
        public static Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationRequestDto ToCoreModel(this SpiderAuthorizationRequest wcfModel)
        {
            if (wcfModel == null) { return null; }
            // UserPositionX, UserPositionY and PositionSpecified are copied as three separate
            // values, so none of them is set or cleared based on another.
            return new Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationRequestDto { ServicePassword = wcfModel.ServicePassword, UserName = wcfModel.UserName, Password = wcfModel.Password, ProductName = wcfModel.ProductName, AuthorizationTypeFlag = wcfModel.AuthorizationTypeFlag.ToCoreModel(), SecondaryUserId = wcfModel.SecondaryUserId, UserPositionX = wcfModel.UserPositionX, UserPositionY = wcfModel.UserPositionY, PositionSpecified = wcfModel.PositionSpecified, UserAgent = wcfModel.UserAgent, SmartRoverRequest = SBCAuthorizationSmartRoverRequestDtoExtensions.ToCoreModel(wcfModel.SmartRoverRequest) };
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationRequestDto> ToCoreModel(this IList<SpiderAuthorizationRequest> wcfModels)
        {
            if (wcfModels == null) { return null; }
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        public static SpiderAuthorizationRequest ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationRequestDto coreModel)
        {
            if (coreModel == null) { return null; }
            // A null SmartRoverRequest is handed to the static converter rather than skipped, so
            // that converter's null handling decides the result.
            return new SpiderAuthorizationRequest { ServicePassword = coreModel.ServicePassword, UserName = coreModel.UserName, Password = coreModel.Password, ProductName = coreModel.ProductName, AuthorizationTypeFlag = coreModel.AuthorizationTypeFlag.ToWcfModel(), SecondaryUserId = coreModel.SecondaryUserId, UserPositionX = coreModel.UserPositionX, UserPositionY = coreModel.UserPositionY, PositionSpecified = coreModel.PositionSpecified, UserAgent = coreModel.UserAgent, SmartRoverRequest = SBCAuthorizationSmartRoverRequestDtoExtensions.ToWcfModel(coreModel.SmartRoverRequest) };
        }

        public static IList<SpiderAuthorizationRequest> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationRequestDto> coreModels)
        {
            if (coreModels == null) { return null; }
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        public static MultipleResult<SpiderAuthorizationRequest> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Services.SBCAuthorizationRequestDto> coreModel)
        {
            // A null Entries makes Select throw ArgumentNullException. Otherwise each request
            // becomes an array element in the same order, and TotalCount is copied unchanged.
            return coreModel == null ? null : new MultipleResult<SpiderAuthorizationRequest> { TotalCount = coreModel.TotalCount, Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray() };
        }
    }
}
