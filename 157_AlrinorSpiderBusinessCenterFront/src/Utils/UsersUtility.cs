/*
 * Validates and binds user, credential, subscription and NTRIP-caster data posted from ASP.NET
 * Core forms. The Validate methods read a model together with the contact-form entry definitions
 * and report problems by adding localized messages to a ModelStateDictionary. The error keys match
 * the posted field names: "Item1.*" for the full user form and bare names for credential and
 * consumer forms. The username checks also write back values that UserValidationHelper returns
 * through ref parameters. The Fill and To methods copy IFormCollection values onto a WcfUser or a
 * new CredentialEditDto, admitting each field only when the session privilege, the configuration
 * flags from GetUserNameAndPasswordRestrictions and the entry's IsPublished flag allow it; the
 * list parsers pull indexed keys such as "isRenewed-0" out of a post, and the image helpers turn
 * uploads or data URIs into bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Localization;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    /// <summary>
    /// Holds no fields besides the FakePassword constant, so each method depends only on its
    /// arguments and on what the passed service contract returns; several methods are extension
    /// methods on the lifetime and privilege enums.
    /// </summary>
    public static class UsersUtility
    {
        /// <summary>
        /// Placeholder a form can post back in place of a real password: FillUserFromInterface and
        /// ToCredentialEditModel compare the trimmed posted password and NTRIP password against it
        /// and keep the stored value when they match, so saving a form that redisplays a masked
        /// field does not overwrite the secret.
        /// </summary>
        public const string FakePassword = "*******";

        /// <summary>
        /// Runs every user-form check and adds one model error per problem; bad field values never
        /// throw. The entries array, however, must hold entries with ids 6, 7, 8, 9, 10 and 11 and
        /// entries labelled NtripUsername, NtripPassword, Mobile phone and JobTitle, or the lookups
        /// below throw. A privilege above User makes unpublished entries count as well. The method
        /// also calls the service for user-name and GPUID1 uniqueness and may rewrite
        /// userToValidate.UserName and NtripUserName.
        /// </summary>
        public static void ValidateUserDetails(IUAMAdminServiceContract apiRepository,
            ModelStateDictionary modelErrors,
            WcfUser userToValidate,
            UserContactFormEntry[] entries,
            IStringLocalizer lang,
            IFormFile picture,
            string oldUserName = "",
            UserPrivileges privilege = UserPrivileges.User,
            string oldNtripUserName = "")
        {
            var ipv4Regex = new Regex(@"^(?<First>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Second>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Third>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Fourth>2[0-4]\d|25[0-5]|[01]?\d\d?)$");
            // One or more ASCII letters, digits, spaces or underscores: 'AB_12 x' passes and
            // 'AB-12' fails. Empty GPUIDs never reach this regex because they are handled in a
            // separate branch.
            var validGpuidRegex = new Regex("^[A-Za-z0-9 _]+$");

            // ToDictionary throws ArgumentException if two entries share an Id, so entry ids must
            // be unique.
            var entriesDict = entries.ToDictionary(e => e.Id, e => e);

            // Entries read through fixed ids: 7 for the host address, 6 for dial-in, 8 for the
            // picture, and 10 and 11 for the two GPUIDs. A missing id throws KeyNotFoundException.
            var hostName = entriesDict[7];
            var dialIn = entriesDict[6];
            var picur = entriesDict[8];
            var gpuid1 = entriesDict[10];
            var gpuid2 = entriesDict[11];
            // These entries are found by exact, case-sensitive label. First throws
            // InvalidOperationException when no entry carries the label.
            var ntrip = entries.First(e => e.Label == "NtripUsername");
            var ntripPasswordForm = entries.First(e => e.Label == "NtripPassword");
            var mobile = entries.First(e => e.Label == "Mobile phone");
            var jobTitle = entries.First(e => e.Label == "JobTitle");


            // Runs first because it can replace UserName and NtripUserName with the values the
            // helper hands back by ref, and the NTRIP password check right after reads the
            // possibly rewritten NtripUserName. The NTRIP user name is required only when its form
            // entry is mandatory.
            ValidateUsername(apiRepository, modelErrors, userToValidate, oldUserName, oldNtripUserName, ntrip.IsMandatory, lang);

            // Errors go under Item1.Password. The user's Id and the password go to
            // UserValidationHelper, which also receives whether the value is already hashed.
            ValidatePassword("Item1.Password", modelErrors, userToValidate.Id, userToValidate.Password, lang);

            // The mandatory flag comes from the NtripPassword entry, not the NtripUsername one, so
            // the two fields can be required independently.
            ValidateNtripPassword("Item1.NtripPassword", modelErrors, userToValidate.NtripUserName, userToValidate.NtripPassword, ntripPasswordForm.IsMandatory, lang);

            // First and last names are always required, whatever the form entries say, and capped
            // at a fixed 64 characters: a 64-character name passes and a 65-character one fails.
            if (string.IsNullOrEmpty(userToValidate.FirstName))
            {
                modelErrors.AddModelError("Item1.FirstName", lang.Raw("IDS_USER_PROFILE_ERROR_FIRST_NAME_IS_REQUIRED"));
            }
            else if (!string.IsNullOrEmpty(userToValidate.FirstName) && userToValidate.FirstName.Length > 64)
            {
                modelErrors.AddModelError("Item1.FirstName", lang.Raw("IDS_USER_PROFILE_ERROR_FIRST_NAME_LENGTH_EXCEEDED"));
            }

            if (string.IsNullOrEmpty(userToValidate.LastName))
            {
                modelErrors.AddModelError("Item1.LastName", lang.Raw("IDS_USER_PROFILE_ERROR_LAST_NAME_IS_REQUIRED"));
            }
            else if (!string.IsNullOrEmpty(userToValidate.LastName) && userToValidate.LastName.Length > 64)
            {
                modelErrors.AddModelError("Item1.LastName", lang.Raw("IDS_USER_PROFILE_ERROR_LAST_NAME_LENGTH_EXCEEDED"));
            }

            // Email is validated as mandatory here, while ValidateCredentialDetails passes false
            // for the same check.
            ValidateEmailAddress("Item1.EmailAddress", modelErrors, userToValidate.EmailAddress, true, lang);

            // Unlike job title, dial-in and the GPUIDs, a missing mobile number is an error only
            // when the entry is both mandatory and published; a higher privilege does not widen
            // this. The length limit applies whenever a value is present: with an entry Length of
            // 20, a 21-character number fails even if the entry is unpublished.
            if (string.IsNullOrEmpty(userToValidate.MobilePhone) && mobile.IsMandatory && mobile.IsPublished)
            {
                modelErrors.AddModelError("Item1.MobilePhone", lang.Raw("IDS_USER_PROFILE_ERROR_MOBILE_PHONE_IS_REQUIRED"));
            }
            else if (!string.IsNullOrEmpty(userToValidate.MobilePhone) && userToValidate.MobilePhone.Length > mobile.Length)
            {
                modelErrors.AddModelError("Item1.MobilePhone", string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_MOBILE_PHONE_LENGTH_EXCEEDED"), mobile.Length));
            }

            // privilege > UserPrivileges.User relies on the enum's numeric order: any value
            // declared with a larger number than User makes unpublished mandatory entries required
            // as well. The length limit is the entry's own Length, which is also inserted into the
            // message.
            if (string.IsNullOrEmpty(userToValidate.JobTitle) && jobTitle.IsMandatory && (jobTitle.IsPublished || privilege > UserPrivileges.User))
            {
                modelErrors.AddModelError("Item1.JobTitle", lang.Raw("IDS_USER_PROFILE_ERROR_JOB_TITLE_IS_REQUIRED"));
            }
            else if (!string.IsNullOrEmpty(userToValidate.JobTitle) && userToValidate.JobTitle.Length > jobTitle.Length)
            {
                modelErrors.AddModelError("Item1.JobTitle", string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_JOB_TITLE_EXCEEDED"), jobTitle.Length));
            }

            // Company takes its mandatory flag from entry 9 through a separate First lookup, which
            // throws when that entry is absent. Its length cap, though, is the fixed 65
            // characters, not the entry's Length.
            if (string.IsNullOrEmpty(userToValidate.Company) && entries.First(e => e.Id == 9).IsMandatory)
            {
                modelErrors.AddModelError("Item1.Company", lang.Raw("IDS_USER_PROFILE_ERROR_COMPANY_IS_REQUIRED"));
            }
            else if (!string.IsNullOrEmpty(userToValidate.Company) && userToValidate.Company.Length > 65)
            {
                modelErrors.AddModelError("Item1.Company", lang.Raw("IDS_USER_PROFILE_ERROR_COMPANY_LENGTH_EXCEEDED"));
            }

            // Preferences and its NtripCaster must be non-null here; FillUserFromInterface creates
            // both when they are missing. The host must be non-empty and contain no '/' or ':', so
            // a URL or a host:port pair such as 'caster.local:2101' is rejected, since the port
            // travels in its own field.
            if (string.IsNullOrEmpty(userToValidate.Preferences.NtripCaster.HostName) || userToValidate.Preferences.NtripCaster.HostName.IndexOf('/') > -1 || userToValidate.Preferences.NtripCaster.HostName.IndexOf(':') > -1)
            {
                modelErrors.AddModelError("Preferences.NtripCaster.HostName", lang.Raw("IDS_CONFIGURATION_VIEW_NTRIPCASTERHOSTNAME_FORMAT_ERROR"));
            }

            // Valid TCP port range. An unset port of 0 fails; FillUserFromInterface replaces 0
            // with the configured port, or with 2101 for new users.
            if (userToValidate.Preferences.NtripCaster.PortNo < 1 || userToValidate.Preferences.NtripCaster.PortNo > 65535)
            {
                modelErrors.AddModelError("Preferences.NtripCaster.PortNo", lang.Raw("IDS_CONFIGURATION_VIEW_NTRIPCASTERPORT_FORMAT_ERROR"));
            }

            // A mandatory picture is satisfied either by a new upload with a file name or by
            // picture bytes already on the user, so an existing picture need not be uploaded
            // again.
            if ((picur.IsPublished || privilege > UserPrivileges.User) && picur.IsMandatory && ((picture == null || string.IsNullOrEmpty(picture.FileName))))
            {
                if (userToValidate.Picture == null)
                {
                    modelErrors.AddModelError("Item1.Picture", lang.Raw("IDS_USER_PROFILE_ERROR_PICTURE_IS_REQUIRED"));
                }
            }

            // The content-type check looks only at a new upload. The size check looks at the bytes
            // on the user and fails above 52428800 bytes. It is skipped when an upload was already
            // rejected for its type, so at most one picture error is added.
            if (picture != null && !string.IsNullOrEmpty(picture.FileName) && !IsImage(picture.ContentType))
            {
                modelErrors.AddModelError("Item1.Picture", lang.Raw("IDS_USER_PROFILE_ERROR_PICTURE_INVALID_FORMAT"));
            }
            else if (userToValidate.Picture != null && userToValidate.Picture.Length > 52428800)
            {
                modelErrors.AddModelError("Item1.Picture", string.Format(lang.Raw("IDS_PICTURE_TOO_BIG_ERROR"), 52428800));
            }

            // Generic pass over every entry. Entries unpublished for a User-level session are
            // skipped, and only TextBox entries are checked, against userToValidate.DynamicData by
            // entry Id, so DynamicData must not be null. Errors use keys like DynamicData[12] and
            // format the entry's Label, and for length errors its Length, into the message.
            foreach (var entry in entries)
            {
                if (!entry.IsPublished && privilege <= UserPrivileges.User)
                {
                    continue;
                }

                // A missing key and an empty value are treated alike. Example: a mandatory TextBox
                // with Id 12 and no DynamicData[12] gets the required error; with Length 10 and an
                // 11-character value it gets the length error instead.
                if (entry.IsMandatory && entry.Type == UserContactFormEntryType.TextBox && (!userToValidate.DynamicData.ContainsKey(entry.Id) || string.IsNullOrEmpty(userToValidate.DynamicData[entry.Id])))
                {
                    modelErrors.AddModelError($"DynamicData[{entry.Id}]", string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_VALUE_IS_REQUIRED"), entry.Label));
                }
                else if (entry.Type == UserContactFormEntryType.TextBox && userToValidate.DynamicData.ContainsKey(entry.Id) && !string.IsNullOrEmpty(userToValidate.DynamicData[entry.Id]) && userToValidate.DynamicData[entry.Id].Length > entry.Length)
                {
                    modelErrors.AddModelError($"DynamicData[{entry.Id}]", string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_VALUE_LENGTH_EXCEEDED"), entry.Label, entry.Length));
                }
            }

            // For dial-in, GPUID1, GPUID2 and the host address, the empty-and-mandatory case is
            // reported only for published entries or privileged sessions. The else branch still
            // validates a present value even when the entry is unpublished.
            if (string.IsNullOrEmpty(userToValidate.DialInAuthentication) && dialIn.IsMandatory)
            {
                if (dialIn.IsPublished || privilege > UserPrivileges.User)
                {
                    modelErrors.AddModelError("Item1.DialInAuthentication", lang.Raw("IDS_USER_PROFILE_ERROR_DIALIN_IS_REQUIRED"));
                }
            }
            else if (!string.IsNullOrEmpty(userToValidate.DialInAuthentication) && userToValidate.DialInAuthentication.Length > dialIn.Length)
            {
                modelErrors.AddModelError("Item1.DialInAuthentication", string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_DIALIN_LENGTH_EXCEEDED"), dialIn.Length));
            }

            // The length test runs before the character test, so an overlong GPUID1 reports only
            // the length error and its characters are not checked.
            if (string.IsNullOrEmpty(userToValidate.GPUID1) && gpuid1.IsMandatory)
            {
                if (gpuid1.IsPublished || privilege > UserPrivileges.User)
                {
                    modelErrors.AddModelError("Item1.GPUID1", lang.Raw("IDS_USER_PROFILE_ERROR_GPUID1_IS_REQUIRED"));
                }
            }
            else if (!string.IsNullOrEmpty(userToValidate.GPUID1))
            {
                if (userToValidate.GPUID1.Length > gpuid1.Length)
                {
                    modelErrors.AddModelError("Item1.GPUID1", string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_GPUID1_LENGTH_EXCEEDED"), gpuid1.Length));
                }
                else if (!validGpuidRegex.IsMatch(userToValidate.GPUID1))
                {
                    modelErrors.AddModelError("Item1.GPUID1", lang.Raw("IDS_USERS_VIEW_GPUID1_FORMAT_ERR"));
                }
            }

            if (string.IsNullOrEmpty(userToValidate.GPUID2) && gpuid2.IsMandatory)
            {
                if (gpuid2.IsPublished || privilege > UserPrivileges.User)
                {
                    modelErrors.AddModelError("Item1.GPUID2", lang.Raw("IDS_USER_PROFILE_ERROR_GPUID2_IS_REQUIRED"));
                }
            }
            else if (!string.IsNullOrEmpty(userToValidate.GPUID2))
            {
                if (userToValidate.GPUID2.Length > gpuid2.Length)
                {
                    modelErrors.AddModelError("Item1.GPUID2", string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_GPUID2_LENGTH_EXCEEDED"), gpuid2.Length));
                }
                else if (!validGpuidRegex.IsMatch(userToValidate.GPUID2))
                {
                    modelErrors.AddModelError("Item1.GPUID2", lang.Raw("IDS_USERS_VIEW_GPUID2_FORMAT_ERR"));
                }
            }

            // A present host address must be a dotted IPv4 address matching ipv4Regex; no length
            // check is made.
            if (string.IsNullOrEmpty(userToValidate.HostAddress) && hostName.IsMandatory)
            {
                if (hostName.IsPublished || privilege > UserPrivileges.User)
                {
                    modelErrors.AddModelError("Item1.HostAddress", lang.Raw("IDS_USER_PROFILE_ERROR_HOSTNAME_IS_REQUIRED"));
                }
            }
            else if (!string.IsNullOrEmpty(userToValidate.HostAddress) && !ipv4Regex.IsMatch(userToValidate.HostAddress))
            {
                modelErrors.AddModelError("Item1.HostAddress", lang.Raw("IDS_USERS_VIEW_IP_ADDRESS_FORMAT_ERR"));
            }

            // The uniqueness query is skipped when modelErrors already has an entry under
            // Item1.GPUID1, so a GPUID1 rejected above costs no service call and gets no second
            // message.
            if (!modelErrors.ContainsKey("Item1.GPUID1"))
            {
                if (gpuid1.IsPublished || privilege > UserPrivileges.User)
                {
                    // For an existing user (Id > 0), DoesUserExistsWithGPUID1 receives the old
                    // user name as its second argument, or the current UserName when no old name
                    // was passed; a new user (Id 0) passes null. Example: Id 5 with an empty
                    // oldUserName sends UserName.
                    var oldUsernameToCheck = string.IsNullOrEmpty(oldUserName) ? userToValidate.UserName : oldUserName;
                    // An empty GPUID1 on a non-mandatory entry skips the service call, because the
                    // && short-circuits.
                    if ((gpuid1.IsMandatory || !string.IsNullOrEmpty(userToValidate.GPUID1)) && apiRepository.DoesUserExistsWithGPUID1(userToValidate.GPUID1, userToValidate.Id > 0 ? oldUsernameToCheck : null))
                    {
                        modelErrors.AddModelError("Item1.GPUID1", string.Format(lang.Raw("IDS_ERROR_GPUID1_MUST_BE_UNIQUE"), userToValidate.GPUID1));
                    }
                }
            }

            // Both dealer roles need a DealerId. FillUserFromInterface turns a posted DealerId of
            // 0 or below into null, which this check rejects for these roles.
            if ((userToValidate.Privileges == UserPrivileges.DealerAdministrator || userToValidate.Privileges == UserPrivileges.DealerSupport) && !userToValidate.DealerId.HasValue)
            {
                modelErrors.AddModelError("Item1.DealerId", lang.Raw("IDS_USER_PROFILE_ERROR_DEALER_REQUIRED"));
            }
        }

        /// <summary>
        /// Credential-form counterpart of ValidateUserDetails with bare error keys. Company is
        /// always required, email is optional, and the picture is checked as in the user form. The
        /// NTRIP user name is checked against the consumer's current NTRIP and login names and
        /// written back to credentialToValidate. The NTRIP password's required flag comes from a
        /// fresh GetUserContactFormEntries call, which throws if no entry is labelled
        /// NtripUsername.
        /// </summary>
        public static void ValidateCredentialDetails(IUAMAdminServiceContract apiRepository,
            ModelStateDictionary modelErrors,
            CredentialEditDto credentialToValidate,
            IStringLocalizer lang,
            IFormFile picture,
            UserPrivileges userPrivilege,
            WcfUser consumer)
        {
            if (string.IsNullOrEmpty(credentialToValidate.Company))
            {
                modelErrors.AddModelError("Company", lang.Raw("IDS_USER_PROFILE_ERROR_COMPANY_IS_REQUIRED"));
            }

            ValidateEmailAddress("EmailAddress", modelErrors, credentialToValidate.EmailAddress, false, lang);

            // picture?.FileName yields null when there is no upload, so IsNullOrEmpty covers both
            // a missing file and a nameless file before ContentType is read.
            if (!string.IsNullOrEmpty(picture?.FileName) && !IsImage(picture.ContentType))
            {
                modelErrors.AddModelError("Picture", lang.Raw("IDS_USER_PROFILE_ERROR_PICTURE_INVALID_FORMAT"));
            }
            else if (credentialToValidate.Picture != null && credentialToValidate.Picture.Length > 52428800)
            {
                modelErrors.AddModelError("Picture", string.Format(lang.Raw("IDS_PICTURE_TOO_BIG_ERROR"), 52428800));
            }

            string newNtripUsername = credentialToValidate.NtripUserName;
            // isRequired is false, consumer.NtripUserName is the old value and consumer.UserName
            // is passed as the reserved value. The helper's output comes back through
            // newNtripUsername and is stored before ValidateNtripPassword reads it.
            ValidateUsernameByValues(apiRepository, modelErrors, "NtripUserName", false, consumer.NtripUserName, ref newNtripUsername, consumer.UserName, lang);
            credentialToValidate.NtripUserName = newNtripUsername;
            // Unlike the user form, the mandatory flag here is taken from the NtripUsername entry
            // rather than an NtripPassword entry.
            bool ntripMandatory = apiRepository.GetUserContactFormEntries().First(us => us.Label == "NtripUsername").IsMandatory;
            ValidateNtripPassword("NtripPassword", modelErrors, credentialToValidate.NtripUserName, credentialToValidate.NtripPassword, ntripMandatory, lang);
        }

        /// <summary>
        /// Localizes the key from GetTranslationKey through the localizer's Raw lookup.
        /// </summary>
        public static string TranslateLifetime(this ServicePackageLifetime lifetime, IStringLocalizer lang)
        {
            return lang.Raw(GetTranslationKey(lifetime));
        }

        /// <summary>
        /// Maps each listed ServicePackageLifetime to its resource key. Any value not listed falls
        /// to the default branch, which returns an empty string instead of throwing.
        /// </summary>
        public static string GetTranslationKey(this ServicePackageLifetime lifetime)
        {
            switch (lifetime)
            {
                case ServicePackageLifetime.Trial:
                    return "IDS_LIFETIME_TRIAL";
                case ServicePackageLifetime.Month:
                    return "IDS_LIFETIME_MONTH";
                case ServicePackageLifetime.NineMonths:
                    return "IDS_LIFETIME_9MONTH";
                case ServicePackageLifetime.OneYear:
                    return "IDS_LIFETIME_YEAR";
                case ServicePackageLifetime.SixMonths:
                    return "IDS_LIFETIME_6MONTH";
                case ServicePackageLifetime.ThreeMonths:
                    return "IDS_LIFETIME_3MONTH";
                case ServicePackageLifetime.ThreeYears:
                    return "IDS_LIFETIME_3YEARS";
                case ServicePackageLifetime.FiveYears:
                    return "IDS_LIFETIME_5YEARS";
                case ServicePackageLifetime.TwoYears:
                    return "IDS_LIFETIME_2YEARS";
                case ServicePackageLifetime.Unlimited:
                    return "IDS_LIFETIME_UNLIMITED";
                case ServicePackageLifetime.FourteenDays:
                    return "IDS_LIFETIME_14DAYS";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Calls UserValidationHelper.ValidateUsernameByValues with the service's DoesUserExists
        /// method as the existence check, then turns the returned flags into messages. Each flag is
        /// tested on its own, so one name can receive several errors under modelErrorKey.
        /// newUsername is passed by ref: whatever the helper leaves in it is what the caller stores
        /// and what the not-unique message shows.
        /// </summary>
        private static void ValidateUsernameByValues(IUAMAdminServiceContract apiRepository, ModelStateDictionary modelErrors, string modelErrorKey, bool isRequired, string oldUsername, ref string newUsername, string alreadyReservedValue, IStringLocalizer lang)
        {
            var validationResult = UserValidationHelper.ValidateUsernameByValues(apiRepository.DoesUserExists, isRequired, oldUsername, ref newUsername, alreadyReservedValue);

            if (validationResult.HasFlag(UsernameValidationErrors.Required))
            {
                // The required message is chosen by key: any key containing NtripUserName gets the
                // NTRIP wording, and all others get the login-name wording.
                modelErrors.AddModelError(modelErrorKey, modelErrorKey.Contains("NtripUserName") ? lang.Raw("IDS_USER_PROFILE_ERROR_NTRIP_USERNAME") : lang.Raw("IDS_USER_PROFILE_ERROR_USERNAME_IS_REQUIRED"));
            }

            if (validationResult.HasFlag(UsernameValidationErrors.InvalidCharacters))
            {
                modelErrors.AddModelError(modelErrorKey, lang.Raw("IDS_ERROR_USER_NAME_DOUBLE_QUOTES_ERROR"));
            }

            if (validationResult.HasFlag(UsernameValidationErrors.MaxLengthExceeded))
            {
                // The length message comes from GetUsernameLengthExceededErrorMessage rather than
                // a direct resource lookup.
                modelErrors.AddModelError(modelErrorKey, GetUsernameLengthExceededErrorMessage(lang));
            }

            if (validationResult.HasFlag(UsernameValidationErrors.NotUnique))
            {
                modelErrors.AddModelError(modelErrorKey, string.Format(lang.Raw("IDS_ERROR_USER_NAME_MUST_BE_UNIQUE"), newUsername));
            }
        }

        /// <summary>
        /// Checks the login name, which is always required, and then the NTRIP name, which is
        /// required only when the caller says so. Each call receives the other field's old value as
        /// alreadyReservedValue: the login name is checked with oldNtripUserName and the NTRIP name
        /// with oldUsername. Both results are written back to userToValidate.
        /// </summary>
        private static void ValidateUsername(IUAMAdminServiceContract apiRepository, ModelStateDictionary modelErrors, WcfUser userToValidate, string oldUsername, string oldNtripUserName, bool isNtripUsernameRequired, IStringLocalizer lang)
        {
            string newUsername = userToValidate.UserName;
            ValidateUsernameByValues(apiRepository, modelErrors, "Item1.UserName", true, oldUsername, ref newUsername, oldNtripUserName, lang);
            userToValidate.UserName = newUsername;

            string newNtripUserName = userToValidate.NtripUserName;
            ValidateUsernameByValues(apiRepository, modelErrors, "Item1.NtripUserName", isNtripUsernameRequired, oldNtripUserName, ref newNtripUserName, oldUsername, lang);
            userToValidate.NtripUserName = newNtripUserName;
        }

        /// <summary>
        /// Same cross-checked pair for a ConsumerViewModel, with bare UserName and NtripUserName
        /// error keys; the NTRIP name is never required here.
        /// </summary>
        public static void ValidateUsername(IUAMAdminServiceContract apiRepository, ModelStateDictionary modelErrors, ConsumerViewModel userToValidate, string oldUsername, string oldNtripUserName, IStringLocalizer lang)
        {
            string newUsername = userToValidate.UserName;
            ValidateUsernameByValues(apiRepository, modelErrors, "UserName", true, oldUsername, ref newUsername, oldNtripUserName, lang);
            userToValidate.UserName = newUsername;

            string newNtripUserName = userToValidate.NtripUserName;
            ValidateUsernameByValues(apiRepository, modelErrors, "NtripUserName", false, oldNtripUserName, ref newNtripUserName, oldUsername, lang);
            userToValidate.NtripUserName = newNtripUserName;
        }

        /// <summary>
        /// Identical to the ConsumerViewModel overload, but for CredentialEditDto.
        /// </summary>
        public static void ValidateUsername(IUAMAdminServiceContract apiRepository, ModelStateDictionary modelErrors,
            CredentialEditDto userToValidate, string oldUsername, string oldNtripUserName, IStringLocalizer lang)
        {
            string newUsername = userToValidate.UserName;
            UsersUtility.ValidateUsernameByValues(apiRepository, modelErrors, "UserName", true, oldUsername, ref newUsername, oldNtripUserName, lang);
            userToValidate.UserName = newUsername;

            string newNtripUserName = userToValidate.NtripUserName;
            UsersUtility.ValidateUsernameByValues(apiRepository, modelErrors, "NtripUserName", false, oldNtripUserName, ref newNtripUserName, oldUsername, lang);
            userToValidate.NtripUserName = newNtripUserName;
        }

        /// <summary>
        /// HashingTools.IsPasswordHashed tells the helper whether the value is already a hash. The
        /// Required and MaxLengthExceeded flags each add their own message under fieldKey.
        /// </summary>
        public static void ValidatePassword(string fieldKey, ModelStateDictionary modelErrors, int id, string password, IStringLocalizer lang)
        {
            var validationResult = UserValidationHelper.ValidateSbcPassword(id, password, HashingTools.IsPasswordHashed(password));

            if (validationResult.HasFlag(PasswordValidationErrors.Required))
            {
                modelErrors.AddModelError(fieldKey, string.Format(lang.Raw("IDS_USER_VALIDATION_PASSWORD_REQUIRED")));
            }

            if (validationResult.HasFlag(PasswordValidationErrors.MaxLengthExceeded))
            {
                modelErrors.AddModelError(fieldKey, string.Format(lang.Raw("IDS_USER_PROFILE_ERROR_PASSWORD_LENGTH_EXCEEDED")));
            }
        }

        /// <summary>
        /// Maps the helper's three email flags to messages. Each flag is tested on its own, so more
        /// than one message can be added for the same address.
        /// </summary>
        public static void ValidateEmailAddress(string fieldKey, ModelStateDictionary modelErrors, string emailAddress, bool isMandatory, IStringLocalizer lang)
        {
            var validationResult = UserValidationHelper.ValidateEmailAddress(emailAddress, isMandatory);

            if (validationResult.HasFlag(EmailValidationErrors.Required))
            {
                modelErrors.AddModelError(fieldKey, lang.Raw("IDS_USER_PROFILE_ERROR_EMAIL_IS_REQUIRED3"));
            }

            if (validationResult.HasFlag(EmailValidationErrors.MaxLengthExceeded))
            {
                modelErrors.AddModelError(fieldKey, lang.Raw("IDS_USER_PROFILE_ERROR_EMAIL_LENGTH_EXCEEDED"));
            }

            if (validationResult.HasFlag(EmailValidationErrors.InvalidFormat))
            {
                modelErrors.AddModelError(fieldKey, lang.Raw("IDS_USERS_VIEW_DF_EMAIL_FORMAT_ERR"));
            }
        }

        /// <summary>
        /// The helper receives the NTRIP user name along with the password and the required flag. A
        /// length error is added before a required error.
        /// </summary>
        public static void ValidateNtripPassword(string fieldKey, ModelStateDictionary modelErrors, string ntripUsername, string ntripPassword, bool isNtripPasswordRequired, IStringLocalizer lang)
        {
            var validationResult = UserValidationHelper.ValidateNtripPassword(ntripUsername, ntripPassword, isNtripPasswordRequired);

            if (validationResult.HasFlag(PasswordValidationErrors.MaxLengthExceeded))
            {
                modelErrors.AddModelError(fieldKey, lang.Raw("IDS_USER_PROFILE_ERROR_PASSWORD_LENGTH_EXCEEDED"));
            }

            if (validationResult.HasFlag(PasswordValidationErrors.Required))
            {
                modelErrors.AddModelError(fieldKey, lang.Raw("IDS_USER_PROFILE_ERROR_NTRIP_PASSWORD"));
            }
        }

        /// <summary>
        /// Takes the localized username-length text and replaces the number 32 with 128, but only
        /// where 32 stands as a separate word with a space on each side. Example: '... longer than
        /// 32 characters' becomes '... longer than 128 characters'; a translation without ' 32 ' is
        /// returned unchanged.
        /// </summary>
        public static string GetUsernameLengthExceededErrorMessage(IStringLocalizer lang)
        {
            return lang.Raw("IDS_USER_PROFILE_ERROR_USERNAME_LENGTH_EXCEEDED").Replace(" 32 ", " " + 128.ToString() + " ");
        }

        /// <summary>
        /// Copies posted form values onto existingUser in place; it returns nothing and records no
        /// model errors. Each field is admitted by one of three gates: the session privilege; the
        /// per-credential change flags, which are all true for a new user and come from
        /// IsAllowedToChangeCredential plus configuration otherwise; or, for User-level sessions,
        /// the contact entry's IsPublished flag. It also seeds NTRIP caster defaults, rebuilds
        /// notification channels, replaces the picture, and finally clears dealer and
        /// distribution-channel ids that the resulting role does not use.
        /// </summary>
        public static void FillUserFromInterface(IUAMAdminServiceContract apiRepository, int currentUserId, UserPrivileges sessionPrivilege, bool isSmartNetLicense, WcfUser existingUser, IFormCollection newValues, IFormFile picture, string imageHidden, UserContactFormEntry[] userContactFormEntries, int credentialId)
        {
            // An Id of 0 marks a user not yet stored.
            bool isNewUser = existingUser.Id == 0;
            // Decides whether the session may give the user newPrivilege. MasterAdmin and Operator
            // may set any role and the support roles none. A distribution-channel administrator
            // may set User plus the distribution-channel and dealer roles, a dealer administrator
            // User and the dealer roles, and every other session only User. Example: a
            // DealerAdministrator posting MasterAdmin is refused, and the old privilege stays.
            Func<UserPrivileges, bool> isChangeAllowedCheck = (newPrivilege) =>
            {
                bool allowed;
                switch (sessionPrivilege)
                {
                    case UserPrivileges.MasterAdmin:
                    case UserPrivileges.Operator:
                        allowed = true;
                        break;
                    case UserPrivileges.SupportViewer:
                    case UserPrivileges.DistributionChannelSupport:
                    case UserPrivileges.DealerSupport:
                        allowed = false;
                        break;
                    case UserPrivileges.DistributionChannelAdministrator:
                        allowed = newPrivilege == UserPrivileges.User ||
                                  newPrivilege == UserPrivileges.DistributionChannelAdministrator ||
                                  newPrivilege == UserPrivileges.DistributionChannelSupport ||
                                  newPrivilege == UserPrivileges.DealerAdministrator ||
                                  newPrivilege == UserPrivileges.DealerSupport;
                        break;
                    case UserPrivileges.DealerAdministrator:
                        allowed = newPrivilege == UserPrivileges.User ||
                                  newPrivilege == UserPrivileges.DealerAdministrator ||
                                  newPrivilege == UserPrivileges.DealerSupport;
                        break;
                    default:
                        allowed = newPrivilege == UserPrivileges.User;
                        break;
                }

                // Even an allowed change is refused when credentialId equals the edited user's
                // CredentialId.
                return allowed && (credentialId != existingUser.CredentialId);
            };

            // NtripCasterHostPort from this result seeds the caster defaults below. The change
            // restrictions are read through GetUserNameAndPasswordRestrictions, which makes a
            // separate service call.
            var configResult = apiRepository.GetConfigurations(new[] { "DisableUsernameChange", "DisableUserpasswordChange", "NtripCasterHostPort" });
            UserNameAndPasswordRestrictionsViewModel restrictions = GetUserNameAndPasswordRestrictions(apiRepository);

            // Preferences and NtripCaster are created when missing, so every later write, and the
            // caster checks in ValidateUserDetails, have an object to work on.
            if (existingUser.Preferences == null)
            {
                existingUser.Preferences = new UserPreferenceDto();
            }

            if (existingUser.Preferences.NtripCaster == null)
            {
                existingUser.Preferences.NtripCaster = new NtripCasterSettings();
            }

            NtripCasterSettings ntripCasterFromConfig = null;
            string ntripCasterHostPortConfig;
            // The configured caster only fills gaps: a whitespace host or a port of 0 is taken
            // from it, and values already set are kept. A null parse result leaves both alone.
            // Example: an empty stored host with port 2102 gets only the host copied.
            // ntripCasterFromConfig is kept for the caster form fields handled later.
            if (configResult.TryGetValue("NtripCasterHostPort", out ntripCasterHostPortConfig) && !string.IsNullOrEmpty(ntripCasterHostPortConfig))
            {
                ntripCasterFromConfig = NtripCasterSettingsParser.Parse(configResult["NtripCasterHostPort"]);
                if (ntripCasterFromConfig != null)
                {
                    if (string.IsNullOrWhiteSpace(existingUser.Preferences.NtripCaster.HostName))
                    {
                        existingUser.Preferences.NtripCaster.HostName = ntripCasterFromConfig.HostName;
                    }

                    if (existingUser.Preferences.NtripCaster.PortNo == 0)
                    {
                        existingUser.Preferences.NtripCaster.PortNo = ntripCasterFromConfig.PortNo;
                    }
                }
            }

            // The privilege comes from Item1.Privileges, or from hiddenPrivilege when that key is
            // absent. Enum.Parse ignores case and throws ArgumentException for an unknown name.
            // The new privilege is set before the credential rights below are computed, so those
            // rights are judged against the role being assigned, not the stored one.
            if (newValues.TryGetValue("Item1.Privileges", out Microsoft.Extensions.Primitives.StringValues newPrivilegeValue) || newValues.TryGetValue("hiddenPrivilege", out newPrivilegeValue))
            {
                var newPrivilege = (UserPrivileges)Enum.Parse(typeof(UserPrivileges), newPrivilegeValue, true);
                if (isChangeAllowedCheck(newPrivilege))
                {
                    existingUser.Privileges = newPrivilege;
                }
            }

            // If it is a new user, then everything is allowed
            bool isChangingUsernameAllowed;
            bool isChangingPasswordAllowed;
            bool isChangingNtripUsernameAllowed;
            bool isChangingNtripPasswordAllowed;
            // A new user can set all four credentials. The caster falls back to localhost:2101
            // only where neither the stored values nor configuration filled it.
            if (isNewUser)
            {
                isChangingUsernameAllowed = true;
                isChangingPasswordAllowed = true;
                isChangingNtripUsernameAllowed = true;
                isChangingNtripPasswordAllowed = true;
                if (string.IsNullOrWhiteSpace(existingUser.Preferences.NtripCaster.HostName))
                {
                    existingUser.Preferences.NtripCaster.HostName = "localhost";
                }

                if (existingUser.Preferences.NtripCaster.PortNo == 0)
                {
                    existingUser.Preferences.NtripCaster.PortNo = 2101;
                }
            }
            else
            {
                // For an existing user, each credential field is decided by
                // IsAllowedToChangeCredential from the session role, the target's role, whether
                // users are editing their own account, and the matching configuration flag. The
                // NTRIP flags also gate GPUID1 (the username flag) and GPUID2 (the password flag)
                // below.
                var sessionCorePrivilege = sessionPrivilege.ToCoreModel();
                var existingCorePrivilege = existingUser.Privileges.ToCoreModel();
                var isEditinOwnAccount = currentUserId == existingUser.Id;

                isChangingUsernameAllowed = Core.GlobalUtils.UserPrivilegesExtensions.IsAllowedToChangeCredential(sessionCorePrivilege, existingCorePrivilege, isEditinOwnAccount, restrictions.CanChangeUsername);
                isChangingPasswordAllowed = Core.GlobalUtils.UserPrivilegesExtensions.IsAllowedToChangeCredential(sessionCorePrivilege, existingCorePrivilege, isEditinOwnAccount, restrictions.CanChangePassword);
                isChangingNtripUsernameAllowed = Core.GlobalUtils.UserPrivilegesExtensions.IsAllowedToChangeCredential(sessionCorePrivilege, existingCorePrivilege, isEditinOwnAccount, restrictions.CanChangeNtripAndGpuidUsername);
                isChangingNtripPasswordAllowed = Core.GlobalUtils.UserPrivilegesExtensions.IsAllowedToChangeCredential(sessionCorePrivilege, existingCorePrivilege, isEditinOwnAccount, restrictions.CanChangeNtripAndGpuidPassword);
            }

            // The grouping dictionary holds only DropDownList entries and drives the IsPublished
            // checks of fixed fields; an id missing from it leaves that field unrestricted. Mobile
            // phone and job title, however, use First and throw when no DropDownList entry has
            // their label. The second dictionary holds every entry for DynamicData keys, and
            // duplicate ids make ToDictionary throw.
            Dictionary<int, UserContactFormEntry> usercontactEntryGroupingDic = userContactFormEntries.Where(g => g.Type == UserContactFormEntryType.DropDownList).ToDictionary(f => f.Id, f => f);
            Dictionary<int, UserContactFormEntry> usercontactEntryDic = userContactFormEntries.ToDictionary(f => f.Id, f => f);

            // Channels are cleared first, so only checkbox values posted in this request turn them
            // back on; a checkbox key missing from the post leaves its channel off.
            existingUser.Preferences.NotificationChannels = NotificationChannels.None;

            foreach (var key in newValues.Keys)
            {
                if (key == null)
                {
                    continue;
                }

                // A key such as DynamicData[12] yields entryId 12 from the text between the first
                // '[' and the first ']'. A key without both brackets makes Substring throw, and a
                // non-numeric id makes Convert.ToInt32 throw FormatException. An id with no entry
                // is ignored, and unpublished entries are written only for sessions above User.
                if (key.Contains("DynamicData"))
                {
                    var i1 = key.IndexOf("[", StringComparison.CurrentCultureIgnoreCase) + 1;
                    var i2 = key.IndexOf("]", StringComparison.InvariantCultureIgnoreCase);
                    int entryId = Convert.ToInt32(key.Substring(i1, i2 - i1));
                    UserContactFormEntry entry;
                    if (usercontactEntryDic.TryGetValue(entryId, out entry))
                    {
                        if (entry.IsPublished || sessionPrivilege > UserPrivileges.User)
                        {
                            existingUser.DynamicData[entryId] = (string)newValues[key];
                        }
                    }
                }
                else
                {
                    switch (key)
                    {
                        // The username is trimmed, and a blank one becomes an empty string; the
                        // NTRIP username below becomes null when blank.
                        case "Item1.UserName":
                            if (isChangingUsernameAllowed)
                            {
                                existingUser.UserName = string.IsNullOrWhiteSpace((string)newValues[key]) ? string.Empty : newValues[key].ToString().Trim();
                            }

                            break;
                        case "Item1.NtripUserName":
                            if (isChangingNtripUsernameAllowed)
                            {
                                existingUser.NtripUserName = string.IsNullOrWhiteSpace((string)newValues[key]) ? null : newValues[key].ToString().Trim();
                            }

                            break;
                        // A blank password or the FakePassword placeholder keeps the stored
                        // password, so the user form cannot clear it. For the NTRIP password only
                        // the placeholder is kept: a blank value clears it to null.
                        case "Item1.Password":
                            var password = newValues[key].ToString().Trim();
                            if (isChangingPasswordAllowed && !string.IsNullOrWhiteSpace(password) && password != FakePassword)
                            {
                                existingUser.Password = password;
                            }

                            break;
                        case "Item1.NtripPassword":
                            var ntripPassword = newValues[key].ToString().Trim();
                            if (isChangingNtripPasswordAllowed && ntripPassword != FakePassword)
                            {
                                existingUser.NtripPassword = string.IsNullOrEmpty(ntripPassword) ? null : ntripPassword;
                            }

                            break;
                        case "Item1.FirstName":
                            existingUser.FirstName = (string)newValues[key];
                            break;
                        case "Item1.LastName":
                            existingUser.LastName = (string)newValues[key];
                            break;
                        case "Item1.EmailAddress":
                            existingUser.EmailAddress = (string)newValues[key];
                            break;
                        // Mobile phone and job title follow the contact-entry visibility rule,
                        // looked up by label among the DropDownList entries.
                        case "Item1.MobilePhone":
                            var mobileEntry = usercontactEntryGroupingDic.Values.First(e => e.Label == "Mobile phone");
                            if (mobileEntry.IsPublished || sessionPrivilege > UserPrivileges.User)
                            {
                                existingUser.MobilePhone = (string)newValues[key];
                            }

                            break;
                        case "Item1.JobTitle":
                            var jobTitleEntry = usercontactEntryGroupingDic.Values.First(e => e.Label == "JobTitle");

                            if (jobTitleEntry.IsPublished || sessionPrivilege > UserPrivileges.User)
                            {
                                existingUser.JobTitle = (string)newValues[key];
                            }

                            break;
                        // CompanyNumber is reset only when the posted company differs from the
                        // stored one, so saving an unchanged company keeps its number.
                        case "Item1.Company":
                            if (existingUser.Company != newValues[key])
                            {
                                existingUser.Company = (string)newValues[key];
                                existingUser.CompanyNumber = null;
                            }

                            break;
                        // Dial-in, the GPUIDs and the host address use fixed entry ids 6, 10, 11
                        // and 7. When the id is not a DropDownList entry, the value is always
                        // written.
                        case "Item1.DialInAuthentication":
                            UserContactFormEntry dialInAuthenticationEntry;
                            if (!usercontactEntryGroupingDic.TryGetValue(6, out dialInAuthenticationEntry) || dialInAuthenticationEntry.IsPublished || sessionPrivilege > UserPrivileges.User)
                            {
                                existingUser.DialInAuthentication = (string)newValues[key];
                            }

                            break;
                        // GPUID1 is gated by the NTRIP username right and trimmed; GPUID2 below is
                        // gated by the NTRIP password right and stored untrimmed.
                        case "Item1.GPUID1":
                            if (isChangingNtripUsernameAllowed)
                            {
                                UserContactFormEntry gpuid1Entry;
                                if (!usercontactEntryGroupingDic.TryGetValue(10, out gpuid1Entry) || gpuid1Entry.IsPublished || sessionPrivilege > UserPrivileges.User)
                                {
                                    existingUser.GPUID1 = newValues[key].ToString().Trim();
                                }
                            }

                            break;
                        case "Item1.GPUID2":
                            if (isChangingNtripPasswordAllowed)
                            {
                                UserContactFormEntry gpuid2Entry;
                                if (!usercontactEntryGroupingDic.TryGetValue(11, out gpuid2Entry) || gpuid2Entry.IsPublished || sessionPrivilege > UserPrivileges.User)
                                {
                                    existingUser.GPUID2 = (string)newValues[key];
                                }
                            }

                            break;
                        case "Item1.HostAddress":
                            UserContactFormEntry hostAddressEntry;
                            if (!usercontactEntryGroupingDic.TryGetValue(7, out hostAddressEntry) || hostAddressEntry.IsPublished || sessionPrivilege > UserPrivileges.User)
                            {
                                existingUser.HostAddress = (string)newValues[key];
                            }

                            break;
                        case "Item1.DefaultLanguage":
                            existingUser.DefaultLanguage = (string)newValues[key];
                            break;
                        // Only the four administering session roles can change Status. The name is
                        // parsed case-insensitively, and an unknown name throws.
                        case "Item1.Status":
                            switch (sessionPrivilege)
                            {
                                case UserPrivileges.MasterAdmin:
                                case UserPrivileges.DistributionChannelAdministrator:
                                case UserPrivileges.DealerAdministrator:
                                case UserPrivileges.Operator:
                                    existingUser.Status = (UserStatus)Enum.Parse(typeof(UserStatus), (string)newValues[key], true);
                                    break;
                                default: break;
                            }

                            break;
                        // A new user takes any posted channel; an existing user's channel changes
                        // only under a MasterAdmin or Operator session. The value is parsed with
                        // the invariant culture, and an empty string throws FormatException.
                        case "Item1.DistributionChannelId":
                            if (isNewUser || sessionPrivilege == UserPrivileges.MasterAdmin || sessionPrivilege == UserPrivileges.Operator)
                            {
                                existingUser.DistributionChannelId = Convert.ToInt32((string)newValues[key], CultureInfo.InvariantCulture);
                            }

                            break;
                        case "Item1.DealerId":
                            // The value is parsed before the privilege check, so a malformed
                            // DealerId throws even when it would be ignored. Zero or a negative
                            // number means no dealer: '0' becomes null and '17' becomes 17.
                            var val = Convert.ToInt32((string)newValues[key], CultureInfo.InvariantCulture);
                            int? newDealer = val > 0 ? val : (int?)null;
                            // New users take the posted dealer. For existing users, only
                            // MasterAdmin, DistributionChannelAdministrator and Operator sessions
                            // can change it.
                            if (isNewUser)
                            {
                                existingUser.DealerId = newDealer;
                            }
                            else
                            {
                                switch (sessionPrivilege)
                                {
                                    case UserPrivileges.MasterAdmin:
                                    case UserPrivileges.DistributionChannelAdministrator:
                                    case UserPrivileges.Operator:
                                        existingUser.DealerId = newDealer;
                                        break;
                                    default: break;
                                }
                            }

                            break;
                        // Only a value bool.TryParse accepts ('true' or 'false' in any case)
                        // changes the Email bit; anything else leaves it as reset above.
                        case "chkEmailPreference":
                            bool receiveNotifications;
                            if (bool.TryParse(newValues[key].ToString(), out receiveNotifications))
                            {
                                if (receiveNotifications)
                                {
                                    existingUser.Preferences.NotificationChannels |= NotificationChannels.Email;
                                }
                                else
                                {
                                    existingUser.Preferences.NotificationChannels &= ~NotificationChannels.Email;
                                }
                            }

                            break;
                        // Push is set only when isSmartNetLicense is true; otherwise the bit stays
                        // cleared by the reset above, whatever was posted.
                        case "chkPushNotiticationPreference":
                            bool receivePushNotifications;
                            if (bool.TryParse(newValues[key].ToString(), out receivePushNotifications) && isSmartNetLicense)
                            {
                                if (receivePushNotifications)
                                {
                                    existingUser.Preferences.NotificationChannels |= NotificationChannels.Push;
                                }
                                else
                                {
                                    existingUser.Preferences.NotificationChannels &= ~NotificationChannels.Push;
                                }
                            }

                            break;
                        // An empty posted host falls back to the configured caster host. With no
                        // configured caster, the value set earlier stays, which for a new user may
                        // be localhost.
                        case "Preferences.NtripCaster.HostName":
                            if (!string.IsNullOrEmpty((string)newValues[key]))
                            {
                                existingUser.Preferences.NtripCaster.HostName = (string)newValues[key];
                            }
                            else if (ntripCasterFromConfig != null)
                            {
                                existingUser.Preferences.NtripCaster.HostName = ntripCasterFromConfig.HostName;
                            }

                            break;
                        // A parsable number replaces the port. An unparsable one uses the
                        // configured port only when the current port is 0, and an empty value uses
                        // the configured port when one exists. Example: 'abc' with a stored 0 and
                        // a configured 2101 gives 2101; 'abc' with a stored 2102 keeps 2102.
                        case "Preferences.NtripCaster.PortNo":
                            if (!string.IsNullOrEmpty((string)newValues[key]))
                            {
                                int portVal;
                                if (int.TryParse((string)newValues[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out portVal))
                                {
                                    existingUser.Preferences.NtripCaster.PortNo = portVal;
                                }
                                else if (existingUser.Preferences.NtripCaster.PortNo == 0 && ntripCasterFromConfig != null)
                                {
                                    existingUser.Preferences.NtripCaster.PortNo = ntripCasterFromConfig.PortNo;
                                }
                            }
                            else if (ntripCasterFromConfig != null)
                            {
                                existingUser.Preferences.NtripCaster.PortNo = ntripCasterFromConfig.PortNo;
                            }

                            break;
                        default:
                            break;
                    }
                }
            }

            // Unless the picture entry (id 8) restricts it, the picture is always replaced. An
            // uploaded file is re-encoded by GetImageBytes; otherwise the data URI in imageHidden
            // is decoded; when both are absent or invalid, the picture becomes null.
            UserContactFormEntry pictureEntryDic;
            if (!usercontactEntryGroupingDic.TryGetValue(8, out pictureEntryDic) || pictureEntryDic.IsPublished || sessionPrivilege > UserPrivileges.User)
            {
                existingUser.Picture = picture != null && picture.Length > 0 ? GetImageBytes(picture) : GetImage(imageHidden);
            }

            if (existingUser.IsDealerImplicit) existingUser.DealerId = null; // Set dealer to null if it is DealerImplicit, to make sure there will be no contradiction

            // Runs after the privilege may have changed. Distribution-channel roles drop their
            // dealer, and SupportViewer, MasterAdmin and Operator drop both distribution channel
            // and dealer; dealer roles and User keep what was posted.
            switch (existingUser.Privileges)
            {
                case UserPrivileges.DistributionChannelAdministrator:
                case UserPrivileges.DistributionChannelSupport:
                    existingUser.DealerId = null;
                    break;
                case UserPrivileges.SupportViewer:
                case UserPrivileges.MasterAdmin:
                case UserPrivileges.Operator:
                    existingUser.DistributionChannelId = null;
                    existingUser.DealerId = null;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Builds a new CredentialEditDto from the credential form using bare field names. Only the
        /// NTRIP fields are gated, and only by the configuration flags; mobile phone depends only
        /// on its entry being published, and no login name or password is read. Notification
        /// channels start from the enum's default and are set from the posted checkboxes, and the
        /// picture rule matches FillUserFromInterface.
        /// </summary>
        public static CredentialEditDto ToCredentialEditModel(IUAMAdminServiceContract apiRepository, IFormCollection nameValueCollection, IFormFile picture, string imageHidden, UserContactFormEntry[] userContactFormEntries)
        {
            var credential = new CredentialEditDto() { Preferences = new UserPreferenceDto() };

            // Only DropDownList entries are indexed, and the mobile lookup uses First, so a form
            // without a DropDownList entry labelled Mobile phone throws when MobilePhone is
            // posted.
            Dictionary<int, UserContactFormEntry> userContactEntryGroupingDic = userContactFormEntries.Where(g => g.Type == UserContactFormEntryType.DropDownList).ToDictionary(f => f.Id, f => f);

            UserNameAndPasswordRestrictionsViewModel model = GetUserNameAndPasswordRestrictions(apiRepository);

            foreach (var key in nameValueCollection.Keys)
            {
                if (key == null) continue;
                switch (key)
                {
                    case "NtripUserName":
                        if (model.CanChangeNtripAndGpuidUsername)
                        {
                            credential.NtripUserName = string.IsNullOrWhiteSpace((string)nameValueCollection[key]) ? null : nameValueCollection[key].ToString().Trim();
                        }

                        break;
                    case "NtripPassword":
                        var ntripPassword = nameValueCollection[key].ToString().Trim();
                        if (model.CanChangeNtripAndGpuidPassword && ntripPassword != FakePassword)
                        {
                            credential.NtripPassword = string.IsNullOrEmpty(ntripPassword) ? null : ntripPassword;
                        }

                        break;
                    case "FirstName":
                        credential.FirstName = (string)nameValueCollection[key];
                        break;
                    case "LastName":
                        credential.LastName = (string)nameValueCollection[key];
                        break;
                    case "MobilePhone":
                        var mobileEntry = userContactEntryGroupingDic.Values.First(e => e.Label == "Mobile phone");
                        if (mobileEntry.IsPublished)
                        {
                            credential.MobilePhone = (string)nameValueCollection[key];
                        }

                        break;
                    case "Company":
                        credential.Company = (string)nameValueCollection[key];
                        break;
                    case "EmailAddress":
                        credential.EmailAddress = (string)nameValueCollection[key];
                        break;
                    case "DefaultLanguage":
                        credential.DefaultLanguage = (string)nameValueCollection[key];
                        break;
                    case "chkEmailPreference":
                        bool receiveNotifications;
                        if (bool.TryParse(nameValueCollection[key].ToString(), out receiveNotifications))
                        {
                            if (receiveNotifications)
                            {
                                credential.Preferences.NotificationChannels |= NotificationChannels.Email;
                            }
                            else
                            {
                                credential.Preferences.NotificationChannels &= ~NotificationChannels.Email;
                            }
                        }

                        break;
                    case "chkPushNotiticationPreference":
                        bool receivePushNotifications;
                        if (bool.TryParse(nameValueCollection[key].ToString(), out receivePushNotifications))
                        {
                            if (receivePushNotifications)
                            {
                                credential.Preferences.NotificationChannels |= NotificationChannels.Push;
                            }
                            else
                            {
                                credential.Preferences.NotificationChannels &= ~NotificationChannels.Push;
                            }
                        }

                        break;
                    default:
                        break;
                }
            }

            credential.Picture = picture != null && picture.Length > 0 ? GetImageBytes(picture) : GetImage(imageHidden);
            return credential;
        }

        /// <summary>
        /// Rebuilds SubscriptionViewDto objects from fields named '&lt;field&gt;-&lt;uid&gt;'. Each
        /// key starting with subscriptionId gives a uid, the text after its first '-', and all keys
        /// are then scanned again for that uid's fields, so the work grows with the square of the
        /// key count. Example: subscriptionId-3 with GracePeriodDays-3 = '10' and packageId-3 =
        /// '42' gives GracePeriodDays 10 and ServicePackageId 42.
        /// </summary>
        public static List<SubscriptionViewDto> SubscriptionToModel(IFormCollection nameValueCollection)
        {
            List<SubscriptionViewDto> model = new List<SubscriptionViewDto>();

            foreach (var key in nameValueCollection.Keys)
            {
                if (key == null) continue;
                if (key.StartsWith("subscriptionId"))
                {
                    // Without a '-', IndexOf returns -1, startIndex becomes 0, and the whole key
                    // is used as the uid.
                    int startIndex = key.IndexOf("-", StringComparison.CurrentCultureIgnoreCase) + 1;
                    string uid = key.Substring(startIndex);

                    var subs = new SubscriptionViewDto() { SubscriptionId = (string)nameValueCollection[key] };
                    // DateTime.MinValue stands for 'no renewal date' and stays so when
                    // renewalDate-<uid> is absent or blank.
                    DateTime renewalDate = new DateTime();
                    foreach (var expectedKey in nameValueCollection.Keys)
                    {
                        // Dates are converted with Convert.ToDateTime in the current culture.
                        // Status, remaining, userId and packageId have no emptiness test, so an
                        // empty string there throws.
                        if (expectedKey == "startDate-" + uid && !string.IsNullOrEmpty((string)nameValueCollection[expectedKey]))
                        {
                            subs.StartDate = Convert.ToDateTime((string)nameValueCollection[expectedKey]);
                        }
                        else if (expectedKey == "status-" + uid)
                        {
                            subs.Status = (SubscriptionStatus)Enum.Parse(typeof(SubscriptionStatus), (string)nameValueCollection[expectedKey]);
                        }
                        else if (expectedKey == "GracePeriodDays-" + uid && !string.IsNullOrEmpty((string)nameValueCollection[expectedKey]))
                        {
                            subs.GracePeriodDays = Convert.ToInt32((string)nameValueCollection[expectedKey]);
                        }
                        else if (expectedKey == "renewalDate-" + uid && !string.IsNullOrWhiteSpace(Regex.Unescape((string)nameValueCollection[expectedKey])))
                        {
                            renewalDate = Convert.ToDateTime((string)nameValueCollection[expectedKey]);
                        }
                        else if (expectedKey == "createdDate-" + uid && !string.IsNullOrWhiteSpace((string)nameValueCollection[expectedKey]))
                        {
                            subs.CreatedDate = Convert.ToDateTime((string)nameValueCollection[expectedKey]);
                        }
                        else if (expectedKey == "remaining-" + uid)
                        {
                            subs.Remaining = Convert.ToInt64((string)nameValueCollection[expectedKey]);
                        }
                        else if (expectedKey == "userId-" + uid)
                        {
                            subs.UserId = Convert.ToInt32((string)nameValueCollection[expectedKey]);
                        }

                        else if (expectedKey == "packageId-" + uid)
                        {
                            subs.ServicePackageId = Convert.ToInt32((string)nameValueCollection[expectedKey]);
                        }
                        else if (expectedKey == "assignedRegionIds-" + uid && !string.IsNullOrEmpty((string)nameValueCollection[expectedKey]))
                        {
                            var currentVal = nameValueCollection[expectedKey].ToString();
                            // A comma list like '1,4,9' becomes [1, 4, 9], parsed with the
                            // invariant culture; an empty item, as in '1,,9', throws
                            // FormatException.
                            subs.RegionsIds = currentVal.Split(',').Select(n => int.Parse(n, NumberStyles.Integer, CultureInfo.InvariantCulture)).ToArray();
                        }
                    }

                    // ExpiryDate is the renewal date plus GracePeriodDays, or null when there is
                    // no renewal date. Example: GracePeriodDays 10 gives an expiry ten days after
                    // the renewal date.
                    subs.ExpiryDate = renewalDate != DateTime.MinValue ? (DateTime?)(renewalDate.AddDays(subs.GracePeriodDays)) : null;
                    model.Add(subs);
                }
            }

            return model;
        }

        /// <summary>
        /// Collects SubscriptionId-&lt;n&gt; values for rows whose isRenewed-&lt;n&gt; is true. The
        /// counter advances only when isRenewed-&lt;counter&gt; is met, so rows must appear as
        /// isRenewed-0, isRenewed-1 and so on in the collection's key order; a gap or an
        /// out-of-order row stops later rows from matching. Convert.ToBoolean throws
        /// FormatException for text other than true or false.
        /// </summary>
        public static List<string> GetRenewedSubscriptionsList(IFormCollection nameValueCollection)
        {
            List<string> model = new List<string>();
            var rightIndex = 0;
            foreach (var key in nameValueCollection.Keys)
            {
                if (key == null) continue;
                if (key == "isRenewed-" + rightIndex)
                {
                    if (!string.IsNullOrEmpty((string)nameValueCollection[key]))
                    {
                        bool isRenewed = Convert.ToBoolean((string)nameValueCollection[key]);
                        if (isRenewed)
                        {
                            // A row without a SubscriptionId-<n> key adds null, since the form
                            // collection's indexer returns an empty StringValues for a missing
                            // key.
                            string subsId = (string)nameValueCollection["SubscriptionId-" + rightIndex];
                            model.Add(subsId);
                        }
                    }

                    // The counter advances for every matched row, even one with an empty value.
                    rightIndex++;
                }
            }

            return model;
        }

        /// <summary>
        /// Same indexed walk for isTerminated-&lt;n&gt;, returning the integer packageId-&lt;n&gt;
        /// of each terminated row. bool.Parse throws on text other than true or false, and
        /// int.Parse throws when packageId-&lt;n&gt; is missing or not a number.
        /// </summary>
        internal static IList<int> GetTerminatedPackages(IFormCollection formValues)
        {
            var model = new List<int>();
            var currenIndex = 0;
            foreach (var key in formValues.Keys)
            {
                if (key == null)
                {
                    continue;
                }

                if (key == "isTerminated-" + currenIndex)
                {
                    if (!string.IsNullOrEmpty((string)formValues[key]))
                    {
                        bool isTerminated = bool.Parse((string)formValues[key]);
                        if (isTerminated)
                        {
                            var packageId = int.Parse((string)formValues["packageId-" + currenIndex], NumberStyles.Integer, CultureInfo.InvariantCulture);
                            model.Add(packageId);
                        }
                    }

                    currenIndex++;
                }
            }

            return model;
        }

        /// <summary>
        /// Same indexed walk as GetRenewedSubscriptionsList, keyed by isActivated-&lt;n&gt;.
        /// </summary>
        public static List<string> GetActivatedSubscriptionsList(IFormCollection nameValueCollection)
        {
            List<string> model = new List<string>();
            var rightIndex = 0;
            foreach (var key in nameValueCollection.Keys)
            {
                if (key == null) continue;
                if (key == "isActivated-" + rightIndex)
                {
                    if (!string.IsNullOrEmpty((string)nameValueCollection[key]))
                    {
                        bool isActivated = Convert.ToBoolean((string)nameValueCollection[key]);
                        if (isActivated)
                        {
                            string subsId = (string)nameValueCollection["SubscriptionId-" + rightIndex];
                            model.Add(subsId);
                        }
                    }

                    rightIndex++;
                }
            }

            return model;
        }

        /// <summary>
        /// Applies GNSS connection settings from the form to model and reports number errors into
        /// modelErrors. User and DealerAdministrator sessions change nothing, a SupportViewer may
        /// edit only its own account, and every other session continues. The boolean flags are
        /// overwritten from IsContainingTrue for their names; then MaxSimultaneousAccess and
        /// DisconnectTime are validated and stored.
        /// </summary>
        internal static void FillGNSSSettingsFromInterface(IFormCollection nameValueCollection, WcfUser model, ModelStateDictionary modelErrors, UserPrivileges sessionPrivilege, int sessionUserId, IStringLocalizer lang)
        {
            switch (sessionPrivilege)
            {
                case UserPrivileges.User:
                case UserPrivileges.DealerAdministrator:
                    return;
                case UserPrivileges.SupportViewer:
                    if (sessionUserId != model.Id)
                    {
                        return;
                    }

                    break;
                default:
                    break;
            }

            // Digits only, at least one: '0', '15' and '007' match, while '-1', '1.5' and ' 5' do
            // not, so the regex also rejects surrounding spaces that the emptiness test trims
            // away.
            var rxNumberPositiveOnly = new Regex("^[0-9]\\d*$");
            model.IncludeInConnectionLog = nameValueCollection.IsContainingTrue("IncludeInConnectionLog");
            model.GenerateDetailedConnectionLog = nameValueCollection.IsContainingTrue("GenerateDetailedConnectionLog");
            model.FtpPushForDetailedConnectionLogs = nameValueCollection.IsContainingTrue("FtpPushForDetailedConnectionLogs");
            model.GenerateNmeaDataLogs = nameValueCollection.IsContainingTrue("GenerateNmeaDataLogs");
            model.IncognitoLiveView = nameValueCollection.IsContainingTrue("IncognitoLiveView");
            model.IncognitoReporting = nameValueCollection.IsContainingTrue("IncognitoReporting");
            model.DisableConnectionLogging = nameValueCollection.IsContainingTrue("DisableConnectionLogging");

            foreach (var key in nameValueCollection.Keys)
            {
                if (key == null) continue;
                switch (key)
                {
                    // The 9-character cap runs before Convert.ToInt32, so the conversion never
                    // sees a number larger than 999999999, which fits in Int32. The converted
                    // value is stored before its range test, so a value like 0 or 2500 is written
                    // to the model and also reported as outside 1–2000.
                    case "MaxSimultaneousAccess":
                        if (nameValueCollection[key].ToString().Trim() == string.Empty)
                        {
                            modelErrors.AddModelError("MaxSimultaneousAccess", lang.Raw("IDS_USER_ERROR_MAX_SIMULTANEOUS_IS_REQUIRED"));
                        }
                        else
                        {
                            if (!rxNumberPositiveOnly.IsMatch((string)nameValueCollection[key]))
                            {
                                modelErrors.AddModelError("MaxSimultaneousAccess", lang.Raw("IDS_USER_PROFILE_ERROR_MAX_SIMULTANEOUS_FORMAT"));
                            }
                            else if (nameValueCollection[key].ToString().Length > 9)
                            {
                                modelErrors.AddModelError("MaxSimultaneousAccess", lang.Raw("IDS_USERS_VIEW_DF_MAX_ACCESS_RANGE_ERROR"));
                            }
                            else
                            {
                                model.MaxSimultaneousAccess = Convert.ToInt32((string)nameValueCollection[key]);
                                if (model.MaxSimultaneousAccess <= 0 || model.MaxSimultaneousAccess > 2000)
                                {
                                    modelErrors.AddModelError("MaxSimultaneousAccess", lang.Raw("IDS_USERS_VIEW_DF_MAX_ACCESS_RANGE_ERROR"));
                                }
                            }
                        }

                        break;
                    // DisconnectTime allows up to 6 digits, so 0 through 999999, with no further
                    // range check; '000000' is stored as 0.
                    case "DisconnectTime":
                        if (nameValueCollection[key].ToString().Trim() == string.Empty)
                        {
                            modelErrors.AddModelError("DisconnectTime", lang.Raw("IDS_USER_ERROR_DISCONNECT_IS_REQUIRED"));
                        }
                        else
                        {
                            if (!rxNumberPositiveOnly.IsMatch((string)nameValueCollection[key]))
                            {
                                modelErrors.AddModelError("DisconnectTime", lang.Raw("IDS_USER_PROFILE_ERROR_DISCONNECT_FORMAT"));
                            }
                            else if (nameValueCollection[key].ToString().Length > 6)
                            {
                                modelErrors.AddModelError("DisconnectTime", lang.Raw("IDS_USERS_VIEW_DF_DISCONNECT_TIME_RANGE_ERROR"));
                            }
                            else
                            {
                                model.DisconnectTime = Convert.ToInt32((string)nameValueCollection[key]);
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null for a nameless file or for a content type IsImage rejects. Otherwise it
        /// decodes the image with System.Drawing and re-encodes it as JPEG, whatever the input
        /// format. Scaling is keyed on width only: with scaleImageToMax, widths over 700 are fitted
        /// into 700×300; otherwise, widths over 400 are fitted into 350×200. Example: 800×600 by
        /// default gives ratios 0.4375 and 0.333, hence 266×200; a tall 300×2000 image is not
        /// scaled. Decoding errors propagate.
        /// </summary>
        public static byte[] GetImageBytes(IFormFile picture, bool scaleImageToMax = false)
        {
            if (string.IsNullOrWhiteSpace(picture.FileName) || !IsImage(picture.ContentType))
            {
                return null;
            }

            Image image = null;
            byte[] picBytes;
            try
            {
                using (var stream = picture.OpenReadStream())
                {
                    // System.Drawing keeps reading the source stream for an image loaded this way,
                    // so scaling and saving happen inside the using block.
                    image = Image.FromStream(stream);

                    if (scaleImageToMax)
                    {
                        if (image.Width > 700)
                        {
                            // ScaleImage disposes the image it receives, so the variable is
                            // replaced with the scaled copy, and the finally block disposes only
                            // that copy.
                            image = ScaleImage(image, 700, 300);
                        }
                    }
                    else
                    {
                        if (image.Width > 400)
                        {
                            image = ScaleImage(image, 350, 200);
                        }
                    }

                    using (var s = new MemoryStream())
                    {
                        image.Save(s, ImageFormat.Jpeg);
                        picBytes = s.ToArray();
                    }
                }
            }
            finally
            {
                image?.Dispose();
            }

            return picBytes;
        }

        /// <summary>
        /// Decodes a data URI of the form 'data:&lt;type&gt;;base64,&lt;data&gt;'. The text is
        /// split at the first ';' into two parts; the first must start with 'data:' and the second
        /// with 'base64,' (case-insensitive), and the 7 characters of 'base64,' are skipped before
        /// decoding. Anything else, including null or empty input, gives null. The MIME type is not
        /// checked, and bad Base64 throws FormatException.
        /// </summary>
        public static byte[] GetImage(string image)
        {
            if (string.IsNullOrEmpty(image))
            {
                return null;
            }

            string[] res = image.Split(new char[] { ';' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (!(res.Length == 2 && res[0].StartsWith("data:", StringComparison.OrdinalIgnoreCase)) || !res[1].StartsWith("base64,", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return System.Convert.FromBase64String(res[1].Substring(7));
        }

        /// <summary>
        /// Reads the whole upload into an array sized from file.Length. ReadExactly throws
        /// EndOfStreamException if the stream ends before that many bytes.
        /// </summary>
        public static byte[] FileToBytes(IFormFile file)
        {
            byte[] fileData = new byte[file.Length];
            using (var openReadStream = file.OpenReadStream())
                openReadStream.ReadExactly(fileData, 0, fileData.Length);
            return fileData;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with six MIME types: 'image/png' passes, while
        /// 'image/PNG', 'image/webp' and null fail.
        /// </summary>
        public static bool IsImage(string contentType)
        {
            if (contentType != "image/jpg" &&
                contentType != "image/jpeg" &&
                contentType != "image/pjpeg" &&
                contentType != "image/gif" &&
                contentType != "image/x-png" &&
                contentType != "image/png")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scales by a single factor, the smaller of the two ratios, so the result fits inside
        /// maxWidth×maxHeight and keeps its aspect ratio; sizes are truncated by the int cast.
        /// Example: 1000×500 into 700×300 gives ratios 0.7 and 0.6, hence 600×300. A small image is
        /// enlarged, since the ratio can exceed 1. The input image is disposed, and the new Bitmap
        /// belongs to the caller.
        /// </summary>
        public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            double ratioX = (double)maxWidth / image.Width;
            double ratioY = (double)maxHeight / image.Height;
            double ratio = Math.Min(ratioX, ratioY);
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);
            var newImage = new Bitmap(newWidth, newHeight);
            Graphics.FromImage(newImage).DrawImage(image, 0, 0, newWidth, newHeight);
            image.Dispose();
            return newImage;
        }

        /// <summary>
        /// Each listed privilege is localized through its own key. Every value without a case,
        /// including User and DealerSupport, gets the IDS_USER_PRIVILEGES_USER text.
        /// </summary>
        public static string GetLocalizedUserRole(this UserPrivileges roleId, IStringLocalizer lang)
        {
            string role;
            switch (roleId)
            {
                case UserPrivileges.MasterAdmin: role = lang.Raw("IDS_USER_PRIVILEGES_SUPERADMIN"); break;
                case UserPrivileges.SupportViewer: role = lang.Raw("IDS_USER_PRIVILEGES_SUPPORTVIEWER"); break;
                case UserPrivileges.DistributionChannelAdministrator: role = lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_ADMINISTRATOR"); break;
                case UserPrivileges.DistributionChannelSupport: role = lang.Raw("IDS_USER_PRIVILEGES_DISTRIBUTION_CHANNEL_SUPPORT"); break;
                case UserPrivileges.DealerAdministrator: role = lang.Raw("IDS_USER_PRIVILEGES_DEALER_ADMINISTRATOR"); break;
                case UserPrivileges.Operator: role = lang.Raw("IDS_USER_PRIVILEGES_OPERATOR"); break;
                default: role = lang.Raw("IDS_USER_PRIVILEGES_USER"); break;
            }

            return role;
        }

        /// <summary>
        /// A null license status counts as valid, and Unknown counts as invalid for everyone.
        /// DistributionChannelAdministrator and DealerAdministrator sessions need exactly Licensed,
        /// while every other role, MasterAdmin and SupportViewer included, is valid unless the
        /// status is ExceedConsumers. Example: ExceedConsumers gives false for all; a status that
        /// is neither Licensed, Unknown nor ExceedConsumers gives true for MasterAdmin and false
        /// for a DealerAdministrator.
        /// </summary>
        public static bool CheckLicenseValidity(ISbcApplicationSettings application, ISbcSession session)
        {
            if (application.ClmLicenseStatus == null)
            {
                return true;
            }

            var clmLicenseStatus = application.ClmLicenseStatus;
            if (SbcClmLicenseStatus.Unknown == clmLicenseStatus)
            {
                return false;
            }

            switch (session.UserPrivileges)
            {
                case UserPrivileges.MasterAdmin:
                    return SbcClmLicenseStatus.ExceedConsumers != clmLicenseStatus;
                case UserPrivileges.SupportViewer:
                    return SbcClmLicenseStatus.ExceedConsumers != clmLicenseStatus;
                case UserPrivileges.DistributionChannelAdministrator:
                    return SbcClmLicenseStatus.Licensed == clmLicenseStatus;
                case UserPrivileges.DealerAdministrator:
                    return SbcClmLicenseStatus.Licensed == clmLicenseStatus;
                default:
                    return SbcClmLicenseStatus.ExceedConsumers != clmLicenseStatus;
            }
        }

        /// <summary>
        /// All four permissions start true, and each configuration key that comes back sets its
        /// flag to the negation of its value, so a missing key leaves the change allowed.
        /// bool.Parse accepts 'true' or 'false' in any case and throws FormatException for other
        /// text. Example: DisableUsernameChange = 'True' makes CanChangeUsername false.
        /// </summary>
        public static UserNameAndPasswordRestrictionsViewModel GetUserNameAndPasswordRestrictions(IUAMAdminServiceContract apiRepository)
        {
            var configResult = apiRepository.GetConfigurations(new string[] { "DisableUsernameChange", "DisableUserpasswordChange", "DisableNtripAndGpuidUsernameChange", "DisableNtripAndGpuidPasswordChange" });

            var userNameAndPasswordRestrictions = new UserNameAndPasswordRestrictionsViewModel
            {
                CanChangeNtripAndGpuidUsername = true,
                CanChangeNtripAndGpuidPassword = true,
                CanChangePassword = true,
                CanChangeUsername = true
            };

            foreach (var co in configResult)
            {
                switch (co.Key)
                {
                    case "DisableNtripAndGpuidUsernameChange":
                        userNameAndPasswordRestrictions.CanChangeNtripAndGpuidUsername = !bool.Parse(co.Value);
                        break;
                    case "DisableNtripAndGpuidPasswordChange":
                        userNameAndPasswordRestrictions.CanChangeNtripAndGpuidPassword = !bool.Parse(co.Value);
                        break;
                    case "DisableUsernameChange":
                        userNameAndPasswordRestrictions.CanChangeUsername = !bool.Parse(co.Value);
                        break;
                    case "DisableUserpasswordChange":
                        userNameAndPasswordRestrictions.CanChangePassword = !bool.Parse(co.Value);
                        break;
                    default:
                        break;
                }
            }

            return userNameAndPasswordRestrictions;
        }

        /// <summary>
        /// True when hostName and portNo name the NTRIP caster of the user's settings, or the
        /// configured caster (NtripCasterHostPort) that an empty setting takes.
        /// </summary>
        internal static bool IsUsersNtripCaster(IUAMAdminServiceContract apiRepository, int userId, string sessionToken, string hostName, int? portNo)
        {
            // A user without Preferences, or with Preferences but no caster, contributes null,
            // which the match below skips.
            var userCaster = apiRepository.GetUser(userId, sessionToken).Preferences?.NtripCaster;
            apiRepository.GetConfigurations(new[] { "NtripCasterHostPort" }).TryGetValue("NtripCasterHostPort", out string configured);
            // Host names match case-insensitively and ports match exactly. Example: a stored
            // 'Caster.local' on port 2101 matches ('caster.local', 2101) but not ('caster.local',
            // 2102).
            return new[] { userCaster, NtripCasterSettingsParser.Parse(configured) }.Any(caster => caster != null && caster.PortNo == portNo
                && string.Equals(caster.HostName, hostName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
