/*
 * Numbers the outcomes of backend API operations: Success is zero, and the values 1 through 27
 * each name one other outcome.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public enum BackendApiReturnCode
    {
        /// <summary>
        /// The values are written out explicitly, so a code stored or sent as an integer keeps its
        /// meaning even if members are reordered, and any new member needs an unused number.
        /// </summary>
        Success = 0,
        Syserror = 1,
        CompanyUnknown = 2,
        UserAlreadyExists = 3,
        UserUnknown = 4,
        GroupUnknown = 5,
        UserNameInvalid = 6,
        NameInvalid = 7,
        EmailInvalid = 8,
        PhoneInvalid = 9,
        SessionInvalid = 10,
        LanguageInvalid = 11,
        ParameterKeyInvalid = 12,
        MandatoryParameterMissing = 13,
        ParameterCanNotBeChanged = 14,
        InvalidValueDataType = 15,
        OrderUnknown = 16,
        InsufficientUserPrivileges = 17,
        InvalidArticleNumber = 18,
        ParameterValueInvalid = 19,
        UserParamsNotAssignable = 20,
        InvalidSubscription = 21,
        InvalidExpiryDate = 22,
        OrderRenewNotPossible = 23,
        OrderNumberNotUnique = 24,
        SoldToCompanyOtherDC = 25,
        CLMIsNotWorking = 26,
        InvalidUserArticleCombination = 27,
    }
}
