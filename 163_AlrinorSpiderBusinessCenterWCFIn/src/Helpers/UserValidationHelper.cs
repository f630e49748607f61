/*
 * Validates usernames, SBC and NTRIP passwords and email addresses, each returning an error enum.
 * Username validation first normalizes the name through PrepareUsername and writes the result back
 * through its ref parameter. It then checks length and asks the caller's doesUserExist delegate
 * about uniqueness. The password and email checks are independent of each other and return the
 * first error they find.
 */
using System.Text.RegularExpressions;
using System.Linq;
using System;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers
{
    public static class UserValidationHelper
    {
        /// <summary>
        /// The character class matches a single space or a double quote.
        /// </summary>
        private static readonly Regex UsernameInvalidCharsPattern = new Regex("[ \" ]", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Regular expression used to validate EmailAddresses. According to RFC 5322
        /// All user accounts must contain a valid Email format.
        /// This regex must support all new TLDs
        /// </summary>
        public static readonly Regex EmailRegex = new Regex(@"^([\w\!\#$\%\&\'*\+\-\/\=\?\^`{\|\}\~]+\.)*[\w\!\#$\%\&\'\u200C\u200B*\+\-\/\=\?\^`{\|\}\~]+@((((([a-zA-Z0-9]{1}[a-zA-Z0-9\-]{0,62}[a-zA-Z0-9]{1})|[\u200C\u200Ba-zA-Z])\.)+[a-zA-Z]{2,63})|(\d{1,3}\.){3}\d{1,3}(\:\d{1,5})?)$", RegexOptions.Compiled);

        /// <summary>
        /// Null stays null; otherwise every space and double quote is removed, e.g. "jo hn" becomes
        /// "john".
        /// </summary>
        public static string PrepareUsername(string newUsername)
        {
            if (newUsername == null)
            {
                return null;
            }

            return UsernameInvalidCharsPattern.Replace(newUsername, "");
        }

        /// <summary>
        /// Returns combined flags and may rewrite newUsername. Example: old "anna" and new "anna"
        /// return None without normalizing or calling doesUserExist, while old "an na" forces
        /// validation because it contains whitespace.
        /// </summary>
        public static UsernameValidationErrors ValidateUsernameByValues(Func<string, bool> doesUserExist, bool isRequired, string oldUsername, ref string newUsername, string alreadyReservedValue)
        {
            UsernameValidationErrors result = UsernameValidationErrors.None;

            // An optional name that is null or empty is normalized to an empty string and
            // accepted.
            if (string.IsNullOrEmpty(newUsername) && !isRequired)
            {
                newUsername = string.Empty;
                return result;
            }

            // Validation runs only when the name changed, or the stored name is blank or has
            // whitespace; otherwise the input is accepted untouched.
            if (oldUsername != newUsername || string.IsNullOrWhiteSpace(oldUsername) || oldUsername.Any(char.IsWhiteSpace))
            {
                newUsername = PrepareUsername(newUsername);

                // A required name that is null stays null after PrepareUsername and lands here as
                // Required.
                if (string.IsNullOrWhiteSpace(newUsername) || newUsername.Length < 1)
                {
                    result |= UsernameValidationErrors.Required;
                }
                else if (newUsername.Length > 128)
                {
                    result |= UsernameValidationErrors.MaxLengthExceeded;
                }

                if (!string.IsNullOrWhiteSpace(newUsername))
                {
                    if (UsernameInvalidCharsPattern.Matches(newUsername).Count > 0)
                    {
                        result |= UsernameValidationErrors.InvalidCharacters;
                    }

                    // Using the existing doesUserExist for the Username managed from other System
                    // In that case do not return the NotUnique error
                    if (result == UsernameValidationErrors.None && alreadyReservedValue != newUsername && doesUserExist(newUsername))
                    {
                        // The lookup runs only when no other flag is set and the name differs from
                        // the reserved value, so each call makes at most one lookup.
                        result |= UsernameValidationErrors.NotUnique;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// An empty password is Required only when id is 0; for any other id it passes. A
        /// 40-character password fails only when isPasswordHashed is false.
        /// </summary>
        public static PasswordValidationErrors ValidateSbcPassword(int id, string password, bool isPasswordHashed)
        {
            if (string.IsNullOrEmpty(password) && id == 0)
            {
                return PasswordValidationErrors.Required;
            }
            if (!string.IsNullOrEmpty(password) && password.Length > 32)
            {
                if (!isPasswordHashed) 
                {
                    return PasswordValidationErrors.MaxLengthExceeded;
                }
            }

            return PasswordValidationErrors.None;
        }

        /// <summary>
        /// The length limit of 65 is checked before the regex, so a long malformed address reports
        /// MaxLengthExceeded. An empty optional address returns None without touching the regex.
        /// </summary>
        public static EmailValidationErrors ValidateEmailAddress(string emailAddress, bool isMandatory)
        {
            if (string.IsNullOrEmpty(emailAddress) & isMandatory)
            {
                return EmailValidationErrors.Required;
            }

            if (!string.IsNullOrEmpty(emailAddress))
            {
                if (emailAddress.Length > 65)
                {
                    return EmailValidationErrors.MaxLengthExceeded;
                }

                if (!EmailRegex.IsMatch(emailAddress))
                {
                    return EmailValidationErrors.InvalidFormat;
                }
            }

            return EmailValidationErrors.None;
        }

        /// <summary>
        /// The length check comes first, so an over-long password reports MaxLengthExceeded even
        /// when isMandatory is true.
        /// </summary>
        public static PasswordValidationErrors ValidateNtripPassword(string ntripUsername, string ntripPassword, bool isMandatory)
        {
            if (!string.IsNullOrEmpty(ntripPassword) && ntripPassword.Length > 32)
            {
                return PasswordValidationErrors.MaxLengthExceeded;
            }
            else if (isMandatory && string.IsNullOrEmpty(ntripPassword))
            {
                return PasswordValidationErrors.Required;
            }

            return PasswordValidationErrors.None;
        }
    }
}
