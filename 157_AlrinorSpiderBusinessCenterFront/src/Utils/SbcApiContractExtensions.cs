/*
 * Convenience wrappers around the admin service contract that validate or reshape front-end input
 * (single keys, comma-separated id strings, e-mail text) before forwarding it to the matching
 * service operation. Comma-separated user and group ids are parsed here, and group ids are
 * expanded into member ids through one GetUserGroupById call per group before anything is sent.
 * Each method is independent and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    /// <summary>
    ///     Extends <see cref="IUAMAdminServiceContract"/> with some convenient methods.
    /// </summary>
    internal static class SbcApiContractExtensions
    {
        /// <returns>The found configuration or <c>null</c> if there is no such configuration item.</returns>
        /// <seealso cref="IUAMAdminServiceContract.GetConfigurations"/>
        public static string GetConfiguration(this IUAMAdminServiceContract api, string configurationKey)
        {
            // The single key is wrapped in a one-element array because the service only offers a
            // batch lookup.
            var configurationsDict = api.GetConfigurations(new[] {configurationKey});
            // A null or empty result yields null; if the service returned more than one entry,
            // Single would throw instead of picking one.
            return configurationsDict == null || !configurationsDict.Any() ? null : configurationsDict.Single().Value;
        }

        /// <seealso cref="IUAMAdminServiceContract.ForgottenPassword"/>
        public static bool RecoverForgottenPassword(this IUAMAdminServiceContract api, string email)
        {
            // Blank input or text not matching the address pattern is rejected locally, so the
            // service is never called and the caller just sees false.
            if (string.IsNullOrWhiteSpace(email) ||
                !Regex.IsMatch(email, "^([\\w\\!\\#$\\%\\&\\'*\\+\\-\\/\\=\\?\\^`{\\|\\}\\~]+\\.)*[\\w\\!\\#$\\%\\&\\'\u200C\u200B*\\+\\-\\/\\=\\?\\^`{\\|\\}\\~]+@((((([a-zA-Z0-9]{1}[a-zA-Z0-9\\-]{0,62}[a-zA-Z0-9]{1})|[\u200C\u200Ba-zA-Z])\\.)+[a-zA-Z]{2,6})|(\\d{1,3}\\.){3}\\d{1,3}(\\:\\d{1,5})?)$"))
            {
                return false;
            }

            // The two trailing arguments are always passed as null from this wrapper.
            return api.ForgottenPassword(email, null, null);
        }

        public static bool CancelBackgroundOperation(this IUAMAdminServiceContract api, string sessionToken, Guid operationId)
        {
            // Wraps the single id in a one-element array for the batch cancel operation and
            // returns its result unchanged.
            return api.CancelBackgroundOperations(sessionToken, new[] { operationId });
        }

        public static void SendEmailToUsersAndUserGroups(this IUAMAdminServiceContract api, string subject, string message, string userIds, string userGroupIds, string sessionToken)
        {
            // Ids are kept as strings; RemoveEmptyEntries drops gaps, so "3,,5" gives ["3","5"].
            var userIdsAsList = string.IsNullOrEmpty(userIds) ? new List<string>() : new List<string>(userIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (!string.IsNullOrEmpty(userGroupIds))
            {
                var userGroupIdsArray = userGroupIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var userGroupId in userGroupIdsArray)
                {
                    // A non-numeric group id makes Convert.ToInt32 throw before any e-mail is
                    // sent.
                    var userGroup = api.GetUserGroupById(Convert.ToInt32(userGroupId), sessionToken);
                    foreach (var groupMemberId in userGroup.Members)
                    {
                        // Example: userIds "3,5" and group 7 with members 5 and 9 give the list
                        // 3,5,9, so user 5 is mailed once.
                        if (!userIdsAsList.Contains(Convert.ToString(groupMemberId)))
                        {
                            userIdsAsList.Add(Convert.ToString(groupMemberId));
                        }
                    }
                }
            }

            foreach (var userId in userIdsAsList)
            {
                // One service call per user; a failure partway leaves earlier users already
                // mailed.
                api.SendEmailToUser(Convert.ToInt32(userId), subject, message, true, sessionToken);
            }
        }

        public static int[] SendMobileNotificationToUsersAndUserGroups(this IUAMAdminServiceContract api, string message, string userIds, string userGroupIds, string sessionToken)
        {
            // int.Parse with the invariant culture throws on any non-integer entry, such as "3a".
            var userIdsAsIntList = (string.IsNullOrEmpty(userIds) ? System.Array.Empty<int>().AsEnumerable() : userIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x, NumberStyles.Integer, CultureInfo.InvariantCulture)));
            if (!string.IsNullOrEmpty(userGroupIds))
            {
                // The query is lazy, so the GetUserGroupById calls run only when ToArray
                // enumerates it. Example: groups "7" (members 5,9) and users "3,5" give 5,9,3.
                userIdsAsIntList = userGroupIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x, NumberStyles.Integer, CultureInfo.InvariantCulture)).SelectMany(groupId => api.GetUserGroupById(groupId, sessionToken).Members).Union(userIdsAsIntList).Distinct();
            }

            // The service result is returned as-is.
            return api.MobileSendNotification(userIdsAsIntList.ToArray(), message, sessionToken);
        }
        public static void SendNotification(this IUAMAdminServiceContract api, string sessionToken, string? userIds, string? emailSubject, string? longMessage, string? shortMessage)
        {
            // A null or empty id string yields an empty array, and the service is still called.
            var newEmailUserIds = (userIds ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.Parse(x, NumberStyles.Integer, CultureInfo.InvariantCulture))
                .ToArray();
            // The service takes the short message before the long one, the reverse of this
            // method's parameter order.
            api.SendNotification(newEmailUserIds, emailSubject, shortMessage, longMessage, sessionToken);
        }
    }
}
