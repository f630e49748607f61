namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    using System.Collections.Generic;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;

    /// <summary>
    /// List-row shape of a menu entry. DisplayType, MenuPrivileges and SideNavigationDisplayType
    /// hold packed flag values.
    /// </summary>
    public class CustomMenuViewModel
    {
        public int? Id { get; set; }

        public byte SortId { get; set; }

        public int Status { get; set; }

        public string Label { get; set; }

        public string Url { get; set; }

        public byte DisplayType { get; set; }

        public byte MenuPrivileges { get; set; }

        public string IconClass { get; set; }

        public int SideNavigationDisplayType { get; set; }
    }

    /// <summary>
    /// Edit-form shape: each IsShown flag stands for one bit of the packed values, so a form can
    /// show them as separate checkboxes.
    /// </summary>
    public class CustomMenuDetailViewModel : CustomMenuViewModel
    {
        public Dictionary<int, string> StatusDictionary { get; set; }

        public bool IsShownInFooter { get; set; }

        public bool IsShownInSideNavigationBar { get; set; }

        public bool IsShownForUnAuthenticated { get; set; }

        public bool IsShownForUser { get; set; }

        public bool IsShownForEnterpriseConsumer { get; set; }

        public bool IsShownForSupportViewer { get; set; }

        public bool IsShownForMasterAdmin { get; set; }

        public bool IsShownForOperator { get; set; }

        public bool IsShownForDistributionChannelAdministrator { get; set; }

        public bool IsShownForDealerAdministrator { get; set; }

        public Dictionary<int, string> ShowInDictionary { get; set; }

        public bool OpenInNewTab { get; set; }

        public bool EmbededInSBC { get; set; }
    }

    public static class CustomMenuExtensions
    {
        /// <summary>
        /// Each boolean is true only when its bit is set. Example: a DisplayType with both the
        /// Footer and SideNavigationBar bits gives true for both. SortId and DisplayType themselves
        /// are not copied; the display type only shows up as the two booleans.
        /// </summary>
        public static CustomMenuDetailViewModel ToDetailViewModel(this CustomMenuInfo menu)
        {
            return new CustomMenuDetailViewModel()
            {
                Id = menu.Id,
                Label = menu.Label,
                Url = menu.Url,
                Status = (int)menu.Status,
                IsShownInFooter = ((int)menu.DisplayType & (int)CustomMenuDisplayTypeEnum.Footer) == (int)CustomMenuDisplayTypeEnum.Footer,
                IsShownInSideNavigationBar = ((int)menu.DisplayType & (int)CustomMenuDisplayTypeEnum.SideNavigationBar) == (int)CustomMenuDisplayTypeEnum.SideNavigationBar,
                IsShownForUnAuthenticated = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.UnAuthenticated) == (byte)CustomMenuPrivilegesEnum.UnAuthenticated,
                IsShownForUser = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.User) == (byte)CustomMenuPrivilegesEnum.User,
                IsShownForEnterpriseConsumer = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.EnterpriseConsumer) == (byte)CustomMenuPrivilegesEnum.EnterpriseConsumer,
                IsShownForSupportViewer = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.SupportViewer) == (byte)CustomMenuPrivilegesEnum.SupportViewer,
                IsShownForMasterAdmin = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.MasterAdmin) == (byte)CustomMenuPrivilegesEnum.MasterAdmin,
                IsShownForOperator = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.Operator) == (byte)CustomMenuPrivilegesEnum.Operator,
                IsShownForDistributionChannelAdministrator = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.DistributionChannelAdministrator) == (byte)CustomMenuPrivilegesEnum.DistributionChannelAdministrator,
                IsShownForDealerAdministrator = (menu.MenuPrivileges & (byte)CustomMenuPrivilegesEnum.DealerAdministrator) == (byte)CustomMenuPrivilegesEnum.DealerAdministrator,
                IconClass = menu.IconClass,
                SideNavigationDisplayType = menu.SideNavigationDisplayType,
                MenuPrivileges = menu.MenuPrivileges,
                OpenInNewTab = (menu.SideNavigationDisplayType & (int)CustomMenuNavigationTypeEnum.OpenInNewWindow) == (int)CustomMenuNavigationTypeEnum.OpenInNewWindow,
                EmbededInSBC = (menu.SideNavigationDisplayType & (int)CustomMenuNavigationTypeEnum.EmbededInSBC) == (int)CustomMenuNavigationTypeEnum.EmbededInSBC
            };
        }

        /// <summary>
        /// Builds a detail instance but returns it as the base type, with only the raw values set;
        /// all IsShown booleans stay false.
        /// </summary>
        public static CustomMenuViewModel ToOverViewModel(this CustomMenuInfo menu)
        {
            return new CustomMenuDetailViewModel()
            {
                Id = menu.Id,
                Label = menu.Label,
                SortId = menu.SortId,
                Url = menu.Url,
                Status = (int)menu.Status,
                DisplayType = (byte)menu.DisplayType,
                MenuPrivileges = menu.MenuPrivileges,
                SideNavigationDisplayType = menu.SideNavigationDisplayType,
                IconClass = menu.IconClass
            };
        }

        /// <summary>
        /// A null Id becomes 0. Status is cast with no range check. SideNavigationDisplayType is
        /// copied as given and narrowed to a byte; the OpenInNewTab and EmbededInSBC booleans are
        /// not folded back into it.
        /// </summary>
        public static CustomMenuModel ToDomainModel(this CustomMenuDetailViewModel menu)
        {
            return new CustomMenuModel()
            {
                Id = menu.Id.GetValueOrDefault(),
                Label = menu.Label,
                Url = menu.Url,
                Status = (CustomMenuStatus)menu.Status,
                DisplayType = GetAppearanceValue(menu),
                MenuPrivileges = GetPrivilegesValue(menu),
                IconClass = menu.IconClass,
                SideNavigationDisplayType = (byte)menu.SideNavigationDisplayType
            };
        }

        /// <summary>
        /// Starts from None and adds each ticked place. With both boxes ticked the result is Footer
        /// | SideNavigationBar, the same bits that ToDetailViewModel reads back.
        /// </summary>
        private static CustomMenuDisplayTypeEnum GetAppearanceValue(CustomMenuDetailViewModel menu)
        {
            CustomMenuDisplayTypeEnum appearance = CustomMenuDisplayTypeEnum.None;

            if (menu.IsShownInFooter)
            {
                appearance = CustomMenuDisplayTypeEnum.Footer;
            }

            if (menu.IsShownInSideNavigationBar)
            {
                appearance |= CustomMenuDisplayTypeEnum.SideNavigationBar;
            }

            return appearance;
        }

        /// <summary>
        /// Builds the flag set the same way, starting from None and adding each ticked role. The
        /// order of the checks does not change the result. The cast to byte keeps only the low
        /// eight bits of the enum value.
        /// </summary>
        private static byte GetPrivilegesValue(CustomMenuDetailViewModel menu)
        {
            CustomMenuPrivilegesEnum privileges = CustomMenuPrivilegesEnum.None;

            if (menu.IsShownForUnAuthenticated)
            {
                privileges = CustomMenuPrivilegesEnum.UnAuthenticated;
            }

            if (menu.IsShownForEnterpriseConsumer)
            {
                privileges |= CustomMenuPrivilegesEnum.EnterpriseConsumer;
            }

            if (menu.IsShownForUser)
            {
                privileges |= CustomMenuPrivilegesEnum.User;
            }

            if (menu.IsShownForMasterAdmin)
            {
                privileges |= CustomMenuPrivilegesEnum.MasterAdmin;
            }

            if (menu.IsShownForOperator)
            {
                privileges |= CustomMenuPrivilegesEnum.Operator;
            }

            if (menu.IsShownForDealerAdministrator)
            {
                privileges |= CustomMenuPrivilegesEnum.DealerAdministrator;
            }

            if (menu.IsShownForSupportViewer)
            {
                privileges |= CustomMenuPrivilegesEnum.SupportViewer;
            }

            if (menu.IsShownForDistributionChannelAdministrator)
            {
                privileges |= CustomMenuPrivilegesEnum.DistributionChannelAdministrator;
            }

            return (byte)privileges;
        }

        public static UserPrivileges GetUserPrivilegesValue(this CustomMenuPrivilegesEnum privilege)
        {
            // Only a single exact flag value maps to a user privilege. Combined flags,
            // UnAuthenticated and None all give UserPrivileges.None.
            switch (privilege)
            {
                case CustomMenuPrivilegesEnum.User:
                    return UserPrivileges.User;
                case CustomMenuPrivilegesEnum.MasterAdmin:
                    return UserPrivileges.MasterAdmin;
                case CustomMenuPrivilegesEnum.SupportViewer:
                    return UserPrivileges.SupportViewer;
                case CustomMenuPrivilegesEnum.DistributionChannelAdministrator:
                    return UserPrivileges.DistributionChannel;
                case CustomMenuPrivilegesEnum.DealerAdministrator:
                    return UserPrivileges.DealerAdmin;
                case CustomMenuPrivilegesEnum.EnterpriseConsumer:
                    return UserPrivileges.EnterpriseConsumer;
                case CustomMenuPrivilegesEnum.Operator:
                    return UserPrivileges.Operator;
                default:
                    return UserPrivileges.None;
            }
        }
    }
}
