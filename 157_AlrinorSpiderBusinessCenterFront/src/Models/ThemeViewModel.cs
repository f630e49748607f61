using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class ThemeViewModel
    {
        public Dictionary<string, string> ThemesDictionary { get; set; }

        public List<ThemeModel> ThemesList { get; set; }

    }

    /// <summary>
    /// Theme values for HTML CSS Variables
    /// </summary>
    public class ThemeModel
    {
        public string ThemeId { get; set; }

        public Int32? DistributionChannelId { get; set; }

        public bool IsThemeMarkedActive { get; set; }

        public bool IsNewTheme { get; set; }

        public bool IsAlrinorSBCDefaultTheme { get; set; }

        public bool IsDistributionChannelDefaultTheme { get; set; }

        public string Banner { get; set; }

        public string TableBackground { get; set; }

        public string TableForeground { get; set; }

        public string ButtonBackground { get; set; }

        public string ButtonForeground { get; set; }

        public string HeaderBackground { get; set; }

        public string HeaderActionForeground { get; set; }

        public string HeaderActionBackground { get; set; }

        public string NavigationBackground { get; set; }

        public string NavigationForeground { get; set; }

        public string NavigationSelected { get; set; }

        public string RibbonForeground { get; set; }

        public string RibbonBackground { get; set; }

        public string FooterBackground { get; set; }

        public string FooterForeground { get; set; }

        public string LoginPageCSSBox { get; set; }

        public string UserPortalCSSBox { get; set; }

        public ThemeModel()
        {
            //required for HttpPost
        }

        public ThemeModel(Theme model)
        {
            if (model == null)
            {
                return;
            }

            this.ThemeId = Convert.ToString(model.Id);
            this.DistributionChannelId = model.DistributionChannelId;
            this.IsThemeMarkedActive = model.IsActive;
            this.IsNewTheme = false;
            this.IsAlrinorSBCDefaultTheme = model.IsDefault;
            this.Banner = model.ThemeValues["Banner"];
            this.TableBackground = model.ThemeValues["TableBackground"];
            this.TableForeground = model.ThemeValues["TableForeground"];
            this.ButtonBackground = model.ThemeValues["ButtonBackground"];
            this.ButtonForeground = model.ThemeValues["ButtonForeground"];
            this.HeaderBackground = model.ThemeValues["HeaderBackground"];
            this.HeaderActionForeground = model.ThemeValues["HeaderActionForeground"];
            this.HeaderActionBackground = model.ThemeValues["HeaderActionBackground"];
            this.NavigationBackground = model.ThemeValues["NavigationBackground"];
            this.NavigationForeground = model.ThemeValues["NavigationForeground"];
            this.NavigationSelected = model.ThemeValues["NavigationSelected"];
            this.RibbonForeground = model.ThemeValues["RibbonForeground"];
            this.RibbonBackground = model.ThemeValues["RibbonBackground"];
            this.FooterBackground = model.ThemeValues["FooterBackground"];
            this.FooterForeground = model.ThemeValues["FooterForeground"];
            this.LoginPageCSSBox = model.ThemeValues["LoginPageCSSBox"];
            this.UserPortalCSSBox = model.ThemeValues["UserPortalCSSBox"];
        }
    }

    public static class ThemeViewModelExtensions
    {
        /// <summary>
        /// Rebuilds a Theme from the posted form, choosing the Id in this order. A ThemeId that
        /// parses as a Guid is kept; failing that, a form flagged IsNewTheme gets Guid.NewGuid();
        /// anything else gets Guid.Empty. For example, a null ThemeId with IsNewTheme true receives
        /// a fresh id, while a null ThemeId with IsNewTheme false yields Guid.Empty.
        /// </summary>
        public static Theme ToDomainModel(this ThemeModel themeViewModel)
        {
            Guid themeId;
            bool result = Guid.TryParse(themeViewModel.ThemeId, out themeId);
            
            // ThemeValues is always a new dictionary, so all seventeen keys are written even when
            // a property is null. That key set matches what the ThemeModel constructor reads.
            return new Theme
            {
                Id = result ? themeId : (themeViewModel.IsNewTheme ? Guid.NewGuid() : Guid.Empty),
                DistributionChannelId = themeViewModel.DistributionChannelId,
                IsActive = themeViewModel.IsThemeMarkedActive,
                IsDefault = themeViewModel.IsAlrinorSBCDefaultTheme,
                ThemeValues = new Dictionary<string, string> {
                    { "Banner", themeViewModel.Banner },
                    { "ButtonBackground",  themeViewModel.ButtonBackground },
                    { "ButtonForeground",  themeViewModel.ButtonForeground },
                    { "TableBackground", themeViewModel.TableBackground },
                    { "TableForeground", themeViewModel.TableForeground },
                    { "HeaderBackground", themeViewModel.HeaderBackground },
                    { "HeaderActionBackground",  themeViewModel.HeaderActionBackground },
                    { "HeaderActionForeground",  themeViewModel.HeaderActionForeground },
                    { "NavigationBackground",  themeViewModel.NavigationBackground },
                    { "NavigationForeground", themeViewModel.NavigationForeground },
                    { "NavigationSelected", themeViewModel.NavigationSelected },
                    { "RibbonBackground", themeViewModel.RibbonBackground },
                    { "RibbonForeground", themeViewModel.RibbonForeground },
                    { "FooterBackground",  themeViewModel.FooterBackground },
                    { "FooterForeground",  themeViewModel.FooterForeground },
                    { "LoginPageCSSBox",  themeViewModel.LoginPageCSSBox },
                    { "UserPortalCSSBox",  themeViewModel.UserPortalCSSBox },
                 },
            };
        }
    }

    public class ThemePreviewModel
    {
        /// <summary>User's Default Theme ID</summary>
        public string ThemeId { get; set; }

        /// <summary>
        /// CSS Variables
        /// </summary>
        public string Variables { get; set; }

        public bool IsLoginPagePreview { get; set; }

        public bool IsAdminPreview { get; set; }

        public string SalesOrgName { get; set; }
    }
}
