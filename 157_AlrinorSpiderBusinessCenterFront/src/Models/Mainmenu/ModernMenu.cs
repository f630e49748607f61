/*
 * Builds the side navigation tree for the current request. BuildCurrentUserMenu creates the
 * object, which pulls the localizer, application settings, session and feature manager from the
 * request services, and then awaits LoadModernMenuAsync. That method picks a set of builders from
 * the session's privilege, the license check and the current controller and action. Each builder
 * appends MenuItem trees to MItems, and the call order is the display order. A SetCurrent pass
 * then visits every top-level item, hides entries whose Roles exclude the user, and marks the one
 * matching entry and its ancestors. Entries with IsVisible false act as extra URL targets, so that
 * add, edit and view pages highlight their visible parent.
 */
using System.Threading.Tasks;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.FeatureManagement;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models.Mainmenu
{
    public sealed partial class ModernMenu
    {
        /// <summary>
        /// Help page names. Passed to BuildHelpLink they become file names under ~/help/en/, and
        /// admin entries store them in MenuItem.HelpPage. Dashboard, Notifications, Products and
        /// CustomMenu are also passed as the controller argument of Url.Action. Renaming one of
        /// those therefore changes the generated route as well as the help file name.
        /// </summary>
        public const string HelpPageIntroduction = "Introduction";
        public const string HelpPageOverViewAndBasicFunctionality = "OverViewAndBasicFunctionality";
        public const string HelpPageGettingStarted = "GettingStarted";

        public const string HelpPageUsers = "Users";
        /// <summary>
        /// Section names are stored in MenuItem.HelpSection next to the page constant they belong
        /// to. In the shown code they are never passed to BuildHelpLink, so they do not form part
        /// of any help URL.
        /// </summary>
        public const string HelpPageUsersSectionIndividualsOverview = "individualsOverview";
        public const string HelpPageUsersSectionDevicesOverview = "devicesOverview";
        public const string HelpPageUsersSectionUserDetails = "userDetails";
        public const string HelpPageUsersSectionCredentialsOverview = "credentialsOverview";
        public const string HelpPageUsersSectionAddEditUserGroups = "addEditUserGroups";
        public const string HelpPageUsersSectionUserGroupsOverview = "userGroupsOverview";

        public const string HelpPageServiceData = "ServiceData";
        public const string HelpPageServiceDataSectionCreateDistributionChannel = "createDistributionchannel";
        public const string HelpPageServiceDataSectionDistributionChannels = "distributionChannels";
        public const string HelpPageServiceDataSectionCreateDealer = "individualsOverview";
        public const string HelpPageServiceDataSectionDealers = "dealers";
        public const string HelpPageServiceDataSectionCreateDealers = "createDealer";
        public const string HelpPageServiceDataSectionGroupSubscriptions = "groupSubscriptions";
        public const string HelpPageServiceDataSectionArticles = "servicedataArticles";
        public const string HelpPageServiceDataSectionRegions = "servicedataRegions";
        public const string HelpPageServiceDataSectionSubscriptionDetails = "subscriptionDetails";
        public const string HelpPageServiceDataSectionSubscriptions = "subscriptions";

        public const string HelpPageSubscriptionOrderWizard = "SubscriptionOrderWizard";

        public const string HelpPageUsage = "Usage";
        public const string HelpPageUsageSectionLiveView = "liveView";
        public const string HelpPageUsageSectionReports = "reports";
        public const string HelpPageUsageSectionSiteStatus = "sitestatus";
        public const string HelpPageUsageSectionPostProcessing = "postprocessing";

        public const string HelpPageProducts = "Products";
        public const string HelpPageProductsSectionVariousTypes = "variousTypes";
        public const string HelpPageProductsSectionGnssSpider = "gnssSpider";

        public const string HelpPageDashboard = "Dashboard";

        public const string HelpPageNotifications = "Notifications";

        public const string HelpPageAuditLog = "AuditLog";

        public const string HelpPageRegions = "Regions";

        public const string HelpPageSignUp = "SignUp";
        public const string HelpPageSignUpSectionFieldDetails = "fieldDetails";

        public const string HelpPageSystemPreferences = "System";
        public const string HelpPageUIPreferences = "UIPreferences";

        /// <summary>
        /// The X-pos page names go straight into file names, so the hyphen appears in the help URL,
        /// for example ~/help/en/X-posVRinex.html.
        /// </summary>
        public const string HelpPageXpos = "X-pos";
        public const string HelpPageXposDataRepositorySettings = "X-posDataRepositorySettings";
        public const string HelpPageXposReferenceSitesAndRinexData = "X-posReferenceSitesAndRinexData";
        public const string HelpPageXposCoordinateComputation = "X-posCoordinateComputation";
        public const string HelpPageXposCoordinateTransformation = "X-posCoordinateTransformation";
        public const string HelpPageXposQcIntegration = "X-posSpiderQcIntegration";
        public const string HelpPageXposVRinex = "X-posVRinex";

        public const string HelpPageLanguagesAndLocalization = "LanguagesAndLocalization";

        public const string HelpPageCustomMenu = "CustomMenu";

        public const string HelpPageSoftwareLicensing = "SoftwareLicensing";
        public const string HelpPageSoftwareLicenseStates = "SoftwareLicenseStates";
        public const string HelpPageSoftwareLicenseOptions = "SoftwareLicenseOptions";

        public const string HelpPageSSLSupport = "SSLSupport";

        public const string HelpPageThirdParyLicenses = "ThirdPartyLicensingInfo";

        /// <summary>
        /// Roles for entries that MasterAdmin and SupportViewer can both see.
        /// </summary>
        private static readonly UserPrivileges[] AllPrivilegesForArea = { UserPrivileges.MasterAdmin, UserPrivileges.SupportViewer};

        /// <summary>
        /// Both arrays hold only MasterAdmin. They are separate instances, and only the license
        /// status entry in BuildSettingsMenu uses MasterLevelPrivileges. Like AllPrivilegesForArea,
        /// each array is shared by reference by every item that names it.
        /// </summary>
        private static readonly UserPrivileges[] MasterLevelPrivileges = { UserPrivileges.MasterAdmin };
        private static readonly UserPrivileges[] MasterLevelPrivilegesExtended = { UserPrivileges.MasterAdmin };

        /// <summary>
        /// Top-level entries in display order. Builders append to this list, and SetCurrent later
        /// changes the items in place through IsVisible, IsCurrentMenu and IsCurrentMenuOrParent.
        /// </summary>
        public List<MenuItem> MItems { get; set; }

        /// <summary>
        /// Set by SetCurrent to the one entry that matches the current URL or help page. It stays
        /// null when nothing matches, including when no menus were built.
        /// </summary>
        public MenuItem CurrentMenu { get; set; }

        /// <summary>
        /// URL helper of the current request. Its ActionContext supplies the HttpContext, the route
        /// data and the request services that the constructor and LoadModernMenuAsync read.
        /// </summary>
        private readonly IUrlHelper _urlHelper;
        private readonly IStringLocalizer _lang;
        private readonly Services.ISbcApplicationSettings _application;
        /// <summary>
        /// Per-request session. UserPrivileges selects the builder set and drives role filtering.
        /// The product and result flags (rover status, site status, shop articles, X-pos results)
        /// gate individual entries.
        /// </summary>
        private readonly Services.ISbcSession _session;
        private readonly IFeatureManager _featureManager;

        /// <summary>
        /// Fills MItems and then marks the current entry. Builders only append and never clear, so
        /// this should run once per instance.
        /// </summary>
        private async Task LoadModernMenuAsync()
        {
            var httpContext = _urlHelper.ActionContext.HttpContext;

            // Role-specific menus are built only when the request is authenticated and the license
            // check passes. When this is false the block below is skipped, but the contact, custom
            // and help blocks further down still run on their own conditions.
            var canSeeAllMenuItems = httpContext.User.Identity.IsAuthenticated && UsersUtility.CheckLicenseValidity(_application, _session);
            var privileges = _session.UserPrivileges;

            // Route data must contain controller and action values. They choose the preview and
            // help branches and are used to generate currentUrl.
            var controller = _urlHelper.ActionContext.RouteData.Values["controller"].ToString();
            var action = _urlHelper.ActionContext.RouteData.Values["action"].ToString();
            var page = string.Empty;
            var section = string.Empty;
            // currentUrl is generated from the controller and action names only, so the query
            // string is not part of it. SetCurrent compares it for equality with each item's Url
            // and EmbeddedInUrl.
            var currentUrl = _urlHelper.Action(action, controller);

            if (canSeeAllMenuItems)
            {
                // Privileges are compared by exact value. User and EnterpriseConsumer get their
                // own builders, and every other privilege falls through to the admin branch.
                if (UserPrivileges.User == privileges)
                {
                    await BuildUserAreaMenu();
                }
                else if (UserPrivileges.EnterpriseConsumer == privileges)
                {
                    await BuildEnterpriseConsumerMenu();
                }
                else
                {
                    // The Settings/Preview page gets only the fixed sample entries. On the
                    // UserGuide controller no admin menu is built, so for admins the help menu
                    // added below is the only content there.
                    if (controller == "Settings" && action == "Preview")
                    {
                        BuildPreviewMenu();
                    }
                    else if (controller != "UserGuide")
                    {
                        await BuildAdminMenu();
                        // In the admin branch the custom menu follows the admin tree. User and
                        // EnterpriseConsumer get it from the block below instead, so it is added
                        // at most once per request.
                        BuildCustomMenu();
                    }
                }
            }

            // This block checks neither authentication nor license. A User or EnterpriseConsumer
            // session therefore still gets the contact entry and the custom menu even when
            // canSeeAllMenuItems is false. The contact entry is left out when DisableContactForm
            // is set.
            if (privileges == UserPrivileges.User
                || UserPrivileges.EnterpriseConsumer == privileges)
            {

                if (!_application.DisableContactForm)
                {
                    BuildContactMenu();
                }

                // Added after the contact entry, so for these roles the custom entries follow it
                // at the end of the list, ahead of any help entries.
                BuildCustomMenu();
            }
            

            // Build help menus
            if (controller == "UserGuide" && action == "Index")
            {
                // Help entries are appended after everything built above. Page and Section are
                // read from the query string, and a missing parameter converts to null.
                BuildHelpMenu();
                page = (string)httpContext.Request.Query["Page"];
                section = (string)httpContext.Request.Query["Section"];
            }

            // foundCurrent is carried across the top-level items, so only the first match in list
            // order becomes current. The loop still visits every item, so role filtering reaches
            // all of them.
            var foundCurrent = false;
            foreach (var item in MItems)
            {
                if (controller == "UserGuide" && action == "Index")
                {
                    // On the user guide index the page/section overload is used for every
                    // top-level item. That overload does no role filtering.
                    if (SetCurrent(item, page, section, foundCurrent))
                    {
                        foundCurrent = true;
                    }
                }
                else
                {
                    // Everywhere else the URL overload hides entries outside the user's role and
                    // marks the entry whose Url or EmbeddedInUrl equals currentUrl.
                    if (SetCurrent(item, currentUrl, privileges, foundCurrent))
                    {
                        foundCurrent = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Admin Usage group. Each child has its own switch: the RoverStatus flag, the SiteStatus
        /// flag, logging server menus and X-pos configuration. The group is appended only when at
        /// least one child was collected, so with all four off an admin sees no Usage entry at all.
        /// </summary>
        private async Task BuildUsageMenu()
        {
            var menuItems = new List<MenuItem>();

            if (await _featureManager.IsEnabledAsync(nameof(FeatureFlags.RoverStatus)))
            {
                menuItems.Add(new MenuItem
                {
                    Text = Translate("IDS_MENU_ITEM_USAGE_LIVE"),
                    IconClass = "icon-target2",
                    Url = _urlHelper.Action("RoverStatus", "RealTime", new {area = "Admin"}),
                    Roles = AllPrivilegesForArea,
                    HelpPage = HelpPageUsage,
                    HelpSection = HelpPageUsageSectionLiveView
                });
            }
          
            if (await _featureManager.IsEnabledAsync(nameof(FeatureFlags.SiteStatus)))
            {
                menuItems.Add(new MenuItem
                {

                    Text = Translate("IDS_MENU_ITEM_USAGE_SITESTATUS"),
                    IconClass = "icon-circles",
                    Url = _urlHelper.Action("SiteMap", "SiteMap", new {area = "Admin"}),
                    Roles = AllPrivilegesForArea,
                    HelpPage = HelpPageUsage,
                    HelpSection = HelpPageUsageSectionSiteStatus
                });
            }

            // The Reports entry uses the same logging-server condition as the user-area rover
            // connections group.
            if (_application.CanSeeLoggingServerMenus())
            {
                menuItems.Add(new MenuItem
                {
                   
                    Text = Translate("IDS_MENU_ITEM_REPORTS"),
                    IconClass = "icon2-SpiderSmall",
                    Url = _urlHelper.Action("ConnectionReport", "Reports", new {area = "Admin"}),
                    Roles = AllPrivilegesForArea,
                    HelpPage = HelpPageUsage,
                    HelpSection = HelpPageUsageSectionReports
                });
            }

            // The post-processing usage entry depends on X-pos being configured, not on a feature
            // flag.
            if (_application.IsXposConfigured)
            {
                menuItems.Add(new MenuItem
                {
                   
                    Text = Translate("IDS_MENU_ITEM_XPOS_USAGE"),
                    IconClass = "icon2-XposSmall",
                    Url = _urlHelper.Action("Index", "XposUsage", new {area = "Admin"}),
                    Roles = AllPrivilegesForArea,
                    HelpPage = HelpPageUsage,
                    HelpSection = HelpPageUsageSectionPostProcessing
                });
            }

            // The group is created only here, after all four checks, so its Children list is
            // exactly the entries collected above.
            if (menuItems.Count > 0)
            {
                var item = new MenuItem
                {
                    
                    Text = Translate("IDS_MENU_ITEM_USAGE"),
                    IconClass = "icon-stats-bars2",
                    Url = "#",
                    Roles = AllPrivilegesForArea,
                    Children = menuItems
                };

                MItems.Add(item);
            }

        }

        /// <summary>
        /// Products group for MasterAdmin. It has two visible entries, each with hidden children
        /// for its view, add and edit actions. The controller argument is HelpPageProducts, which
        /// is "Products", so the route and the help page name change together if that constant
        /// changes.
        /// </summary>
        private void BuildProductsMenu()
        {
            MItems.Add(new MenuItem
            {
                Text = Translate("IDS_MENU_PACKAGES_EDIT_ITEMS"),
                IconClass = "icon-price-tag2",
                Url = "#",
                Roles = MasterLevelPrivilegesExtended,
                Children = new List<MenuItem>
                {

                    new MenuItem
                    {
                        Text = Translate("IDS_USER_PRODUCTS_VIEW_TAB_HEADER_GNSS_SPIDER"),
                        HelpPage = HelpPageProducts,
                        HelpSection = HelpPageProductsSectionGnssSpider,
                        IconClass = "icon-price-tag2",
                        Url = _urlHelper.Action("GNSSSpider", HelpPageProducts, new {area = "Admin"}),
                        Roles = MasterLevelPrivilegesExtended,
                        Children = new List<MenuItem>
                        {
                            new MenuItem
                            {
                                // Hidden children carry no Roles, so SetCurrent never hides them
                                // on role grounds. When the current URL is this action, the hidden
                                // child becomes CurrentMenu. The walk up its Parent chain then
                                // marks the visible GNSS Spider entry and the Products group as
                                // current-or-parent.
                                Url = _urlHelper.Action("ViewGNSSSpider", HelpPageProducts, new {area = "Admin"}),
                                IsVisible = false,
                                HelpPage = HelpPageProducts, HelpSection = HelpPageProductsSectionGnssSpider
                            },
                            new MenuItem
                            {
                                Url = _urlHelper.Action("EditGNSSSpider", HelpPageProducts, new {area = "Admin"}),
                                IsVisible = false,
                                HelpPage = HelpPageProducts,
                                HelpSection = HelpPageProductsSectionGnssSpider
                            }
                        }
                    },
                    new MenuItem
                    {
                        Text = Translate("IDS_PRODUCTS_TYPE_SPIDER_WEB_AND_CUSTOMIZED"),
                        HelpPage = HelpPageProducts,
                        HelpSection = HelpPageProductsSectionVariousTypes,
                        IconClass = "icon-price-tag2",
                        Url = _urlHelper.Action("VariousTypes", HelpPageProducts, new {area = "Admin"}),
                        Roles = MasterLevelPrivilegesExtended,
                        Children = new List<MenuItem>
                        {
                            new MenuItem
                            {
                                Url = _urlHelper.Action("ViewVariousTypes", HelpPageProducts, new {area = "Admin"}),
                                IsVisible = false
                            },
                            new MenuItem
                            {
                                Url = _urlHelper.Action("Add", HelpPageProducts, new {area = "Admin"}),
                                IsVisible = false, HelpPage = HelpPageProducts, HelpSection = HelpPageProductsSectionVariousTypes
                            },
                            new MenuItem
                            {
                                Url = _urlHelper.Action("Edit", HelpPageProducts, new {area = "Admin"}),
                                IsVisible = false, HelpPage = HelpPageProducts, HelpSection = HelpPageProductsSectionVariousTypes
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// BuildAdminMenu calls this only when the session has shop articles. Roles lists only
        /// SupportViewer, so SetCurrent hides the entry for a MasterAdmin even though the admin
        /// builder runs for both privileges.
        /// </summary>
        private void BuildSupportShopMenu()
        {
            // Admin-area (support) shop entry, for SupportViewer, the one role the shop page lets in.
            var item = new MenuItem
            {
                Text = Translate("IDS_SHELL_SHOP"),
                IconClass = "icon-cart5",
                Url = _urlHelper.Action("Index", "Shop", new {area = "Admin"}),
                Roles = new[] { UserPrivileges.SupportViewer },
                HelpPage = HelpPageSubscriptionOrderWizard,
                Children = new List<MenuItem>
                {
                    new MenuItem
                    {
                        // Hidden OrderArticle target in the Admin area. It has no Roles, so it
                        // passes the role check and lets the order page highlight the shop entry.
                        Url = _urlHelper.Action("OrderArticle", "Shop", new { area = "Admin" }),
                        IsVisible = false,
                        IconClass = "icon-cart5",
                        HelpPage = HelpPageSubscriptionOrderWizard
                    }
                }
            };

            MItems.Add(item);
        }

        /// <summary>
        /// The Tools group is visible to both admin privileges, but Dashboard and Notifications are
        /// MasterAdmin-only. Each child is role-checked separately in SetCurrent, so a
        /// SupportViewer sees the group with only the Log entry.
        /// </summary>
        private void BuildToolsMenu()
        {
            MItems.Add(new MenuItem
            {
                Text = Translate("IDS_MENU_ITEM_TOOLS"),
                IconClass = "icon-hammer-wrench",
                Url = "#",
                Roles = AllPrivilegesForArea,
                Children = new List<MenuItem>
                {
                    new MenuItem
                    {
                        Text = Translate("IDS_MENU_ITEM_DASHBOARD"),
                        IconClass = "icon-meter",
                        Url = _urlHelper.Action("Index", HelpPageDashboard, new {area = "Admin"}),
                        HelpPage = HelpPageDashboard,
                        Roles = MasterLevelPrivilegesExtended
                    },
                    new MenuItem
                    {
                        Text = Translate("IDS_NOTIFICATIONS_HEADER"),
                        IconClass = "icon-bubble-notification2",
                        Url = _urlHelper.Action("Index", HelpPageNotifications, new {area = "Admin"}),
                        Roles = MasterLevelPrivilegesExtended,
                        HelpPage = HelpPageNotifications
                    },
                    new MenuItem
                    {
                        Text = Translate("IDS_MENU_ITEM_LOG"),
                        IconClass = "icon-history",
                        Url = _urlHelper.Action("Index", "Log", new {area="Admin"}),
                        Roles = AllPrivilegesForArea,
                        HelpPage = HelpPageAuditLog
                    }
                }
            });
        }

        /// <summary>
        /// Settings group, MasterAdmin only. Some children go into a list before the group exists:
        /// registration form, optional X-pos sites, custom menu. The rest are added through
        /// AddChild afterwards: optional mobile sites, system, UI preferences, license status. They
        /// appear in this call order.
        /// </summary>
        private void BuildSettingsMenu()
        {
            var settingsChildrenItems = new List<MenuItem>
            {
                new MenuItem
                {
                    Text = Translate("IDS_MENU_ITEM_REGISTRATION_FORM"),
                    HelpPage = HelpPageSignUp,
                    IconClass = "icon-quill4",
                    Url = _urlHelper.Action("Index", "RegistrationForm", new {area="Admin"}),
                    Roles = MasterLevelPrivilegesExtended,
                    Children = new List<MenuItem>
                    {
                        new MenuItem
                        {
                            // Hidden add, edit and view targets keep the registration form entry
                            // highlighted on those pages. They share its SignUp help page and
                            // field-details section.
                            Url = _urlHelper.Action("Add", "RegistrationForm", new {area = "Admin"}),
                            IsVisible = false, HelpPage = HelpPageSignUp, HelpSection = HelpPageSignUpSectionFieldDetails
                        },
                        new MenuItem
                        {
                            Url = _urlHelper.Action("Edit", "RegistrationForm", new {area = "Admin"}),
                            IsVisible = false, HelpPage = HelpPageSignUp, HelpSection = HelpPageSignUpSectionFieldDetails
                        },
                        new MenuItem
                        {
                            Url = _urlHelper.Action("View", "RegistrationForm", new {area = "Admin"}),
                            IsVisible = false, HelpPage = HelpPageSignUp, HelpSection = HelpPageSignUpSectionFieldDetails
                        }
                    }
                }
            };

            // The X-pos sites entry appears only when X-pos is configured, the same switch used by
            // the Usage post-processing entry.
            if (_application.IsXposConfigured)
            {
                settingsChildrenItems.Add(
                    new MenuItem
                    {
                        
                        Text = Translate("IDS_MENU_ITEM_RINEX_SITES"),
                        IconClass = "icon2-XposSmall",
                        Url = _urlHelper.Action("Settings", "Xpos", new {area="Admin"}),
                        Roles = MasterLevelPrivilegesExtended,
                        HelpPage = HelpPageXpos
                    });
            }

            // Custom menu editor entry. Its hidden add, edit and view children set no HelpPage, so
            // on those pages only the parent carries help information.
            settingsChildrenItems.Add(
                new MenuItem
                {
                    Text = Translate("IDS_MENU_ITEM_MENU"),
                    IconClass = "icon-menu7",
                    HelpPage = HelpPageCustomMenu,
                    Url = _urlHelper.Action("Index", HelpPageCustomMenu, new {area="Admin"}),
                    Roles = MasterLevelPrivilegesExtended,
                    Children = new List<MenuItem>
                    {
                        new MenuItem
                        {
                            Url = _urlHelper.Action("Add", HelpPageCustomMenu, new {area = "Admin"}), IsVisible = false
                        },
                        new MenuItem
                        {
                            Url = _urlHelper.Action("Edit", HelpPageCustomMenu, new {area = "Admin"}), IsVisible = false
                        },
                        new MenuItem
                        {
                            Url = _urlHelper.Action("View", HelpPageCustomMenu, new {area = "Admin"}), IsVisible = false
                        }
                    }
                });

            var item = new MenuItem
            {
                Text = Translate("IDS_MENU_SETTINGS"),
                IconClass = "icon-cog2",
                Url = "#",
                Roles = MasterLevelPrivilegesExtended,
                Children = settingsChildrenItems
            };

            // The mobile sites settings are added only under a SmartNet license.
            if (_application.IsSmartNetLicense)
            {
                item.AddChild(new MenuItem
                {
                    Text = Translate("IDS_MENU_ITEM_MOBILESITES"),
                    IconClass = "icon-mobile",
                    Url = _urlHelper.Action("Index", "MobileSites", new {area="Admin"}),
                    Roles = MasterLevelPrivilegesExtended,
                    Children = new List<MenuItem>
                    {
                        new MenuItem
                        {
                            Url = _urlHelper.Action("Add", "MobileSites", new {area = "Admin"}), IsVisible = false
                        },
                        new MenuItem
                        {
                            Url = _urlHelper.Action("View", "MobileSites", new {area = "Admin"}), IsVisible = false
                        },
                        new MenuItem
                        {
                            Url = _urlHelper.Action("Edit", "MobileSites", new {area = "Admin"}), IsVisible = false
                        }
                    }
                });
            }

            item.AddChild(new MenuItem
            {
                Text = Translate("IDS_VIEW_ITEM_SYSTEM_LABEL"),
                IconClass = "icon-wrench",
                Url = _urlHelper.Action("Index", "SystemSettings", new {area = "Admin"}),
                Roles = MasterLevelPrivilegesExtended,
                HelpPage = HelpPageSystemPreferences,
                Children = new List<MenuItem>
                {
                    new MenuItem
                    {
                        // Hidden SaveAll target. When currentUrl equals the SaveAll action URL,
                        // this child matches and the System entry is marked as its parent.
                        Url = _urlHelper.Action("SaveAll", "SystemSettings", new {area = "Admin"}),
                        IsVisible = false
                    }
                }
            });

            item.AddChild(new MenuItem
            {
                Text = Translate("IDS_MENU_ITEM_UI_PREFERENCES"),
                IconClass = "icon-equalizer2",
                Url = _urlHelper.Action("Index", "UserInterfacePreferences", new {area="Admin"}),
                Roles = MasterLevelPrivilegesExtended,
                HelpPage = HelpPageUIPreferences,
                Children = new List<MenuItem>
                {
                    new MenuItem
                    {
                        Url = _urlHelper.Action("SaveAll", "UserInterfacePreferences", new {area="Admin"}),
                        IsVisible = false
                    }
                }
            });

            // License status is hidden from the sidebar but still takes part in URL matching.
            // SetCurrent never sets IsVisible to true, so visiting ClmInfo as MasterAdmin makes
            // this hidden entry current and marks Settings as its parent.
            item.AddChild(new MenuItem
            {
                Text = Translate("CLM_IDS_LICENSE_VIEW_LICENSE_STATUS"),
                IsVisible = false,
                IconClass = "icon-key",
                Url = _urlHelper.Action("ClmInfo", "SystemPanel", new {area="Admin"}),
                Roles = MasterLevelPrivileges,
                HelpPage = HelpPageSoftwareLicensing
            });

            MItems.Add(item);
        }

        /// <summary>
        /// Appends one top-level entry per custom menu entry that is flagged for the side
        /// navigation. The list comes from application settings for the current privilege, and a
        /// null list adds nothing.
        /// </summary>
        private void BuildCustomMenu()
        {
            var currentUserType = _session.UserPrivileges;
            var customMenuEntries = _application.GetPrivateCustomMenu(currentUserType);

            if (customMenuEntries == null)
                return;

            foreach (var customMenuEntry in customMenuEntries)
            {
                // Entries not flagged for the side navigation are skipped.
                if (customMenuEntry.IsShownInSideNavigationBar)
                {
                    // Roles is the current privilege itself, so these entries always pass the role
                    // check in SetCurrent. EmbeddedInUrl points at Home/CustomMenuPage with the
                    // entry's Id, and SetCurrent matches either that URL or the entry's own Url.
                    // The display type is a flags value, and each bool is true when its bit is
                    // set, so an entry can be both OpenInNewTab and EmbedInSBC.
                    var item = new MenuItem
                    {
                        Id = customMenuEntry.Id,
                        Text = customMenuEntry.Label,
                        IconClass = "fa " + customMenuEntry.IconClass,
                        Url = customMenuEntry.Url,
                        EmbeddedInUrl = _urlHelper.RouteUrl("default", new
                        {
                            controller = "Home",
                            action = "CustomMenuPage",
                            id = customMenuEntry.Id
                        }),
                        Roles = new[] { currentUserType },
                        OpenInNewTab = (customMenuEntry.SideNavigationDisplayType & SideNavigationDisplayType.OpenInNewTab) == SideNavigationDisplayType.OpenInNewTab,
                        EmbededInSBC = (customMenuEntry.SideNavigationDisplayType & SideNavigationDisplayType.EmbedInSBC) == SideNavigationDisplayType.EmbedInSBC
                    };

                    MItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Each admin builder appends to the end of MItems, so this sequence is the sidebar order.
        /// The support shop entry comes last, and only when the session reports shop articles.
        /// </summary>
        private async Task BuildAdminMenu()
        {
            BuildUserMenu();
            BuildSubscriptionsMenu();
            await BuildUsageMenu();
            BuildProductsMenu();
            BuildToolsMenu();
            BuildSettingsMenu();


            if (_session.HasAnyArticlesInTheShop)
            {
                BuildSupportShopMenu();
            }
        }

        /// <summary>
        /// User-area shop entry restricted to User. Only BuildUserAreaMenu calls it, and only when
        /// shop articles exist.
        /// </summary>
        private void BuildShopMenu()
        {
            var item = new MenuItem
            {
                Text = Translate("IDS_SHELL_SHOP"),
                IconClass = "icon-cart5",
                Url = _urlHelper.Action("Index", "Shop", new {area = "User"}),
                Roles = new[] { UserPrivileges.User },
                Children = new List<MenuItem>
                {
                    new MenuItem
                    {
                        // The hidden OrderArticle target is generated without an area value,
                        // unlike its parent.
                        Url = _urlHelper.Action("OrderArticle", "Shop"),
                        IconClass = "icon-cart5",
                        IsVisible = false
                    }
                }
            };

            MItems.Add(item);
        }

        /// <summary>
        /// Contact entry for both non-admin privileges. The controller argument is the
        /// HelpPageNotifications constant, "Notifications", in the User area.
        /// </summary>
        private void BuildContactMenu()
        {
            var item = new MenuItem
            {
                Text = Translate("IDS_SHELL_CONTACT"),
                IconClass = "icon-mail4",
                Url = _urlHelper.Action("Contact", HelpPageNotifications, new {area = "User"}),
                Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
            };

            MItems.Add(item);
        }

        /// <summary>
        /// Site status access needs the SiteStatus feature flag plus at least one of the two
        /// product flags on the given session. The == true comparisons require each flag to be
        /// exactly true. Taking the session as a parameter lets other code in the assembly check a
        /// session other than this menu's own.
        /// </summary>
        internal async Task<bool> CanAccessSiteMapMenu(Services.ISbcSession session)
        {
            var siteStatusEnabled = await _featureManager.IsEnabledAsync(nameof(FeatureFlags.SiteStatus));
            return siteStatusEnabled
                   && (session.HasSiteStatusProduct == true || session.HasNetworkProcessingStatusProduct == true);
        }

        /// <summary>
        /// Reports whether the SubscriptionConsumptionDetails feature flag is enabled.
        /// </summary>
        internal async Task<bool> IsSubscriptionConsumptionDetailsEnabled()
        {
           return await _featureManager.IsEnabledAsync(nameof(FeatureFlags.SubscriptionConsumptionDetails));
        }

        /// <summary>
        /// Overload bound to this menu's own session.
        /// </summary>
        private async Task<bool> CanAccessSiteMapMenu()
        {
            return await CanAccessSiteMapMenu(_session);
        }

        /// <summary>
        /// Live status group for User and EnterpriseConsumer. Rover live needs the rover status
        /// product and then the RoverStatus flag, and the flag is queried only when the product is
        /// present. Site status comes from CanAccessSiteMapMenu. Example: product present, flag off
        /// and no site status product gives false and false, so no group is created.
        /// </summary>
        private async Task BuildRealtimeStatusMenu()
        {
            var roverLiveMenu = _session.HasRoverStatusProduct == true;
            if (roverLiveMenu)
            {
                roverLiveMenu = await _featureManager.IsEnabledAsync(nameof(FeatureFlags.RoverStatus));
            }

            var siteStatusMenu = await CanAccessSiteMapMenu();

            var renderRoverLiveMenu = roverLiveMenu;
            var renderSiteStatusMenu = siteStatusMenu;
            if (renderRoverLiveMenu || renderSiteStatusMenu)
            {
                var item = new MenuItem
                {
                    Text = Translate("IDS_MENU_ITEM_LIVE_STATUS"),
                    IconClass = "icon-location4",
                    Url = "#",
                    Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                };

                if (renderRoverLiveMenu)
                {
                    item.AddChild(new MenuItem
                    {
                        Text = Translate("IDS_MENU_ITEM_USAGE_LIVE"),
                        IconClass = "icon-target2",
                        Url = _urlHelper.Action("RoverStatus", "RealTime", new {area = "User"}),
                        Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                    });
                }
                

                if (renderSiteStatusMenu)
                {
                    item.AddChild(new MenuItem
                    {
                        Text = Translate("IDS_SHELL_SITESTATUS"),
                        IconClass = "icon-circles",
                        Url = _urlHelper.Action("SiteMap", "SiteMap", new {area = "User"}),
                        Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                    });
                }

                // The group is appended only if it ended up with at least one child.
                if (item.Children.Any())
                {
                    MItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Rover connections group (usage reports and error logs) appears only when logging server
        /// menus are enabled. Inside it, both children are unconditional.
        /// </summary>
        private void BuildRoverConnectionsMenu()
        {
            if (_application.CanSeeLoggingServerMenus())
            {
                var item = new MenuItem
                {
                    Text = Translate("IDS_MENU_ITEM_ROVER_CONNECTIONS"),
                    IconClass = "icon-target2",
                    Url = "#",
                    Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer },
                    Children = new List<MenuItem>
                    {
                        new MenuItem
                        {
                            Text = Translate("IDS_MENU_ITEM_USAGE_REPORTS"),
                            IconClass = "icon-file-stats",
                            Url = _urlHelper.Action("Index", "UsageReports", new {area = "User"}),
                            Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                        },
                        new MenuItem
                        {
                            Text = Translate("IDS_MENU_ITEM_ERROR_LOGS"),
                            IconClass = "icon-stack-text",
                            Url = _urlHelper.Action("Index", "StatusLogs", new {area = "User"}),
                            Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                        }
                    }
                };

                MItems.Add(item);
            }
        }
        /// <summary>
        /// Account details group. The parameter drops Subscriptions for enterprise consumers, and
        /// ConnectionDetails is feature-gated. The profile entry is always present, so the group is
        /// always appended.
        /// </summary>
        private async Task BuildAccountDetailsMenu(bool isEnterpriseConsumer)
        {
            var menuItems = new List<MenuItem>
            {
                new MenuItem
                {
                    Text = Translate("IDS_SHELL_PROFILE"),
                    IconClass = "icon-user",
                    Url = _urlHelper.Action("MyProfile", "IndividualUsers", new {area = "User"}),
                    Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                }
            };

            if (!isEnterpriseConsumer)
            {
                menuItems.Add(
                new MenuItem
                {
                    Text = Translate("IDS_SHELL_SUBSCRIPTIONS"),
                    IconClass = "icon-certificate",
                    Url = _urlHelper.Action("MySubscriptions", "IndividualUsers", new {area = "User"}),
                    Roles = new[] { UserPrivileges.User },
                    Children = new List<MenuItem>
                    {
                        new MenuItem
                        {
                            // Hidden target at EnterpriseConsumers/Index with an empty area. When
                            // currentUrl equals that URL, the Subscriptions entry is marked as
                            // parent.
                            Url = _urlHelper.Action("Index", "EnterpriseConsumers", new {area=""}),
                            IsVisible = false,
                        }
                    }
                });
            }
            
            if (await _featureManager.IsEnabledAsync(nameof(FeatureFlags.ConnectionDetails)))
            {
                menuItems.Add(
               new MenuItem
               {
                   Text = Translate("IDS_REPORTING_CONNECTION_DETAILS_HEADING"),
                   IconClass = "icon-station",
                   Url = _urlHelper.Action("ConnectionDetails", "IndividualUsers", new { area = "User" }),
                   Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
               });
            }
            

            var item = new MenuItem
            {
                Text = Translate("IDS_MENU_ITEM_ACCOUNT_DETAILS"),
                IconClass = "icon-user",
                Url = "#",
                Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer },
                Children = menuItems
            };

            MItems.Add(item);
        }

        /// <summary>
        /// Post-processing group. GetXposAccessState fills four access flags from the session and
        /// application settings. RINEX data is offered when either the tools-and-RINEX flag or the
        /// GNSS data link flag is set.
        /// </summary>
        private void BuildXposMenu()
        {
            Filters.ProductAuthorizationAttribute.GetXposAccessState(_session, _application,
                out var canAccessXposToolsAndRinexMenu,
                out var canAccessXposCoordinateComputationMenu,
                out var canAccessXposTransformationMenu,
                out var canAccessRinex4GnssDataLinkMenu);

            var canAccessRinexResultMenu = canAccessXposToolsAndRinexMenu || canAccessRinex4GnssDataLinkMenu;

            // Leaves early when none of the three request menus is accessible and the session's
            // results flag compares equal to false.
            if(!canAccessXposCoordinateComputationMenu && !canAccessRinexResultMenu && !canAccessXposTransformationMenu &&
                _session.XposResultsHasAnyResultsNoXposEnabled == false)
                return;

            var item = new MenuItem
            {
                Text = Translate("IDS_MENU_ITEM_POST_PROCESSING"),
                IconClass = "icon-database",
                Url = "#",
                Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
            };
            
            // XPOS Tools and RINEX menu item
            if (canAccessRinexResultMenu)
            {
                item.AddChild(
                    new MenuItem
                    {
                        Text = Translate("IDS_MENU_ITEM_RINEX_DATA"),
                        IconClass = "fa fa-upload",
                        Url = _urlHelper.Action("RinexDataRequest", "Xpos", new {area = "User"}),
                        Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                    });
            }

          

            if (canAccessXposCoordinateComputationMenu)
            {
                item.AddChild(
                    new MenuItem
                    {
                        Text = Translate("IDS_MENU_ITEM_RINEX_COORDINATE_COMPUTATIONS"),
                        IconClass = "fa fa-cog",
                        Url = _urlHelper.Action("CoordinateComputationRequest", "Xpos", new {area = "User"}),
                        Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                    });
            }

            if (canAccessXposTransformationMenu)
            {
                item.AddChild(
                    new MenuItem
                    {
                        Text = Translate("IDS_MENU_ITEM_TRANSFORMATION"),
                        IconClass = "icon2-TransformationManagement",
                        Url = _urlHelper.Action("TransformationRequest", "Xpos", new {area = "User"}),
                        Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                    });
            }

            // Results Menu should be displayed as XPOS results can arrive from the logging server
            if (_application.IsXposConfigured)
            {
                // Result history depends only on IsXposConfigured, not on the access flags above.
                item.AddChild(
                    new MenuItem
                    {
                        
                        Text = Translate("IDS_MENU_ITEM_RINEX_RESULT_HISTORY"),
                        IconClass = "fa fa-tasks",
                        Url = _urlHelper.Action("Results", "Xpos", new {area = "User"}),
                        Roles = new[] { UserPrivileges.User, UserPrivileges.EnterpriseConsumer }
                    });
            }

        
            // Example: all access flags false, results flag true, X-pos not configured. The early
            // exit is skipped but no child is added, so this check leaves the group out.
            if (item.Children.Any())
            {
                MItems.Add(item);
            }
        }

        /// <summary>
        /// User menu in display order: optional shop, live status, rover connections,
        /// post-processing, account details. Each awaited builder finishes before the next one
        /// starts, so their appends never interleave.
        /// </summary>
        private async Task BuildUserAreaMenu()
        {
            if (_session.HasAnyArticlesInTheShop)
            {
                BuildShopMenu();
            }

            await BuildRealtimeStatusMenu();
            BuildRoverConnectionsMenu();
            BuildXposMenu();
            await BuildAccountDetailsMenu(false);
        }

        /// <summary>
        /// Same sequence as the user menu but without the shop, with account details built for an
        /// enterprise consumer.
        /// </summary>
        private async Task BuildEnterpriseConsumerMenu()
        {
            await BuildRealtimeStatusMenu();
            BuildRoverConnectionsMenu();
            BuildXposMenu();
            await BuildAccountDetailsMenu(true);
        }

        /// <summary>
        /// Resolves an app-relative path to the English help file for a page name. For example,
        /// HelpPageUsage gives ~/help/en/Usage.html, resolved against the application's base path.
        /// </summary>
        private string BuildHelpLink(string helpPage)
        {
            return _urlHelper.Content($"~/help/en/{helpPage}.html");
        }

        /// <summary>
        /// Help entries list MasterAdmin in Roles, but the help-mode SetCurrent never checks roles,
        /// so none of them is hidden on the user guide page.
        /// </summary>
        private void BuildHelpIntroductionMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_INTRODUCTION"), Url = BuildHelpLink(HelpPageIntroduction), Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpOverviewMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_OVERVIEW"), Url = BuildHelpLink(HelpPageOverViewAndBasicFunctionality), Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpGettingStartedMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_GETTING_STARTED"), Url = BuildHelpLink(HelpPageGettingStarted), Roles = MasterLevelPrivilegesExtended });
        }


        private void BuildHelpUsersMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_USERS"), Url = BuildHelpLink(HelpPageUsers), IconClass = "icon-user", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpServiceDataMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_SERVICE_DATA"), Url = BuildHelpLink(HelpPageServiceData), IconClass = "icon-certificate", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpSubscriptionOrderwizardMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_ORDER_WIZARD"), Url = BuildHelpLink(HelpPageSubscriptionOrderWizard), IconClass = "icon-cart5", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpUsageMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_USAGE"), Url = BuildHelpLink(HelpPageUsage), IconClass = "icon-location4", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpProductsMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_PRODUCTS"), Url = BuildHelpLink(HelpPageProducts), IconClass = "icon-price-tag2", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpDashboardMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_DASHBOARD"), Url = BuildHelpLink(HelpPageDashboard), IconClass = "icon-meter", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpNotificationsMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_NOTIFICATIONS"), Url = BuildHelpLink(HelpPageNotifications), IconClass = "icon-bubble-notification2", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpAuditLogMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_AUDITLOG"), Url = BuildHelpLink(HelpPageAuditLog), IconClass = "icon-history", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpSignupMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_SIGNUP"), Url = BuildHelpLink(HelpPageSignUp), IconClass = "icon-quill4", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpSystemSettingsMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_VIEW_ITEM_SYSTEM_LABEL"), Url = BuildHelpLink(HelpPageSystemPreferences), IconClass = "icon-wrench", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpUIPreferencesMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_MENU_ITEM_UI_PREFERENCES"), Url = BuildHelpLink(HelpPageUIPreferences), IconClass = "icon-equalizer2", Roles = MasterLevelPrivilegesExtended });
        }


        /// <summary>
        /// The only help entry with children. Its children have no Roles, and their Text is what
        /// the help-mode SetCurrent compares with the Section query value.
        /// </summary>
        private void BuildHelpXposMenu()
        {
            MItems.Add(new MenuItem
            {
                Text = Translate("IDS_HELP_XPOS"),
                Url = "#",
                Roles = MasterLevelPrivilegesExtended,
                IconClass = "icon-database",
                Children = new List<MenuItem>
                    {
                        new MenuItem {Text = Translate("IDS_HELP_XPOS_GENERAL"), Url =  BuildHelpLink(HelpPageXpos)},
                        new MenuItem {Text = Translate("IDS_HELP_XPOS_DATA_REPOSITERY_SETTINGS"), Url = BuildHelpLink(HelpPageXposDataRepositorySettings)},
                        new MenuItem {Text = Translate("IDS_HELP_XPOS_RINEX_SITES_AND_DATA"), Url = BuildHelpLink(HelpPageXposReferenceSitesAndRinexData), IconClass = "fa fa-upload"},
                        new MenuItem {Text = Translate("IDS_HELP_XPOS_VRINEX"), Url = BuildHelpLink(HelpPageXposVRinex), IconClass = "fa fa-upload"},
                        new MenuItem {Text = Translate("IDS_HELP_XPOS_COORDINATE_COMPUTATION"), Url = BuildHelpLink(HelpPageXposCoordinateComputation), IconClass = "fa fa-cog"},
                        new MenuItem {Text = Translate("IDS_HELP_XPOS_COORDINATE_TRANSFORMATION"), Url = BuildHelpLink(HelpPageXposCoordinateTransformation), IconClass = "icon icon2-TransformationManagement"},
                        new MenuItem {Text = Translate("IDS_HELP_XPOS_QC_INTEGRATION"), Url = BuildHelpLink(HelpPageXposQcIntegration)}
                    }
            });
        }

        private void BuildHelpCustomMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_MENU_ITEM_MENU"), Url = BuildHelpLink(HelpPageCustomMenu), IconClass = "icon-menu7", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpLanguagesAndLocalizationMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_LOCALIZATION"), Url = BuildHelpLink(HelpPageLanguagesAndLocalization), IconClass = "fa fa-globe", Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpSoftwareLicensingMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_SOFTWARE_LICENSING"), Url = BuildHelpLink(HelpPageSoftwareLicensing), Roles = MasterLevelPrivilegesExtended });
        }

        private void BuildHelpSoftwareLicensingStatesMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_SOFTWARE_LICENSE_STATES"), Url = BuildHelpLink(HelpPageSoftwareLicenseStates), Roles = MasterLevelPrivilegesExtended });
        }
        private void BuildHelpSoftwareLicensingOptionsMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_SOFTWARE_LICENSING_OPTIONS"), Url = BuildHelpLink(HelpPageSoftwareLicenseOptions), Roles = MasterLevelPrivilegesExtended });
        }
        private void BuildHelpSSLSupportMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_SSL_SUPPORT"), Url = BuildHelpLink(HelpPageSSLSupport), Roles = MasterLevelPrivilegesExtended });
        }
        private void BuildHelpThirdPartyLicenseMenu()
        {
            MItems.Add(new MenuItem { Text = Translate("IDS_HELP_THIRD_PARTY_LICENSES"), Url = BuildHelpLink(HelpPageThirdParyLicenses), Roles = MasterLevelPrivilegesExtended });
        }
        /// <summary>
        /// Appends every help entry in this fixed order. It is called only for UserGuide/Index.
        /// </summary>
        private void BuildHelpMenu()
        {
            BuildHelpIntroductionMenu();
            BuildHelpOverviewMenu();
            BuildHelpGettingStartedMenu();
            BuildHelpUsersMenu();
            BuildHelpServiceDataMenu();
            BuildHelpSubscriptionOrderwizardMenu();
            BuildHelpUsageMenu();
            BuildHelpProductsMenu();
            BuildHelpDashboardMenu();
            BuildHelpNotificationsMenu();
            BuildHelpAuditLogMenu();
            BuildHelpSignupMenu();
            BuildHelpSystemSettingsMenu();
            BuildHelpUIPreferencesMenu();
            BuildHelpXposMenu();
            BuildHelpCustomMenu();
            BuildHelpLanguagesAndLocalizationMenu();
            BuildHelpSoftwareLicensingMenu();
            BuildHelpSoftwareLicensingStatesMenu();
            BuildHelpSoftwareLicensingOptionsMenu();
            BuildHelpSSLSupportMenu();
            BuildHelpThirdPartyLicenseMenu();
        }

        /// <summary>
        /// Fixed sample tree for the theme preview page, built from raw resource strings with "#"
        /// URLs. Every item lists only SecondarySysAdmin, so SetCurrent hides the tree for any
        /// other privilege.
        /// </summary>
        private void BuildPreviewMenu()
        {
            var itemsForPreview = new List<MenuItem>
            {
                new MenuItem
                {
                    Text = _lang.Raw("IDS_USER_VIEW_THEME_PREVIEW_ITEM1_LABEL"),
                    IconClass = "fa fa-star-half-full",
                    Url = "#",
                    Roles = new[] { UserPrivileges.SecondarySysAdmin },
                    Children = new List<MenuItem>
                    {
                        new MenuItem
                        {
                            Text = _lang.Raw("IDS_USER_VIEW_THEME_PREVIEW_ITEM2_LABEL"),
                            IconClass = "fa fa-star-half-full",
                            Url = "#",
                            Roles = new[] { UserPrivileges.SecondarySysAdmin }
                        },
                        new MenuItem
                        {
                            Text = _lang.Raw("IDS_USER_VIEW_THEME_PREVIEW_ITEM3_LABEL"),
                            IconClass = "fa fa-star-half-full",
                            Url = "#",
                            Roles = new[] { UserPrivileges.SecondarySysAdmin }
                        }
                    }
                },
                new MenuItem
                {
                    Text = _lang.Raw("IDS_USER_VIEW_THEME_PREVIEW_ITEM4_LABEL"),
                    IconClass = "fa fa-star-half-full",
                    Url = "#",
                    Roles = new[] { UserPrivileges.SecondarySysAdmin }
                }
            };
            
            // Appended after anything built earlier. On this page no admin tree was built, so for
            // admins these are the only entries apart from custom or help items.
            MItems.AddRange(itemsForPreview);
        }

        /// <summary>
        /// URL-matching pass, recursive over Children. An item whose Roles exclude the privilege is
        /// hidden and returns false without its children being visited; a null Roles list passes.
        /// Children are checked before the item itself, so a matching child wins over a parent with
        /// the same URL.
        /// </summary>
        private bool SetCurrent(MenuItem menuItem, string currentUrl, UserPrivileges privileges, bool foundCurrent)
        {
            if(menuItem.Roles != null && !menuItem.Roles.Contains(privileges))
            {
                menuItem.IsVisible = false;
                return false;
            }

            if (menuItem.Children != null)
            {
                foreach (var child in menuItem.Children)
                {
                    // foundCurrent is updated after each child, so later siblings cannot also
                    // become current, but they are still role-filtered.
                    if (SetCurrent(child, currentUrl, privileges, foundCurrent))
                    {
                        foundCurrent = true;
                    }
                }
            }

            // Example: currentUrl equals the Url of the hidden EditGNSSSpider child. That child is
            // marked current, and the loop below then follows Parent links, marking it, GNSS
            // Spider and Products as current-or-parent.
            if (!foundCurrent && (menuItem.Url == currentUrl || menuItem.EmbeddedInUrl == currentUrl))
            {
                menuItem.IsCurrentMenu = true;
                CurrentMenu = menuItem;

                // Walks up the Parent links until null, using menuItem as the cursor, so the
                // original item reference is no longer held afterwards.
                while (menuItem != null)
                {
                    menuItem.IsCurrentMenuOrParent = true;
                    menuItem = menuItem.Parent;
                }

                foundCurrent = true;
            }

            return foundCurrent;
        }

        /// <summary>
        /// Help-mode pass. It matches by Text instead of URL and does no role filtering or hiding.
        /// For an item with children whose Text equals Page, the children are tried with Section as
        /// their page and an empty section, stopping at the first match. If no child matches, the
        /// item itself becomes current.
        /// </summary>
        private bool SetCurrent(MenuItem menuItem, string currentPage, string section, bool foundCurrent)
        {
     
            if (menuItem.Children != null)
            {
                if (!foundCurrent && menuItem.Text == currentPage)
                {
                    foreach (var child in menuItem.Children)
                    {
                        // A fresh false is passed, so a child can match whatever the outer state
                        // is. The break stops at the first matching child.
                        if (SetCurrent(child, section, "", false))
                        {
                            foundCurrent = true;
                            break;
                        }
                    }
                }
            }

            // Also covers items without children: a help entry whose Text equals Page becomes
            // current unless an earlier item or child already matched.
            if (!foundCurrent && menuItem.Text == currentPage)
            {
                menuItem.IsCurrentMenu = true;
                CurrentMenu = menuItem;

                while (menuItem != null)
                {
                    menuItem.IsCurrentMenuOrParent = true;
                    menuItem = menuItem.Parent;
                }

                foundCurrent = true;
            }

            return foundCurrent;
        }

        /// <summary>
        /// Every builder resolves its labels through this helper, except the preview entries, which
        /// call _lang.Raw directly.
        /// </summary>
        private string Translate(string key) => _lang.Raw(key);

        /// <summary>
        /// Dependencies come from the request's service provider, and GetRequiredService throws if
        /// one is not registered. A null helper throws ArgumentNullException. MItems starts empty,
        /// and nothing is built until LoadModernMenuAsync runs.
        /// </summary>
        public ModernMenu(IUrlHelper urlHelper)
        {
            _urlHelper = urlHelper ?? throw new ArgumentNullException(nameof(urlHelper));
            var httpContext = urlHelper.ActionContext.HttpContext;
            _lang = httpContext.RequestServices.GetRequiredService<IStringLocalizer>();
            _application = httpContext.RequestServices.GetRequiredService<Services.ISbcApplicationSettings>();
            _session = httpContext.RequestServices.GetRequiredService<Services.ISbcSession>();
            _featureManager = httpContext.RequestServices.GetRequiredService<IFeatureManager>();
            MItems = new List<MenuItem>();
        }

        /// <summary>
        /// Builds the menu of the currently logged on user
        /// </summary>
        public static async Task<ModernMenu> BuildCurrentUserMenu(IUrlHelper urlHelper)
        {
            // Constructs the menu and awaits the load. The caller gets a role-filtered menu with
            // CurrentMenu set wherever a match was found.
            var menu = new ModernMenu(urlHelper);
            await menu.LoadModernMenuAsync();
            return menu;
        }

    }
}
