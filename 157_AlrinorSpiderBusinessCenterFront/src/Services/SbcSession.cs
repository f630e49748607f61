/*
 * Stores the signed-in user's data in the ASP.NET Core session of the current request, which it
 * reaches through IHttpContextAccessor on every access. Each property passes its own name as the
 * session key through CallerMemberName into a small set of typed helpers. Strings are stored as
 * UTF-8, integers and enums as four BitConverter bytes, booleans as one byte, and objects as
 * Newtonsoft JSON. Setting null removes the key, and reading a missing key returns a fixed
 * default. Initialize fills the user fields from either login result type, IsInitialized checks
 * for stored privileges, and Clear empties the whole session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using HasSubscriptionStatus = Alrinor.Spider.BusinessCenter.WCFInterfaces.HasSubscriptionStatus;
using UserPrivileges = Alrinor.Spider.BusinessCenter.WCFInterfaces.UserPrivileges;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
    /// <summary>
    /// Stores global SBC data with session context.
    /// </summary>
    public sealed class SbcSession : ISbcSession
    {
        /// <summary>
        /// HttpContext is resolved again on every access rather than cached, so each call uses the
        /// session of the request current at that moment.
        /// </summary>
        private readonly IHttpContextAccessor _httpContextAccessor;

        /// <inheritdoc />
        public UserPrivileges UserPrivileges
        {
            // The key is "UserPrivileges", and IsInitialized looks for that literal, so renaming
            // this property changes what IsInitialized reports. A missing key reads as None.
            get => GetEnum(UserPrivileges.None);
            set => SetEnum(value);
        }

        /// <inheritdoc />
        public string SessionToken
        {
            // Null means no token is stored, and SbcCookieAuthenticationEvents then skips token
            // validation.
            get => GetString(null);
            set => SetString(value);
        }

        /// <inheritdoc />
        public int CurrentUserId
        {
            // A missing key reads as 0, and a stored 0 reads the same, so the two cannot be told
            // apart.
            get => GetInt32(0);
            set => SetInt32(value);
        }

        /// <inheritdoc />
        public int CurrentCredentialId
        {
            get => GetInt32(0);
            set => SetInt32(value);
        }

        /// <inheritdoc />
        public int? DistributionChannelId
        {
            // A null value removes the key, so the getter returns null both when the value was
            // never set and when it was cleared.
            get => GetOptionalInt32();
            set => SetOptionalInt32(value);
        }

        /// <inheritdoc />
        public string DistributionChannelName
        {
            get => GetString(null);
            set => SetString(value);
        }

        /// <inheritdoc />
        public int? DealerId
        {
            get => GetOptionalInt32();
            set => SetOptionalInt32(value);
        }

        /// <inheritdoc />
        public string DealerName
        {
            get => GetString(null);
            set => SetString(value);
        }

        /// <inheritdoc />
        public string RedirectTo
        {
            get => GetString(null);
            set => SetString(value);
        }

        /// <inheritdoc />
        public bool ShowPasswordOnCredentialsPage
        {
            // A missing key reads as false.
            get => GetBool(false);
            set => SetBool(value);
        }

        /// <inheritdoc />
        public byte[] UserPicture
        {
            // The picture bytes are stored and returned exactly as given, with no encoding step.
            get => _httpContextAccessor.HttpContext.Session.Get(nameof(UserPicture));
            set
            {
                if (value == null)
                {
                    _httpContextAccessor.HttpContext.Session.Remove(nameof(UserPicture));
                }
                else
                {
                    _httpContextAccessor.HttpContext.Session.Set(nameof(UserPicture), value);
                }
            }
        }

        public int? ProductToEdit
        {
            get => GetOptionalInt32();
            set => SetOptionalInt32(value);
        }

        /// <summary>
        /// Nullable flags keep three states: true, false, and null when the key is absent.
        /// </summary>
        public bool? HasSiteStatusProduct
        {
            get => GetOptionalBool();
            set => SetOptionalBool(value);
        }

        public bool? HasNetworkProcessingStatusProduct
        {
            get => GetOptionalBool();
            set => SetOptionalBool(value);
        }

        public bool? HasRoverStatusProduct
        {
            get => GetOptionalBool();
            set => SetOptionalBool(value);
        }

        /// <summary>
        /// A missing key reads as HasSubscriptionStatus.None, the same as a stored None.
        /// </summary>
        public HasSubscriptionStatus HasXposVRinexProduct
        {
            get => GetEnum(HasSubscriptionStatus.None);
            set => SetEnum(value);
        }

        public HasSubscriptionStatus HasXposRinexDataProduct
        {
            get => GetEnum(HasSubscriptionStatus.None);
            set => SetEnum(value);
        }

        public HasSubscriptionStatus HasXposRinexDataBasicProduct
        {
            get => GetEnum(HasSubscriptionStatus.None);
            set => SetEnum(value);
        }

        public HasSubscriptionStatus HasXposCCKinematicProduct
        {
            get => GetEnum(HasSubscriptionStatus.None);
            set => SetEnum(value);
        }

        public HasSubscriptionStatus HasXposCCStaticProduct
        {
            get => GetEnum(HasSubscriptionStatus.None);
            set => SetEnum(value);
        }

        public HasSubscriptionStatus HasXposCTransformProduct
        {
            get => GetEnum(HasSubscriptionStatus.None);
            set => SetEnum(value);
        }

        public string ConfirmationMessage
        {
            get => GetString(null);
            set => SetString(value);
        }

        public List<int> GuiTestsToDelete
        {
            // Stored as JSON text, so a list of 4 and 7 is stored as [4,7]. A missing key returns
            // null, not an empty list.
            get => GetJson<List<int>>(null);
            set => SetJson(value);
        }

        /// <summary>
        /// Global-level privileges, User and USER_ADMIN pass outright. Channel and dealer
        /// administrators also need one of two product flags to be exactly true. For example,
        /// DealerAdministrator with HasSiteStatusProduct null and HasNetworkProcessingStatusProduct
        /// true gives true. With both flags null it gives false, because null == true is false.
        /// </summary>
        public bool CanSeeSitesOnLiveView =>
            UserPrivileges.ToCoreModel().IsGlobalLevel() || UserPrivileges == UserPrivileges.User ||
            UserPrivileges == UserPrivileges.USER_ADMIN ||
            ((UserPrivileges == UserPrivileges.DistributionChannelAdministrator ||
              UserPrivileges == UserPrivileges.DealerAdministrator) &&
             (HasSiteStatusProduct == true || HasNetworkProcessingStatusProduct == true));

        public string UserName
        {
            get => GetString(null);
            set => SetString(value);
        }

        public XposUISettings XposUISettings
        {
            // Stored as a JSON object under the key "XposUISettings", and read as null until it is
            // first set.
            get => GetJson<XposUISettings>(null);
            set => SetJson(value);
        }

        public string ActiveThemeId
        {
            get => GetString(null);
            set => SetString(value);
        }

        public string CaptchaText
        {
            get => GetString(null);
            set => SetString(value);
        }

        public bool IsFromWizardLogin
        {
            get => GetBool(false);
            set => SetBool(value);
        }

        public BasemapStyle BasemapStyle
        {
            // A missing key reads as BasemapStyle.Default.
            get => GetEnum(BasemapStyle.Default);
            set => SetEnum(value);
        }

        public bool? XposResultsHasAnyResultsNoXposEnabled
        {
            get => GetOptionalBool();
            set => SetOptionalBool(value);
        }

        public bool HasAnyArticlesInTheShop
        {
            get => GetBool(false);
            set => SetBool(value);
        }

        public string CurrentLanguage
        {
            get => GetString(null);
            set => SetString(value);
        }

        /// <inheritdoc />
        public string XposApiToken
        {
            get => GetString(null);
            set => SetString(value);
        }

        public string WarningMessage
        {
            get => GetString(null);
            set => SetString(value);
        }

        /// <summary>
        /// Uses the literal key rather than nameof. It becomes true once either Initialize overload
        /// has run, because both write UserPrivileges, and false again after Clear.
        /// </summary>
        public bool IsInitialized => _httpContextAccessor.HttpContext.Session.TryGetValue("UserPrivileges", out _);

        /// <summary>
        /// Initializes a new instance of the <see cref="SbcSession"/> class.
        /// </summary>
        /// <param name="httpContextAccessor">The http context accessor.</param>
        public SbcSession(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        private T GetJson<T>(T defaultValue, [CallerMemberName] string key = null)
        {
            // Reads the JSON text through GetString with the caller's key, so objects live in the
            // session as UTF-8 JSON strings.
            var result = GetString(null, key);

            // A missing key or an empty string returns the default without calling the
            // deserializer.
            if (string.IsNullOrEmpty(result))
            {
                return defaultValue;
            }

            return JsonConvert.DeserializeObject<T>(result);
        }

        private void SetJson<T>(T value, [CallerMemberName] string key = null)
        {
            // A null value removes the key instead of storing the JSON text null, so the next read
            // takes GetJson's default path.
            if (value != null)
            {
                SetString(JsonConvert.SerializeObject(value), key);
            }
            else
            {
                _httpContextAccessor.HttpContext.Session.Remove(key);
            }
        }

        /// <summary>
        /// Gets the string value from <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <param name="defaultValue">Default value if key is not found.</param>
        /// <param name="key">The key (or property name by default).</param>
        /// <returns>The value.</returns>
        private string GetString(string defaultValue, [CallerMemberName] string key = null)
        {
            // TryGetValue is false for a missing key, and the null test also guards the out value.
            if (_httpContextAccessor.HttpContext.Session.TryGetValue(key, out var value) && value != null)
            {
                return Encoding.UTF8.GetString(value);
            }

            return defaultValue;
        }

        /// <summary>
        /// Sets the string value into <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="key">The key (or property name by default).</param>
        private void SetString(string value, [CallerMemberName] string key = null)
        {
            if (value == null)
            {
                _httpContextAccessor.HttpContext.Session.Remove(key);
            }
            else
            {
                // An empty string is stored as zero bytes and reads back as an empty string, not
                // as the default.
                _httpContextAccessor.HttpContext.Session.Set(key, Encoding.UTF8.GetBytes(value));
            }
        }

        /// <summary>
        /// Gets the int value from <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <param name="defaultValue">Default value if key is not found.</param>
        /// <param name="key">The key (or property name by default).</param>
        /// <returns>The value.</returns>
        private int GetInt32(int defaultValue, [CallerMemberName] string key = null)
        {
            if (_httpContextAccessor.HttpContext.Session.TryGetValue(key, out var value) && value != null)
            {
                // Reads the first four bytes in the machine's byte order, matching
                // BitConverter.GetBytes in SetInt32, so the stored value must be at least four
                // bytes.
                return BitConverter.ToInt32(value, 0);
            }

            return defaultValue;
        }

        private int? GetOptionalInt32([CallerMemberName] string key = null)
        {
            if (_httpContextAccessor.HttpContext.Session.TryGetValue(key, out var value) && value != null)
            {
                return BitConverter.ToInt32(value, 0);
            }

            return null;
        }

        private void SetOptionalInt32(int? value, [CallerMemberName] string key = null)
        {
            // Null removes the key rather than storing 0, so GetOptionalInt32 can return null.
            if (value == null)
            {
                _httpContextAccessor.HttpContext.Session.Remove(key);
            }
            else
            {
                // Delegates to SetInt32 so optional and plain integers share the same four-byte
                // encoding.
                SetInt32(value.Value, key);
            }
        }

        /// <summary>
        /// Sets the int value into <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="key">The key (or property name by default).</param>
        private void SetInt32(int value, [CallerMemberName] string key = null)
        {
            _httpContextAccessor.HttpContext.Session.Set(key, BitConverter.GetBytes(value));
        }

        /// <summary>
        /// Gets the enum value from <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <typeparam name="T">Type of the enum, must be valued with int AND derived from <see cref="Enum"/>.</typeparam>
        /// <param name="defaultValue">Default value if key is not found.</param>
        /// <param name="key">The key (or property name by default).</param>
        /// <returns>The value.</returns>
        private T GetEnum<T>(T defaultValue, [CallerMemberName] string key = null)
            where T : struct, IConvertible
        {
            // Converts the default to its int value and reads the stored int, then boxes it and
            // unboxes it as T. Unboxing an int as an int-backed enum works, so a stored 2 becomes
            // the enum value 2.
            return (T)(object)GetInt32(defaultValue.ToInt32(CultureInfo.InvariantCulture), key);
        }

        /// <summary>
        /// Sets the enum value into <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <typeparam name="T">Type of the enum, must be valued with int AND derived from <see cref="Enum"/>.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="key">The key (or property name by default).</param>
        private void SetEnum<T>(T value, [CallerMemberName] string key = null)
            where T : struct, IConvertible
        {
            // Stores only the numeric value, so renumbering enum members changes what sessions
            // already holding that number read back.
            SetInt32(value.ToInt32(CultureInfo.InvariantCulture), key);
        }

        /// <summary>
        /// Gets the boolean value from <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <param name="defaultValue">Default value if key is not found.</param>
        /// <param name="key">The key (or property name by default).</param>
        /// <returns>The value.</returns>
        private bool GetBool(bool defaultValue, [CallerMemberName] string key = null)
        {
            if (_httpContextAccessor.HttpContext.Session.TryGetValue(key, out var value) && value != null)
            {
                // Only the first byte is read, and any non-zero value counts as true.
                return value[0] != 0;
            }

            return defaultValue;
        }

        private bool? GetOptionalBool([CallerMemberName] string key = null)
        {
            if (_httpContextAccessor.HttpContext.Session.TryGetValue(key, out var value) && value != null)
            {
                return value[0] != 0;
            }

            return null;
        }

        private void SetOptionalBool(bool? value, [CallerMemberName] string key = null)
        {
            // Null removes the key so GetOptionalBool returns null instead of false.
            if (value == null)
            {
                _httpContextAccessor.HttpContext.Session.Remove(key);
            }
            else
            {
                SetBool(value.Value, key);
            }
        }

        /// <summary>
        /// Sets the boolean value into <see cref="HttpContext.Session"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="key">The key (or property name by default).</param>
        private void SetBool(bool value, [CallerMemberName] string key = null)
        {
            // Writes one byte, 1 or 0, which is the layout GetBool and GetOptionalBool read.
            _httpContextAccessor.HttpContext.Session.Set(key, new[] { (byte)(value ? 1 : 0) });
        }

        /// <summary>
        /// The mobile token handler calls this overload. It writes the user, token, privilege,
        /// product and dealer fields but not HasAnyArticlesInTheShop or BasemapStyle, which keep
        /// whatever the session already holds.
        /// </summary>
        public void Initialize(SbcLoginResult loginResult)
        {
            // Each assignment goes through a property setter and updates one session key.
            CurrentUserId = loginResult.UserId;
            CurrentCredentialId = loginResult.CredentialId;
            CurrentLanguage = loginResult.Language;
            UserName = loginResult.UserName;
            SessionToken = loginResult.SessionToken;
            // Privileges is already a UserPrivileges value here, while the other overload casts a
            // number.
            UserPrivileges = loginResult.Privileges;
            HasSiteStatusProduct = loginResult.HasSiteStatusProduct;
            HasRoverStatusProduct = loginResult.HasRoverStatusProduct;
            HasXposRinexDataProduct = loginResult.HasXposRinexDataProduct;
            HasXposRinexDataBasicProduct = loginResult.HasXposRinexDataBasicProduct;
            HasXposCCKinematicProduct = loginResult.HasXposCCKinematicProduct;
            HasXposCCStaticProduct = loginResult.HasXposCCStaticProduct;
            HasXposCTransformProduct = loginResult.HasXposCTransformProduct;
            HasXposVRinexProduct = loginResult.HasXposVRinexProduct;
            HasNetworkProcessingStatusProduct = loginResult.HasNetworkProcessingStatusProduct;
            // A null channel or dealer id removes its key, clearing any value left from an earlier
            // login.
            DistributionChannelId = loginResult.DistributionChannelId;
            DistributionChannelName = loginResult.DistributionChannelName;
            DealerId = loginResult.DealerId;
            DealerName = loginResult.DealerName;
            // Stores an empty string when there is no theme or it is the default theme, because
            // null?.IsDefault gives null and null == false is false. Only a non-default theme
            // stores its id as text.
            ActiveThemeId = loginResult.ActiveTheme?.IsDefault == false
                ? Convert.ToString(loginResult.ActiveTheme.Id)
                : string.Empty;
        }

        /// <summary>
        /// Unlike the other overload, this one also stores HasAnyArticlesInTheShop and
        /// BasemapStyle.
        /// </summary>
        public void Initialize(UserLoginResultOK loginResult)
        {
            CurrentUserId = loginResult.UserId;
            CurrentCredentialId = loginResult.CredentialId;
            CurrentLanguage = loginResult.Language;
            UserName = loginResult.UserName;
            SessionToken = loginResult.SessionToken;
            // The numeric privileges are cast straight to the enum without a range check, so an
            // unknown number is stored as it is.
            UserPrivileges = (UserPrivileges) loginResult.Privileges;
            HasSiteStatusProduct = loginResult.HasSiteStatusProduct;
            HasRoverStatusProduct = loginResult.HasRoverStatusProduct;
            HasXposRinexDataProduct = loginResult.HasXposRinexDataProduct;
            HasXposRinexDataBasicProduct = loginResult.HasXposRinexDataBasicProduct;
            HasXposCCKinematicProduct = loginResult.HasXposCCKinematicProduct;
            HasXposCCStaticProduct = loginResult.HasXposCCStaticProduct;
            HasXposCTransformProduct = loginResult.HasXposCTransformProduct;
            HasXposVRinexProduct = loginResult.HasXposVRinexProduct;
            HasNetworkProcessingStatusProduct = loginResult.HasNetworkProcessingStatusProduct;
            DistributionChannelId = loginResult.DistributionChannelId;
            DistributionChannelName = loginResult.DistributionChannelName;
            DealerId = loginResult.DealerId;
            DealerName = loginResult.DealerName;
            HasAnyArticlesInTheShop = loginResult.HasArticlesInShop;
            ActiveThemeId = loginResult.ActiveTheme?.IsDefault == false
                ? Convert.ToString(loginResult.ActiveTheme.Id)
                : string.Empty;
            // Stored as its int value through SetEnum, and read back with Default as the fallback.
            BasemapStyle = (BasemapStyle) loginResult.BasemapStyle;
        }

        public void Clear()
        {
            // Removes every key in the session, including keys this class does not define.
            _httpContextAccessor.HttpContext.Session.Clear();
        }
    }
}
