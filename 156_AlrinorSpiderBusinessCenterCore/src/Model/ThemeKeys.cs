using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Theme Keys
    /// </summary>
    public static class ThemeKeys
    {
        /// <summary>
        /// Banner key
        /// </summary>
        public const string BannerKey = "Banner";
        /// <summary>
        /// Header background key
        /// </summary>
        public const string HeaderBackgroundKey = "HeaderBackground";
        /// <summary>
        /// Header action foreground key
        /// </summary>
        public const string HeaderActionForegroundKey = "HeaderActionForeground";
        /// <summary>
        /// Header action background key
        /// </summary>
        public const string HeaderActionBackgroundKey = "HeaderActionBackground";
        /// <summary>
        /// Navigation background key
        /// </summary>
        public const string NavigationBackgroundKey = "NavigationBackground";
        /// <summary>
        /// Navigation foreground key
        /// </summary>
        public const string NavigationForegroundKey = "NavigationForeground";
        /// <summary>
        /// Navigation selected key
        /// </summary>
        public const string NavigationSelectedKey = "NavigationSelected";
        /// <summary>
        /// Ribbon background key
        /// </summary>
        public const string RibbonBackgroundKey = "RibbonBackground";
        /// <summary>
        /// Ribbon foreground key
        /// </summary>
        public const string RibbonForegroundKey = "RibbonForeground";
        /// <summary>
        /// Footer background key
        /// </summary>
        public const string FooterBackgroundKey = "FooterBackground";
        /// <summary>
        /// Footer foreground key
        /// </summary>
        public const string FooterForegroundKey = "FooterForeground";
        /// <summary>
        /// Table background key
        /// </summary>
        public const string TableBackgroundKey = "TableBackground";
        /// <summary>
        /// Table foreground key
        /// </summary>
        public const string TableForegroundKey = "TableForeground";
        /// <summary>
        /// Button background key
        /// </summary>
        public const string ButtonBackgroundKey = "ButtonBackground";
        /// <summary>
        /// Button foreground key
        /// </summary>
        public const string ButtonForegroundKey = "ButtonForeground";
        /// <summary>
        /// Login page CSS box key
        /// </summary>
        public const string LoginPageCSSBox = "LoginPageCSSBox";
        /// <summary>
        /// Keys
        /// </summary>
        public static readonly IList<String> Keys = new String[] { 
                                                        BannerKey,
                                                        HeaderBackgroundKey,
                                                        HeaderActionForegroundKey,
                                                        HeaderActionBackgroundKey,
                                                        NavigationBackgroundKey,
                                                        NavigationForegroundKey,
                                                        NavigationSelectedKey,
                                                        RibbonBackgroundKey,
                                                        RibbonForegroundKey,
                                                        FooterBackgroundKey,
                                                        FooterForegroundKey,
                                                        TableBackgroundKey,
                                                        TableForegroundKey,
                                                        ButtonBackgroundKey,
                                                        ButtonForegroundKey,
                                                        LoginPageCSSBox,
                                                        UserPortalCSSBox
                                                    };

        /// <summary>
        /// User portal CSS box key
        /// </summary>
        public const string UserPortalCSSBox = "UserPortalCSSBox";
    }
}
