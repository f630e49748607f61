/*
 * Builds the grouped choices for an administrator's home page select box. The result maps each
 * group heading to a SelectList of Homepage entries, with one group per menu area: users, service
 * data, usage, product items, tools and settings. Each Homepage also names the MVC controller and
 * action for its page. Two entries depend on the application settings object.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Localization;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using System;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public static class AdminHomePages
    {
        /// <summary>
        /// Every key and label is the string lang.Raw returns for a resource key. The collection
        /// initializer adds keys through Dictionary.Add, so if two group keys come back as the same
        /// string, an ArgumentException is thrown.
        /// </summary>
        public static IDictionary<string, IEnumerable<SelectListItem>> GetHomePages(IStringLocalizer lang, ISbcApplicationSettings application)
        {
            // SelectList reads Homepage.Value for each option's value and Homepage.DisplayName for
            // its text. Every entry passes the same string to both, and Controller and Action
            // never reach the options. If CanSeeLoggingServerMenus(application) is false, an entry
            // built from four empty strings fills the reports slot. The same happens to the mobile
            // sites slot if application.IsSmartNetLicense is false. As a result, the usage group
            // keeps three options and the settings group keeps six.
            return new Dictionary<string, IEnumerable<SelectListItem>>
            {
                {
                    lang.Raw("IDS_MENU_ITEM_USERS"),
                    new SelectList(new List<Homepage>
                    {
                         new Homepage(lang.Raw("IDS_MENU_USERS_EDIT_USERS"), lang.Raw("IDS_MENU_USERS_EDIT_USERS"), "IndividualUsers", "Index"),
                         new Homepage(lang.Raw("IDS_MENU_ITEM_ROVER_USER_AUTHENTICATION"), lang.Raw("IDS_MENU_ITEM_ROVER_USER_AUTHENTICATION"), "IndividualUsers", "Credentials"),
                         new Homepage(lang.Raw("IDS_MENU_ITEM_DEVICES"), lang.Raw("IDS_MENU_ITEM_DEVICES"), "Devices", "Index"),
                         new Homepage(lang.Raw("IDS_USER_GROUPS_VIEW_TAB_HEADER_USERGROUPS"), lang.Raw("IDS_USER_GROUPS_VIEW_TAB_HEADER_USERGROUPS"), "UserGroups", "Index")
                    }, nameof(Homepage.Value), nameof(Homepage.DisplayName))
                },
                {
                    lang.Raw("IDS_MENU_ITEM_SERVICEDATA"),
                    new SelectList(new List<Homepage>
                    {
                         new Homepage(lang.Raw("IDS_MENU_DISTRIBUTIONCHANNELS"), lang.Raw("IDS_MENU_DISTRIBUTIONCHANNELS"), "DistributionChannels",
                            "Index"),
                         new Homepage(lang.Raw("IDS_MENU_DEALERS"), lang.Raw("IDS_MENU_DEALERS"), "Dealers", "Index"),
                         new Homepage(lang.Raw("IDS_SHELL_SUBSCRIPTIONS"), lang.Raw("IDS_SHELL_SUBSCRIPTIONS"), "Subscriptions", "Index"),
                         new Homepage(lang.Raw("IDS_USER_GROUPS_VIEW_TAB_HEADER_GROUP_SUBSCRIPTIONS"), lang.Raw("IDS_USER_GROUPS_VIEW_TAB_HEADER_GROUP_SUBSCRIPTIONS"), "GroupSubscriptions", "Index"),
                         new Homepage(lang.Raw("IDS_MENU_PACKAGES"), lang.Raw("IDS_MENU_PACKAGES"), "Packages", "Index")
                    }, nameof(Homepage.Value), nameof(Homepage.DisplayName))
                }, { lang.Raw("IDS_MENU_ITEM_USAGE"),
                    new SelectList(new List<Homepage>
                    {
                         new Homepage(lang.Raw("IDS_MENU_ITEM_USAGE_SITESTATUS"), lang.Raw("IDS_MENU_ITEM_USAGE_SITESTATUS"), "SiteMap", "SiteMap"),
                         new Homepage(lang.Raw("IDS_MENU_ITEM_USAGE_LIVE"), lang.Raw("IDS_MENU_ITEM_USAGE_LIVE"), "RealTime", "RoverStatus"),
                       PrivilegesExtensions.CanSeeLoggingServerMenus(application) ? new Homepage(lang.Raw("IDS_MENU_ITEM_REPORTS"), lang.Raw("IDS_MENU_ITEM_REPORTS"), "Reports", "ConnectionReport") : new Homepage("","","","")
                    }, nameof(Homepage.Value), nameof(Homepage.DisplayName))
                },

                {
                    lang.Raw("IDS_MENU_PACKAGES_EDIT_ITEMS"), new SelectList(new List<Homepage>
                    {
                    new Homepage(lang.Raw("IDS_USER_PRODUCTS_VIEW_TAB_HEADER_GNSS_SPIDER"), lang.Raw("IDS_USER_PRODUCTS_VIEW_TAB_HEADER_GNSS_SPIDER"), "Products", "GNSSSpider"),
                    new Homepage(lang.Raw("IDS_PRODUCTS_TYPE_SPIDER_WEB_AND_CUSTOMIZED"), lang.Raw("IDS_PRODUCTS_TYPE_SPIDER_WEB_AND_CUSTOMIZED"), "Products", "VariousTypes"),
                    }, nameof(Homepage.Value), nameof(Homepage.DisplayName))
                },
                {
                    lang.Raw("IDS_MENU_ITEM_TOOLS"), new SelectList(new List<Homepage>
                    {
                    new Homepage(lang.Raw("IDS_MENU_ITEM_DASHBOARD"), lang.Raw("IDS_MENU_ITEM_DASHBOARD"), "Dashboard", "Index"),
                    new Homepage(lang.Raw("IDS_NOTIFICATIONS_HEADER"), lang.Raw("IDS_NOTIFICATIONS_HEADER"), "Notifications", "Index"),
                    new Homepage(lang.Raw("IDS_MENU_ITEM_LOG"), lang.Raw("IDS_MENU_ITEM_LOG"), "Log", "Index"),
                    }, nameof(Homepage.Value), nameof(Homepage.DisplayName))
                },
                {
                    lang.Raw("IDS_MENU_SETTINGS"), new SelectList(new List<Homepage>
                    {
                    new Homepage(lang.Raw("IDS_MENU_ITEM_REALTIME_REGIONS"), lang.Raw("IDS_MENU_ITEM_REALTIME_REGIONS"), "Regions", "Index"),
                    new Homepage(lang.Raw("IDS_MENU_ITEM_REGISTRATION_FORM"), lang.Raw("IDS_MENU_ITEM_REGISTRATION_FORM"), "RegistrationForm", "Index"),
                    new Homepage(lang.Raw("IDS_MENU_ITEM_RINEX_SITES"), lang.Raw("IDS_MENU_ITEM_RINEX_SITES"), "Xpos", "Settings"),
                    application.IsSmartNetLicense ? new Homepage(lang.Raw("IDS_MENU_ITEM_MOBILESITES"), lang.Raw("IDS_MENU_ITEM_MOBILESITES"), "MobileSites", "Index"): new Homepage("","","",""),
                    new Homepage(lang.Raw("IDS_VIEW_ITEM_SYSTEM_LABEL"), lang.Raw("IDS_VIEW_ITEM_SYSTEM_LABEL"), "SystemSettings", "Index"),
                    new Homepage(lang.Raw("IDS_MENU_ITEM_UI_PREFERENCES"), lang.Raw("IDS_MENU_ITEM_UI_PREFERENCES"), "UserInterfacePreferences", "Index"),
                    }, nameof(Homepage.Value), nameof(Homepage.DisplayName))
                }
            };
        }
    }

    /// <summary>
    /// Immutable description of one home page choice: a label, the option value, and the controller
    /// and action names of the page.
    /// </summary>
    public sealed class Homepage
    {
        public string DisplayName { get; }
        /// <summary>
        /// Used by SelectList as the option value; in GetHomePages it always equals DisplayName.
        /// </summary>
        public string Value { get; }
        public string Controller { get; }
        public string Action { get; }

        /// <summary>
        /// Arguments map by position: mDisplayValue becomes Value, mControllerName becomes
        /// Controller and mActionName becomes Action. No argument is checked for null or empty.
        /// </summary>
        public Homepage(string mDisplayName, string mDisplayValue, string mControllerName, string mActionName)
        {
            DisplayName = mDisplayName;
            Value = mDisplayValue;
            Controller = mControllerName;
            Action = mActionName;
        }
    }
}
