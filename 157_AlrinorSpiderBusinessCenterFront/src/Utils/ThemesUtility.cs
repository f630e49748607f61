/*
 * Turns posted theme forms into theme models, stores them through the admin service and writes
 * generated files for each theme under the web root's css-gen folder. ToThemesModel reads numbered
 * form fields into models and splits them into at most one new theme and a list of changed ones.
 * AddNewTheme and ModifyExistingThemes send these to the service and then call CreateThemeFiles.
 * CreateThemeFiles appends the theme's colours as LESS variables to a shared template, compiles
 * the result with dotless into theme.css, writes the custom CSS files and the banner, and records
 * a timestamp keyed by theme id in the shared application settings. CreateThemeBundle registers
 * style bundles that point at those files, and EnsureNewCustomTheme builds the pair of themes
 * shown in the editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Optimization;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Localization;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class ThemesUtility
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private static readonly Regex BodyClassRegex = new Regex(@"^\s*/\*\s*body-class: (.*)\s*\*/", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private const string ThemeStylesFileName = "theme.css";
        private const string ThemeStylesUserPortalFileName = "userPortalTheme.css";
        private const string ThemeStylesLoginPageFileName = "loginPageTheme.css";

        /// <summary>
        /// CreateThemeFiles reads this LESS template from the css-gen root and appends each theme's
        /// colour variables to its text before compiling.
        /// </summary>
        internal const string TemplateFileName = "ThemeStylesTemplate.less";
        private const string BannerImageName = "banner.png";
        private const string ParseException = "Error while parsing the template";

        /// <summary>
        /// Root folder for generated theme output. Each theme gets a subfolder named after its id,
        /// which holds theme.css, banner.png and any custom CSS files.
        /// </summary>
        private static string Path(IHostingEnvironment env)
        {
            return System.IO.Path.Combine(env.WebRootPath, "css-gen");
        }

        /// <summary>
        /// Builds a theme's folder contents in order: the folder, the compiled CSS plus custom CSS,
        /// a fresh timestamp in the shared settings, then the banner image. Any exception is logged
        /// and swallowed, so the caller carries on and the steps after the failing one are skipped.
        /// An invalid banner string, for example, fails in ReadThemeValuesFromModel and leaves the
        /// folder with no new files.
        /// </summary>
        public static void CreateThemeFiles(Theme theme, IHostingEnvironment env, ISbcApplicationSettings applicationState)
        {
            try
            {
                string path = Path(env);
                // The "D" format gives the hyphenated 36-character GUID, the same form
                // Guid.ToString() produces for @ThemeId in ReadThemeValuesFromModel.
                var themeDir = System.IO.Path.Combine(path, theme.Id.ToString("D", CultureInfo.InvariantCulture));
                Directory.CreateDirectory(themeDir);

                ReadThemeValuesFromModel(theme, out string colors, out byte[] banner);
                // The template file is read fresh on every call, and the colour definitions are
                // placed after its text, so the LESS compiler sees them last.
                StringBuilder sb = new StringBuilder(File.ReadAllText(System.IO.Path.Combine(path, TemplateFileName)));
                sb.Append(colors);

                CreateCss(themeDir, theme, sb.ToString(), ThemeStylesFileName);

                // The timestamp is always overwritten here (onlyIfEmpty is false), and this
                // happens before the banner is written.
                UpdateThemeTimestamp(theme.Id, applicationState, false);

                File.WriteAllBytes(System.IO.Path.Combine(themeDir, BannerImageName), banner);
            }
            catch (Exception e)
            {
                Log.Error(e, "some error occurred while generating theme files");
            }
        }

        /// <summary>
        /// Stores the current local time in ticks for the theme in the shared settings. With
        /// onlyIfEmpty true an existing entry is kept, so only a theme without an entry gets one;
        /// with false the entry is always replaced.
        /// </summary>
        internal static void UpdateThemeTimestamp(Guid themeId, ISbcApplicationSettings applicationState, bool onlyIfEmpty)
        {
            if (!onlyIfEmpty || !applicationState.ThemeTimestamps.ContainsKey(themeId))
            {
                applicationState.ThemeTimestamps[themeId] = DateTime.Now.Ticks;
            }
        }
                
        /// <summary>
        /// A dotless logger that writes every message to the console. One constructor takes the
        /// level directly; the other reads it from a dotless configuration.
        /// </summary>
        public sealed class ConsoleLogger : dotless.Core.Loggers.Logger
        {
            public ConsoleLogger(dotless.Core.Loggers.LogLevel level)
                : base(level)
            { }

            public ConsoleLogger(dotless.Core.configuration.DotlessConfiguration config)
                : base(config.LogLevel)
            { }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA2241:ProvideCorrectArgumentsToFormattingMethods", Justification = "Exception already handled.")]
            protected override void Log(string message)
            {
                Console.WriteLine(message);
            }
        }


        /// <summary>
        /// Registers three style bundles for a theme, each at its own prefix combined with the
        /// theme id and each containing theme.css. The user portal bundle also includes
        /// userPortalTheme.css, and the login page bundle also includes loginPageTheme.css.
        /// </summary>
        internal static void CreateThemeBundle(string themeId, IBundleProvider bundleProvider)
        {
            var adminPortalBundle = BundleFactory(ApplicationPaths.BundleAdminVirtualPath, themeId);
            var userPortalBundle = BundleFactory(ApplicationPaths.BundleUserPortalVirtualPath, themeId).Include(
                BundleItemPathFactory(ThemeStylesUserPortalFileName, themeId));

            var loginPageBundle = BundleFactory(ApplicationPaths.BundleLoginPageVirtualPath, themeId).Include(
                BundleItemPathFactory(ThemeStylesLoginPageFileName, themeId));

            bundleProvider.AddBundle(adminPortalBundle)
                .AddBundle(userPortalBundle)
                .AddBundle(loginPageBundle);
        }

        /// <summary>
        /// True only when both theme.css and banner.png exist in the theme's folder; the custom CSS
        /// files are not checked. themeId must match the folder name, which is the "D" form that
        /// CreateThemeFiles uses.
        /// </summary>
        public static bool CheckThemeFilesExists(string themeId, IHostingEnvironment env)
        {
            string path = Path(env);
            return File.Exists(System.IO.Path.Combine(path, themeId, ThemeStylesFileName)) && File.Exists(System.IO.Path.Combine(path, themeId, BannerImageName));
        }

        /// <summary>
        /// Compiles the LESS text into fileName. For non-default themes it also writes the trimmed
        /// custom CSS from ThemeValues: userPortalTheme.css always, and loginPageTheme.css only
        /// when the theme has no distribution channel. Default themes get only the compiled file.
        /// </summary>
        private static void CreateCss(string themeDir, Theme theme, string lessContent, string fileName)
        {
            var css = CssFactory(lessContent);
            File.WriteAllText(System.IO.Path.Combine(themeDir, fileName), css);
            if (!theme.IsDefault)
            {
                if (!theme.DistributionChannelId.HasValue)
                {
                    File.WriteAllText(System.IO.Path.Combine(themeDir, ThemeStylesLoginPageFileName), theme.ThemeValues["LoginPageCSSBox"].Trim());
                }
                File.WriteAllText(System.IO.Path.Combine(themeDir, ThemeStylesUserPortalFileName), theme.ThemeValues["UserPortalCSSBox"].Trim());
            }
        }

        /// <summary>
        /// Builds the app-relative path of a generated file. The prefix ends in '/', so
        /// Path.Combine adds no separator there, but it puts the platform's directory separator
        /// between the id and the file name.
        /// </summary>
        private static string BundleItemPathFactory(string fileName, string themeId)
        {
            return System.IO.Path.Combine(@"~/css-gen/", themeId, fileName);
        }

        /// <summary>
        /// Compiles LESS with dotless's default configuration. A null or empty result counts as a
        /// parse failure and throws, and CreateThemeFiles catches and logs that exception.
        /// </summary>
        private static string CssFactory(string lessContent)
        {
            var config = dotless.Core.configuration.DotlessConfiguration.GetDefault();

            string result = dotless.Core.Less.Parse(lessContent, config);

            if (String.IsNullOrEmpty(result))
            {
                throw new Exception(ParseException);
            }

            return result;
        }

        /// <summary>
        /// Creates a style bundle whose virtual path is the prefix combined with the theme id,
        /// already including that theme's compiled theme.css.
        /// </summary>
        private static Bundle BundleFactory(string virtualPathPrefix, string themeId)
        {
            return new StyleBundle(System.IO.Path.Combine(virtualPathPrefix, themeId)).Include(
                BundleItemPathFactory(ThemeStylesFileName, themeId));
        }

        private static void ReadThemeValuesFromModel(Theme model, out string colors, out byte[] banner)
        {
            StringBuilder sb = new StringBuilder();
            banner = Convert.FromBase64String(model.ThemeValues["Banner"]);

            sb.Append("@TableBackground:" + model.ThemeValues["TableBackground"] + ";");
            sb.Append("@TableForeground:" + model.ThemeValues["TableForeground"] + ";");
            sb.Append("@ButtonBackground:" + model.ThemeValues["ButtonBackground"] + ";");
            sb.Append("@ButtonForeground:" + model.ThemeValues["ButtonForeground"] + ";");
            sb.Append("@HeaderBackground:" + model.ThemeValues["HeaderBackground"] + ";");
            sb.Append("@HeaderActionBackground:" + model.ThemeValues["HeaderActionBackground"] + ";");
            sb.Append("@HeaderActionForeground:" + model.ThemeValues["HeaderActionForeground"] + ";");
            sb.Append("@NavigationBackground:" + model.ThemeValues["NavigationBackground"] + ";");
            sb.Append("@NavigationForeground:" + model.ThemeValues["NavigationForeground"] + ";");
            sb.Append("@NavigationSelected:" + model.ThemeValues["NavigationSelected"] + ";");
            sb.Append("@RibbonBackground:" + model.ThemeValues["RibbonBackground"] + ";");
            sb.Append("@RibbonForeground:" + model.ThemeValues["RibbonForeground"] + ";");
            sb.Append("@FooterBackground:" + model.ThemeValues["FooterBackground"] + ";");
            sb.Append("@FooterForeground:" + model.ThemeValues["FooterForeground"] + ";");
            sb.Append("@ThemeId:'" + model.Id.ToString() + "';");

            colors = sb.ToString();
        }

        /// <summary>
        /// Does nothing for a null model. Otherwise it clears ThemeId before conversion, stores the
        /// theme through the service, then generates files named after newTheme.Id as it stands
        /// after that call. A service failure propagates, and then no files are written.
        /// </summary>
        public static void AddNewTheme(ThemeModel theme, Alrinor.Spider.BusinessCenter.WCFInterfaces.IUAMAdminServiceContract apiRepository, string sessionToken, IHostingEnvironment env, ISbcApplicationSettings applicationState)
        {
            if (theme == null)
            {
                return;
            }

            theme.ThemeId = null;
            Theme newTheme = theme.ToDomainModel();
            apiRepository.AddTheme(newTheme, sessionToken);

            CreateThemeFiles(newTheme, env, applicationState);
        }

        /// <summary>
        /// Converts all models first, then for each theme updates it on the service and regenerates
        /// its files. A failing UpdateTheme call propagates and stops the loop, leaving later
        /// themes untouched, while file-generation failures are only logged.
        /// </summary>
        public static void ModifyExistingThemes(IEnumerable<ThemeModel> modifyThemes, IUAMAdminServiceContract apiRepository, IHostingEnvironment env, string sessionToken, ISbcApplicationSettings applicationState)
        {
            var modifyApiThemes = modifyThemes.Select((r, index) => r.ToDomainModel()).ToList();

            foreach (var v in modifyApiThemes)
            {
                apiRepository.UpdateTheme(v, sessionToken);
                CreateThemeFiles(v, env, applicationState);
            }
        }

        /// <summary>
        /// Rebuilds theme models from posted form fields. Each theme row has a key starting with
        /// "ThemeId", and the text after its first '-' is the row id used to read the other fields.
        /// For "ThemeId-2", IndexOf gives 7, n is 8 and id is "2", so fields such as
        /// "TableBackground-2" are read. A key with no '-' gives n 0, and the whole key becomes the
        /// id.
        /// </summary>
        public static void ToThemesModel(ModelStateDictionary modelErrors, IStringLocalizer lang, HttpRequest request, ThemeViewModel themeViewModel, int? themeDCId,
            out List<ThemeModel> modifyThemes, out ThemeModel addTheme)
        {
            modifyThemes = new List<ThemeModel>();
            addTheme = null;
            var formKeys = request.Form;
            var themeIdKeys = formKeys.Keys.Where(x => x.StartsWith("ThemeId"));
            foreach (var themeId in themeIdKeys)
            {
                int n = themeId.IndexOf("-", StringComparison.CurrentCultureIgnoreCase) + 1;
                string id = themeId.Substring(n);
                string themeIdValue = (string)formKeys[themeId];

                // An empty distribution channel field gives null; any other value must parse as an
                // int or Convert.ToInt32 throws. Each flag is true only for the text "true" in any
                // case, and a field that was not posted reads as empty and gives false.
                // IsThemeMarkedActive comes from the "isThemeMarkedDefault-" field.
                ThemeModel theme = new ThemeModel
                {
                    ThemeId = themeIdValue,
                    DistributionChannelId = formKeys["distributionChannelId-" + id] != "" ? Convert.ToInt32((string)formKeys["distributionChannelId-" + id]) : (int?)null,
                    TableBackground = (string)formKeys["TableBackground-" + id],
                    TableForeground = (string)formKeys["TableForeground-" + id],
                    ButtonBackground = (string)formKeys["ButtonBackground-" + id],
                    ButtonForeground = (string)formKeys["ButtonForeground-" + id],
                    HeaderBackground = (string)formKeys["HeaderBackground-" + id],
                    HeaderActionForeground = (string)formKeys["HeaderActionForeground-" + id],
                    HeaderActionBackground = (string)formKeys["HeaderActionBackground-" + id],
                    NavigationBackground = (string)formKeys["NavigationBackground-" + id],
                    NavigationForeground = (string)formKeys["NavigationForeground-" + id],
                    NavigationSelected = (string)formKeys["NavigationSelected-" + id],
                    RibbonForeground = (string)formKeys["RibbonForeground-" + id],
                    RibbonBackground = (string)formKeys["RibbonBackground-" + id],
                    FooterBackground = (string)formKeys["FooterBackground-" + id],
                    FooterForeground = (string)formKeys["FooterForeground-" + id],
                    IsNewTheme = formKeys["isNewTheme-" + id].ToString().ToUpper() == "TRUE",
                    IsThemeMarkedActive = formKeys["isThemeMarkedDefault-" + id].ToString().ToUpper() == "TRUE",
                    IsAlrinorSBCDefaultTheme = formKeys["isAlrinorSBCTheme-" + id].ToString().ToUpper() == "TRUE",
                };

                // The built-in default theme never carries custom CSS. Other themes take login
                // page CSS only when no distribution channel id is passed and the field was
                // posted, and take user portal CSS whenever its field was posted; otherwise both
                // properties keep the model's defaults.
                if (theme.IsAlrinorSBCDefaultTheme)
                {
                    theme.LoginPageCSSBox = "";
                    theme.UserPortalCSSBox = "";
                }
                else
                {
                    if (!themeDCId.HasValue && formKeys.Keys.Contains("loginPageCSSEditor-" + id))
                    {
                        theme.LoginPageCSSBox = formKeys["loginPageCSSEditor-" + id].ToString().Trim();
                    }
                    if (formKeys.Keys.Contains("userPortalCSSEditor-" + id))
                    {
                        theme.UserPortalCSSBox = formKeys["userPortalCSSEditor-" + id].ToString().Trim();
                    }
                }


                // A non-empty upload replaces the banner; without one, the previous banner from
                // the hidden field is kept.
                if (request.Form.Files["Banner-" + id] != null && request.Form.Files["Banner-" + id].Length > 0)
                {
                    // Max size of a logo is 50 MB
                    if (request.Form.Files["Banner-" + id].Length > 52428800)
                    {
                        // 52428800 is 50 × 1024 × 1024 bytes. A larger file adds a model error
                        // with "50" filled into the localized message, and the banner falls back
                        // to the hidden field.
                        modelErrors.AddModelError("Banner-" + id, string.Format(AspNetCoreExtensions.Raw(lang, "IDS_SETTINGS_MAX_SIZE_LIMIT_IN_MB_REACHED_LOGO"), "50"));
                        theme.Banner = formKeys["hiddenBannerImage-" + id].ToString();
                    }
                    else
                    {
                        // The result is null when the content type is not an image, empty when
                        // decoding fails, and otherwise a base64 PNG.
                        theme.Banner = ConvertToImageString(request.Form.Files["Banner-" + id]);
                    }
                }
                else
                {
                    theme.Banner = (string)formKeys["hiddenBannerImage-" + id];
                }

                // Later new rows overwrite earlier ones, so addTheme holds the last new row.
                // Existing rows are queued for update only when their channel equals themeDCId,
                // with two nulls counting as equal. Every row, including ones with errors, goes to
                // ThemesList.
                if (theme.IsNewTheme)
                {
                    addTheme = theme;
                }
                else
                {
                    if (themeDCId == theme.DistributionChannelId)
                    {
                        modifyThemes.Add(theme);
                    }
                }

                themeViewModel.ThemesList.Add(theme);
            }
        }

        /// <summary>
        /// Decodes the upload, shrinks it when it is wider than 290 or taller than 60 pixels, and
        /// returns it as a base64 PNG. An OutOfMemoryException while decoding, resizing or saving
        /// is swallowed, and an empty string is returned.
        /// </summary>
        private static string ConvertToImageString(IFormFile image)
        {
            if (!UsersUtility.IsImage(image.ContentType))
            {
                return null;
            }

            string imageString = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                using (Stream stream = image.OpenReadStream())
                {
                    try
                    {
                        Image i = Image.FromStream(stream);
                        if (i.Width > 290 || i.Height > 60)
                        {
                            i = ResizeImage(i, 290, 60);
                        }
                        i.Save(ms, ImageFormat.Png);
                        byte[] imageBytes = ms.ToArray();
                        imageString = Convert.ToBase64String(imageBytes);
                    }
                    catch (OutOfMemoryException)
                    {
                    }
                }
            }
            return imageString;
        }

        /// <summary>
        /// Scales by the smaller of the two ratios, so the result fits within both limits and keeps
        /// its aspect ratio; sizes are truncated to whole pixels. Example: 580×90 gives ratios 0.5
        /// and 0.667, so the factor is 0.5 and the bitmap is 290×45.
        /// </summary>
        private static Image ResizeImage(Image imgToResize, int maxWidth, int maxHeight)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;
            double nPercentW = ((double)maxWidth / (double)sourceWidth);
            double nPercentH = ((double)maxHeight / (double)sourceHeight);
            double nPercent = Math.Min(nPercentW, nPercentH);

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap bitmapImg = new Bitmap(imgToResize, destWidth, destHeight);
            return bitmapImg;
        }

        /// <summary>
        /// Builds the themes shown in the editor: a default or active theme first, then a custom
        /// one, or an empty list when the required base theme is missing. The input is materialized
        /// once because it is enumerated several times, then grouped by IsDefault.
        /// </summary>
        public static List<ThemeModel> EnsureNewCustomTheme(this IEnumerable<Theme> themes, int? distributionChannelId = null)
        {
            themes = themes.ToArray();
            Dictionary<bool, Theme[]> groupedThemes = themes.GroupBy(t => t.IsDefault).ToDictionary(g => g.Key, g => g.ToArray());
            List<ThemeModel> result = new List<ThemeModel>();

            // A null id compares false here, so only a negative id takes this branch; null and
            // non-negative ids go to the else branch.
            if (distributionChannelId < 0)
            {
                // For a negative id, the first active theme, default or not, becomes the channel
                // default. A copy of it with a fresh GUID, no channel and not marked active is
                // offered as the new custom theme.
                Theme globalTheme = themes.FirstOrDefault(t => t.IsActive);
                if (globalTheme == null)
                {
                    Log.Error("No SBC active global theme found on installation! This must not happen!");
                    return result;
                }

                ThemeModel activeTheme = new ThemeModel(globalTheme) { IsDistributionChannelDefaultTheme = true };
                result.Add(activeTheme);

                result.Add(new ThemeModel(globalTheme)
                {
                    ThemeId = Convert.ToString(Guid.NewGuid()),
                    IsNewTheme = true,
                    IsAlrinorSBCDefaultTheme = false,
                    DistributionChannelId = null,
                    IsThemeMarkedActive = false
                });
            }
            else
            {
                Theme defaultTheme;
                // In this branch the first default theme leads, and it is marked as the channel
                // default only when an id was given.
                if (groupedThemes.TryGetValue(true, out var defaultThemeArray))
                {
                    defaultTheme = defaultThemeArray[0];
                    ThemeModel theme = new ThemeModel(defaultTheme);
                    result.Add(theme);

                    if (distributionChannelId != null)
                    {
                        theme.IsDistributionChannelDefaultTheme = true;
                    }
                }
                else
                {
                    Log.Error("No SBC default theme found on installation! This must not happen!");
                    return result;
                }

                // The first existing custom theme is used. If none exists, a copy of the default
                // with a fresh GUID is added as a new theme; since the id is never negative here,
                // the channel expression yields distributionChannelId unchanged, null included.
                if (groupedThemes.TryGetValue(false, out var customThemeArray))
                {
                    result.Add(new ThemeModel(customThemeArray[0]));
                }
                else
                {
                    // Add new custom theme based on default theme on the fly
                    result.Add(new ThemeModel(defaultTheme)
                    {
                        ThemeId = Convert.ToString(Guid.NewGuid()),
                        IsNewTheme = true,
                        IsAlrinorSBCDefaultTheme = false,
                        DistributionChannelId = distributionChannelId < 0 || distributionChannelId == null ? (int?)null : distributionChannelId,
                        IsDistributionChannelDefaultTheme = false,
                        IsThemeMarkedActive = false
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// A missing key makes FirstOrDefault return a pair with a null value, which
        /// GetThemeBodyClass turns into an empty string.
        /// </summary>
        public static void GetThemeBodyClasses(Theme theme, out string publicPagesBodyClasses, out string userPortalBodyClasses)
        {
            publicPagesBodyClasses = GetThemeBodyClass(theme.ThemeValues.FirstOrDefault(v => v.Key == "LoginPageCSSBox"));
            userPortalBodyClasses = GetThemeBodyClass(theme.ThemeValues.FirstOrDefault(v => v.Key == "UserPortalCSSBox"));
        }

        /// <summary>
        /// Returns group 1 of BodyClassRegex when the CSS starts with a body-class comment, and an
        /// empty string otherwise, including for null or empty CSS.
        /// </summary>
        private static string GetThemeBodyClass(KeyValuePair<string, string> themeValue)
        {
            if (string.IsNullOrEmpty(themeValue.Value))
                return string.Empty;
            Match m = BodyClassRegex.Match(themeValue.Value);
            if (m.Success)
                return m.Groups[1].Value;
            return string.Empty;
        }
        /// <summary>
        /// Performs the same extraction as GetThemeBodyClass, applied to a raw CSS string instead
        /// of a theme value pair.
        /// </summary>
        public static string GetThemeBodyFromRegex(string themeValue)
        {
            if (string.IsNullOrEmpty(themeValue))
                return string.Empty;
            Match m = BodyClassRegex.Match(themeValue);
            if (m.Success)
                return m.Groups[1].Value;
            return string.Empty;
        }
    }
}
