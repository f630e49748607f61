/*
 * Builds the two admin groups of the main menu. Each group is a parent entry whose Url is "#", so
 * it links nowhere itself, and its children come from AdminItem. Every entry gets
 * AllPrivilegesForArea as its roles and a help page, and the children also get a help section. The
 * order of the Add calls and of the Children lists fixes the order shown.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Mainmenu
{
    public sealed partial class ModernMenu
    {
        /// <summary>
        /// The admin users menu: individual users, user groups and devices.
        /// </summary>
        private void BuildUserMenu()
        {
            // All three children share the users help page, each with its own overview section.
            MItems.Add(new MenuItem
            {
                Text = Translate("IDS_MENU_ITEM_USERS"),
                IconClass = "icon-users",
                Url = "#",
                Roles = AllPrivilegesForArea,
                HelpPage = HelpPageUsers,
                Children = new List<MenuItem>
                {
                    AdminItem("IDS_MENU_ITEM_INDIVIDUAL_USERS", "icon-user", "IndividualUsers", HelpPageUsers, HelpPageUsersSectionIndividualsOverview),
                    AdminItem("IDS_MENU_ITEM_USER_GROUPS", "icon-users4", "UserGroups", HelpPageUsers, HelpPageUsersSectionUserGroupsOverview),
                    AdminItem("IDS_MENU_ITEM_DEVICES", "icon-mobile", "Devices", HelpPageUsers, HelpPageUsersSectionDevicesOverview)
                }
            });
        }

        /// <summary>
        /// The admin service data menu: subscriptions, group subscriptions, packages, regions,
        /// dealers and distribution channels.
        /// </summary>
        private void BuildSubscriptionsMenu()
        {
            // The packages entry points its help at the articles section of the service data help
            // page.
            MItems.Add(new MenuItem
            {
                Text = Translate("IDS_MENU_ITEM_SERVICE_DATA"),
                IconClass = "icon-stack",
                Url = "#",
                Roles = AllPrivilegesForArea,
                HelpPage = HelpPageServiceData,
                Children = new List<MenuItem>
                {
                    AdminItem("IDS_MENU_ITEM_SUBSCRIPTIONS", "icon-file-text2", "Subscriptions", HelpPageServiceData, HelpPageServiceDataSectionSubscriptions),
                    AdminItem("IDS_MENU_ITEM_GROUP_SUBSCRIPTIONS", "icon-files-empty", "GroupSubscriptions", HelpPageServiceData, HelpPageServiceDataSectionGroupSubscriptions),
                    AdminItem("IDS_MENU_ITEM_PACKAGES", "icon-box", "Packages", HelpPageServiceData, HelpPageServiceDataSectionArticles),
                    AdminItem("IDS_MENU_ITEM_REGIONS", "icon-map", "Regions", HelpPageServiceData, HelpPageServiceDataSectionRegions),
                    AdminItem("IDS_MENU_ITEM_DEALERS", "icon-store", "Dealers", HelpPageServiceData, HelpPageServiceDataSectionDealers),
                    AdminItem("IDS_MENU_ITEM_DISTRIBUTION_CHANNELS", "icon-tree6", "DistributionChannels", HelpPageServiceData, HelpPageServiceDataSectionDistributionChannels)
                }
            });
        }

        /// <summary>
        /// Translates the text id and links to the Index action of the given controller. The area
        /// route value makes the link target the Admin area whatever area the current request is
        /// in.
        /// </summary>
        private MenuItem AdminItem(string textId, string iconClass, string controller, string helpPage, string helpSection) =>
            new MenuItem
            {
                Text = Translate(textId),
                IconClass = iconClass,
                Url = _urlHelper.Action("Index", controller, new { area = "Admin" }),
                Roles = AllPrivilegesForArea,
                HelpPage = helpPage,
                HelpSection = helpSection
            };
    }
}
