/*
 * Decides, from the single privilege value on a session, which screens and actions the frontend
 * may offer. Each check is a static extension method on the session (the last one is on the
 * application settings instead) and switches on that privilege. Most of them then pass the
 * decision to settings.IsClmValid, so a listed role is still refused while that flag is false. In
 * the switch-based checks, privileges not listed fall through to false, except
 * CanSeeRoverErrorLogs, which lists the roles it refuses. The methods share no state and can be
 * called in any order.
 */
using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    /// <summary>
    /// Has no fields. Every result is worked out afresh from the session's UserPrivileges and,
    /// where read, the settings flags, so a change of role or flag shows on the next call.
    /// </summary>
    public static class PrivilegesExtensions
    {
        /// <summary>
        /// Admin and RootAccess pass, and no settings flag is read, so the result holds even while
        /// IsClmValid is false.
        /// </summary>
        public static bool CanFilterBySalesOrg(this ISbcSession session)
        {
            // A new array is built on each call. Contains compares enum values, so a User session,
            // for example, finds no match and gets false.
            var userPriv = new UserPrivileges[]
            {
                UserPrivileges.Admin,
                UserPrivileges.RootAccess
            };
            return userPriv.Contains(session.UserPrivileges);
        }

        /// <summary>
        /// Admin is the only privilege accepted. RootAccess, which may filter by sales org above,
        /// gets false here, and settings are not consulted.
        /// </summary>
        public static bool CanMigrateProducts(this ISbcSession session)
        {
            var userPriv = new UserPrivileges[]
            {
                UserPrivileges.Admin,
            };
            return userPriv.Contains(session.UserPrivileges);
        }

        /// <summary>
        /// Admin, User, RestrictedUser and SubscriptionManager go on to the IsClmValid check, and
        /// any other privilege, RootAccess included, returns false without reading settings.
        /// Example: a SubscriptionManager with IsClmValid true gets true, and with it false gets
        /// false.
        /// </summary>
        public static bool CanAddUsers(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                case UserPrivileges.SubscriptionManager:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Editing, deleting and unlocking users repeat the same four-role list and the same flag
        /// gate, so each must be changed separately to keep them aligned.
        /// </summary>
        public static bool CanEditUsers(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                case UserPrivileges.SubscriptionManager:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteUsers(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                case UserPrivileges.SubscriptionManager:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanUnlockUsers(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                case UserPrivileges.SubscriptionManager:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// The group checks reuse the four-role user list, so SubscriptionManager may manage groups
        /// but is left out of the dealer and subscription lists further down.
        /// </summary>
        public static bool CanAddGroup(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                case UserPrivileges.SubscriptionManager:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditGroup(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                case UserPrivileges.SubscriptionManager:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteGroup(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                case UserPrivileges.SubscriptionManager:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Adding a DC is narrower than editing or deleting one: only Admin reaches the IsClmValid
        /// check here, while the two methods below also admit User.
        /// </summary>
        public static bool CanAddDC(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditDC(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteDC(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Add, edit and delete for dealers share the list Admin, User and RestrictedUser and then
        /// defer to IsClmValid.
        /// </summary>
        public static bool CanAddDealer(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditDealer(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteDealer(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Adding and editing a subscription accept RestrictedUser as well as Admin and User.
        /// Deleting one, below, does not.
        /// </summary>
        public static bool CanAddSubscription(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditSubscription(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// With RestrictedUser absent, a RestrictedUser session may add and edit a subscription but
        /// gets false here, whatever IsClmValid says.
        /// </summary>
        public static bool CanDeleteSubscription(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Switches on the requested action, not the role. Only BulkActionType.Activate can return
        /// true, and only when IsClmValid is true and the role is Admin or User. Every other action
        /// type returns false for any role. Example: RestrictedUser asking to Activate gets false
        /// even with the flag true. Because of &amp;&amp;, the privilege is not read when the flag
        /// is false.
        /// </summary>
        public static bool CanPerformSubscriptionBulkAction(this ISbcSession session, ISbcApplicationSettings settings, BulkActionType actionType)
        {
            switch(actionType)
            {
                case BulkActionType.Activate:
                    return settings.IsClmValid && (session.UserPrivileges == UserPrivileges.Admin || session.UserPrivileges == UserPrivileges.User);
            }

            return false;
        }

        /// <summary>
        /// Group subscriptions follow the subscription rules: add and edit admit Admin, User and
        /// RestrictedUser, and delete admits only Admin and User.
        /// </summary>
        public static bool CanAddGroupSubscription(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditGroupSubscription(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteGroupSubscription(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Article add, edit and delete each admit Admin alone, gated by IsClmValid.
        /// </summary>
        public static bool CanAddArticle(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditArticle(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteArticle(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Admin and RestrictedUser may add a region but User may not. Editing and deleting below
        /// admit User as well.
        /// </summary>
        public static bool CanAddRegion(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditRegion(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteRegion(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                case UserPrivileges.RestrictedUser:
                    return settings.IsClmValid;
            }
            return false;
        }


        /// <summary>
        /// Adding a product needs Admin. Editing and deleting also accept User, and all three
        /// require IsClmValid.
        /// </summary>
        public static bool CanAddProduct(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditProduct(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteProduct(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Returns true for RootAccess, Admin and RestrictedUser without reading settings, so
        /// IsClmValid has no effect on viewing. Any other privilege gets false.
        /// </summary>
        public static bool CanViewProducts(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.RootAccess:
                case UserPrivileges.Admin:
                case UserPrivileges.RestrictedUser:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Admin and User may edit the log, subject to IsClmValid.
        /// </summary>
        public static bool CanEditLog(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Sign-up entries, custom menus and mobile pages follow one pattern: adding needs Admin,
        /// while editing and deleting also accept User, each gated by IsClmValid.
        /// </summary>
        public static bool CanAddSignUpEntries(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditSignUpEntries(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteSignUpEntries(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanAddCustomMenu(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditCustomMenu(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteCustomMenu(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanAddMobilePages(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanEditMobilePages(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteMobilePages(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                case UserPrivileges.User:
                    return settings.IsClmValid;
            }
            return false;
        }

        /// <summary>
        /// Editing and deleting settings both admit Admin alone, gated by IsClmValid.
        /// </summary>
        public static bool CanEditSettings(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }

        public static bool CanDeleteSettings(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return settings.IsClmValid;
            }
            return false;
        }
        /// <summary>
        /// Lists the roles to refuse, not the ones to allow. Customer and Dealer get false and
        /// every other privilege value gets true, with no settings flag read.
        /// </summary>
        public static bool CanSeeRoverErrorLogs(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Customer:
                case UserPrivileges.Dealer:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// The exact complement of CanSeeRoverErrorLogs for the same session: Customer and Dealer
        /// get true, and all other privileges get false.
        /// </summary>
        public static bool CanSeeRinexQuota(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Customer:
                case UserPrivileges.Dealer:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Admin only, decided without IsClmValid, so the export stays visible to Admin when that
        /// flag is false.
        /// </summary>
        public static bool CanSeeCsvExport(this ISbcSession session, ISbcApplicationSettings settings)
        {
            switch (session.UserPrivileges)
            {
                case UserPrivileges.Admin:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Extends the settings, not the session, so the result does not depend on role. It is true
        /// only when IsSmartNetLicense and IsLoggingServerConfigured are both true, and the second
        /// flag is not read when the first is false.
        /// </summary>
        public static bool CanSeeLoggingServerMenus(this ISbcApplicationSettings applicationSettings)
        {
            return applicationSettings.IsSmartNetLicense && applicationSettings.IsLoggingServerConfigured;
        }
    }
}
