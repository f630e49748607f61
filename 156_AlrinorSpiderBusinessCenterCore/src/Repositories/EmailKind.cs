namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Represents the known e-mail kinds. Each kind can have one or more templates (user, admin, subscription).
    /// If neither of that, it is just single template.
    /// </summary>
    public enum EmailKind
    {
        #region Infrastructure

        /// <summary>
        /// Used for test e-mail
        /// </summary>
        TestEmail,

        #endregion

        #region Acount management

        /// <summary>
        /// Used to notify the administrator that an existing user has updated their details.
        /// </summary>
        UpdatedUserDetailsAdministrator,

        /// <summary>
        /// Used to notify the user that a subscription they signed for is now expired.
        /// </summary>
        SubscriptionExpiredUser,

        /// <summary>
        /// Used to notify the user that the subscription requested is pending confirmation.
        /// </summary>
        RequestedSubscriptionUser,

        /// <summary>
        /// Used to notify administrators that a user has requested a subscription.
        /// </summary>
        RequestedSubscriptionAdministrator,

        /// <summary>
        /// Used to notify user that the subscription requested is active.
        /// </summary>
        ActivatedSubscriptionUser,

        /// <summary>
        /// Used to notify user when one of his/hers subscription is about to expire.
        /// </summary>
        SubscriptionExpiryWarningUser,

        /// <summary>
        /// Members here have no explicit values, so each one's number comes from its position.
        /// Inserting or reordering a kind shifts the numbers of all later kinds, which matters
        /// wherever a kind is stored or sent as a number. This kind and the next follow the same
        /// User and Administrator suffix pattern as the subscription kinds, with one template for
        /// each side.
        /// </summary>
        ContactMessageUser,

        /// <summary>
        /// Administrator side of a contact message. Its text comes from GetTextUserForAdmin, which
        /// takes the dynamic contact form entries and the message text.
        /// </summary>
        ContactMessageAdministrator,

        /// <summary>
        /// Used to notify administrator that a new user requires their approval.
        /// </summary>
        ConfirmedRegistrationAdministrator,

        /// <summary>
        /// Used to notify administrator that a new user registration requires their approval.
        /// </summary>
        NewUserRegistration,

        /// <summary>
        /// Used to notify user that their registration has been confirmed.
        /// </summary>
        ConfirmedRegistrationUser,

        /// <summary>
        /// Used to notify user that their password can be recovered.
        /// </summary>
        ForgottenPassword,

        /// <summary>
        /// Used to notify user of something arbitrary.
        /// </summary>
        AdminMessageToUser,

        /// <summary>
        /// Used to notify users of something arbitrary.
        /// </summary>
        AdminMessageToUserGroup,

        #endregion

        #region XPOS related

        /// <summary>
        /// Used to notify user that the coordinates computation has finished.
        /// </summary>
        CoordinateComputationFinishedUser,

        /// <summary>
        /// Used to notify user that the coordinates computation has failed.
        /// </summary>
        CoordinateComputationFailedUser,

        /// <summary>
        /// Used to notify user that the coordinates transformation has finished.
        /// </summary>
        CoordinateTransformationFinishedUser,

        /// <summary>
        /// Used to notify user that the coordinates transformation has failed.
        /// </summary>
        CoordinateTransformationFailedUser,

        /// <summary>
        /// Used to notify user that the Rinex data request has finished.
        /// </summary>
        RinexDataRequestFinishedUser,

        /// <summary>
        /// Used to notify user that the Rinex data request has failed.
        /// </summary>
        RinexDataRequestFailedUser,

        /// <summary>
        /// Used to notify user that the Virtual Rinex data request has finished.
        /// </summary>
        VRinexRequestFinishedUser,

        /// <summary>
        /// Used to notify user that the Virtual Rinex data request has failed.
        /// </summary>
        VRinexRequestFailedUser,

        #endregion

        #region Client certificate related

        /// <summary>
        /// Used to notify user certificate alert is created.
        /// </summary>
        CertificateCreationSuccess,

        /// <summary>
        /// Used to notify user certificate alert is not created.
        /// </summary>
        CertificateCreationFail,

        /// <summary>
        /// Used to notify user certificate alert is renewed.
        /// </summary>
        CertificateRenewalSuccess,

        /// <summary>
        /// Used to notify user certificate alert is not renewed.
        /// </summary>
        CertificateRenewalFail,

        /// <summary>
        /// Used to notify user certificate alert is deleted.
        /// </summary>
        CertificateDeletedSuccess,

        /// <summary>
        /// Used to notify user certificate alert is not deleted.
        /// </summary>
        CertificateDeletedFail

        #endregion
    }
}
