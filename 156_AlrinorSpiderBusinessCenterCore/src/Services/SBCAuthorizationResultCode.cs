/*
 * Lists the outcomes an authorization check can report: Authorized, plus separate refusal reasons
 * such as bad credentials, region or single sign-on state.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public enum SBCAuthorizationResultCode
    {
        /// <summary>
        /// Being first, this member has value 0, the default of an unset variable.
        /// </summary>
        AuthorizationError,
        InvalidUser,
        InvalidPassword,
        NotAuthorizedForProduct,
        Authorized,
        UserOutsideRegion,
        InvalidSmartRoverHandshakeData,
        SmartRoverOnNonSmartNet,
        NotAuthorizedForSmartRoverProduct,
        SsoNotActive
    }
}
