/*
 * Checks user-editing input and reports problems as ModelStateDictionary errors keyed by field
 * name. Username and password rules live in UserValidationHelper. These methods call it, read back
 * the flag enum it returns and add one message per set flag, so a field can collect several
 * errors. Company name, privilege and dynamic property checks are done locally.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Impl
{
    /// <summary>
    /// Validation helper methods
    /// </summary>
    internal static class ValidationHelper
    {
        private const string LblWrongValue = "wrong value";
        private const string LblMissingValue = "missing value";
        private const string LblEmptyValue = "empty value";

        internal static void ValidateParams(EditUserDTO user, ModelStateDictionary modelState)
        {
            if (string.IsNullOrEmpty(user.CompanyName))
            {
                modelState.AddModelError("companyName", LblMissingValue);
            }

            // Seven privilege values are accepted. Any other value, for example a number cast to
            // UserPrivileges that is none of them, adds privileges: wrong value.
            switch (user.Privileges)
            {
                case UserPrivileges.ProductAndUserAdmin:
                case UserPrivileges.AccountAdmin:
                case UserPrivileges.CompanyAdmin:
                case UserPrivileges.User:
                case UserPrivileges.AccountAndCompanyAdmin:
                case UserPrivileges.AccountAndUserAdmin:
                case UserPrivileges.CompanyAndUserAdmin:
                    {
                        break;
                    }

                default:
                    {
                        //It can be only one of this types, validated already in the client form
                        modelState.AddModelError("privileges", LblWrongValue);
                        break;
                    }

            }


        }

        /// <summary>
        /// Adds errors under modelErrorKey in a fixed order: Required, InvalidCharacters,
        /// MaxLengthExceeded, NotUnique. newUsername is passed by ref because UserValidationHelper
        /// may replace it.
        /// </summary>
        private static void ValidateUsernameByValues(IUAMAdminServiceContract apiRepository, ModelStateDictionary modelErrors, string modelErrorKey, bool isRequired, string oldUsername, ref string newUsername, string alreadyReservedValue)
        {
            // DoesUserExists is passed as a method so UserValidationHelper can call the service
            // itself.
            UsernameValidationErrors er = UserValidationHelper.ValidateUsernameByValues(apiRepository.DoesUserExists, isRequired, oldUsername, ref newUsername, alreadyReservedValue);

            // Each flag is tested on its own, so a result with two flags set adds two errors for
            // the same key.
            if (er.HasFlag(UsernameValidationErrors.Required))
            {
                modelErrors.AddModelError(modelErrorKey, GetErrorMessage(UsernameValidationErrors.Required));
            }

            if (er.HasFlag(UsernameValidationErrors.InvalidCharacters))
            {
                modelErrors.AddModelError(modelErrorKey, GetErrorMessage(UsernameValidationErrors.InvalidCharacters));
            }

            if (er.HasFlag(UsernameValidationErrors.MaxLengthExceeded))
            {
                modelErrors.AddModelError(modelErrorKey, GetErrorMessage(UsernameValidationErrors.MaxLengthExceeded));
            }

            if(er.HasFlag(UsernameValidationErrors.NotUnique))
            {
                modelErrors.AddModelError(modelErrorKey, GetErrorMessage(UsernameValidationErrors.NotUnique));
            }


        }

        /// <summary>
        /// Maps a single flag to its message. Any other value, including a combination of flags,
        /// returns an empty string.
        /// </summary>
        public static string GetErrorMessage(UsernameValidationErrors error)
        {
            switch (error)
            {
                case UsernameValidationErrors.Required:
                    {
                        return LblMissingValue;
                    }
                case UsernameValidationErrors.InvalidCharacters:
                    {
                        return LblWrongValue;
                    }
                case UsernameValidationErrors.MaxLengthExceeded:
                    {
                        return $"max length of {UsernameValidationErrors.MaxLengthExceeded} characters exceeded";
                    }
                case UsernameValidationErrors.NotUnique:
                    {
                        return "username already taken by other user";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// userName is required and ntripUserName is optional. Each call receives the other field's
        /// old name as alreadyReservedValue. Properties cannot be passed by ref, so each value is
        /// copied to a local and written back afterwards.
        /// </summary>
        public static void ValidateUsername(IUAMAdminServiceContract apiRepository, ModelStateDictionary modelErrors, WcfUser userToValidate, string oldUsername, string oldNtripUserName = "")
        {
            {
                string userName = userToValidate.UserName;
                ValidateUsernameByValues(apiRepository, modelErrors, "userName", true, oldUsername, ref userName, oldNtripUserName);
                userToValidate.UserName = userName;
            }

            {
                string ntripName = userToValidate.NtripUserName;
                ValidateUsernameByValues(apiRepository, modelErrors, "ntripUserName", false, oldNtripUserName, ref ntripName, oldUsername);
                userToValidate.NtripUserName = ntripName;
            }
        }



        /// <summary>
        /// Passes along whether the value is already hashed. Only the Required and
        /// MaxLengthExceeded flags become errors here.
        /// </summary>
        public static void ValidatePassword(string fieldKey, ModelStateDictionary modelErrors, int id, string password)
        {
            PasswordValidationErrors er = UserValidationHelper.ValidateSbcPassword(id, password, HashingTools.IsPasswordHashed(password));


            if (er.HasFlag(PasswordValidationErrors.Required))
            {
                modelErrors.AddModelError(fieldKey, LblMissingValue);
            }

            if (er.HasFlag(PasswordValidationErrors.MaxLengthExceeded))
            {
                modelErrors.AddModelError(fieldKey, $"max length of {32} characters exceeded");
            }
        }

        /// <summary>
        /// Reports only MaxLengthExceeded and RequiresUsername. A password without a username is
        /// flagged, because both must be filled or both left empty.
        /// </summary>
        public static void ValidateNtripPassword(string fieldKey, ModelStateDictionary modelErrors, string ntripUsername,string ntripPassword, bool isNtripPasswordMandatory = false)
        {
            PasswordValidationErrors er = UserValidationHelper.ValidateNtripPassword(ntripUsername, ntripPassword, isNtripPasswordMandatory);

            if (er.HasFlag(PasswordValidationErrors.MaxLengthExceeded))
            {
                modelErrors.AddModelError(fieldKey, $"max length of {32} characters exceeded");
            }

            if(er.HasFlag(PasswordValidationErrors.RequiresUsername))
            {
                modelErrors.AddModelError(fieldKey, "Ntrip password requires also Ntrip username to be set (both filled or empty)");
            }

        }

        /// <summary>
        /// Only definitions marked required are checked; values under unknown or optional names are
        /// never examined.
        /// </summary>
        internal static void ValidateDynamicProperties(IDictionary<string, string> userProperties, IList<UserPropDefinition> properties,  ModelStateDictionary modelState)
        {
            var requiredPropertyNames = properties.Where(x => x.IsRequired).Select(x => x.Name);
            foreach (var propName in requiredPropertyNames)
            {
                // A null dictionary makes every required property missing. With Region required,
                // null properties add properties.Region: missing value, and Region set to "" adds
                // properties.Region: empty value.
                if (userProperties == null || !userProperties.ContainsKey(propName))
                {
                    modelState.AddModelError($"properties.{propName}", LblMissingValue);
                }
                else if (string.IsNullOrEmpty(userProperties[propName]))
                {
                    modelState.AddModelError($"properties.{propName}", LblEmptyValue);
                }
            }
        }
    }
}
