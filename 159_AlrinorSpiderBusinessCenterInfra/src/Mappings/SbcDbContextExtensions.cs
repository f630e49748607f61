/*
 * Holds helpers that several repositories share over SbcDbContext and its queries: finding the
 * default company, writing preferences, copying credentials, filling device fields, adding
 * includes, checking for duplicate names, filtering companies and detecting the platform. None of
 * them calls SaveChanges, so SavePreferences only stages its changes for the caller to save. The
 * query helpers return IQueryable, which EF Core turns into SQL only when it is enumerated.
 */
using System;
using System.Globalization;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Mappings
{
    /// <summary>
    /// Queries and updates that several repositories share.
    /// </summary>
    internal static class SbcDbContextExtensions
    {
        /// <summary>
        /// The default company is the first one stored.
        /// </summary>
        internal static Company GetDefaultCompany(this SbcDbContext context)
        {
            // Ordering by Id makes "first" the lowest id; with no companies at all, First throws
            // InvalidOperationException.
            return context.Company.OrderBy(c => c.Id).First();
        }

        /// <summary>
        /// Writes the given keys of the preferences into the credential's stored preference rows,
        /// adding rows that are missing.
        /// </summary>
        internal static void SavePreferences(this SbcDbContext context, Credential credential, UserPreferenceDto preferences, string[] keys)
        {
            // One query fetches the existing rows for all the keys, since Contains on the array
            // becomes a SQL IN list; the loop then matches them in memory.
            var stored = context.UserPreferences.Where(p => p.CredentialId == credential.Id && keys.Contains(p.Key)).ToList();
            foreach (var key in keys)
            {
                // An unknown key throws here, after rows for the earlier keys have already been
                // staged.
                var value = PreferenceValue(preferences, key);
                var storedPreference = stored.FirstOrDefault(p => p.Key == key);
                if (storedPreference == null)
                {
                    context.UserPreferences.Add(new UserPreferences { CredentialId = credential.Id, Key = key, Value = value });
                }
                else
                {
                    storedPreference.Value = value;
                    // Setting the state to Modified marks every column of the row for update on
                    // the next save.
                    context.Entry(storedPreference).State = EntityState.Modified;
                }
            }
        }

        private static string PreferenceValue(UserPreferenceDto preferences, string key)
        {
            switch (key)
            {
                // Stores the enum as its number, formatted with the invariant culture so the
                // digits do not depend on the server culture; e.g. 3 is stored as "3".
                case UserPreferenceDto.NotificationChannelsKey: return ((int)preferences.NotificationChannels).ToString(CultureInfo.InvariantCulture);
                // A null NtripCaster stores a null value for both the host name and the port.
                case UserPreferenceDto.NtripCasterHostNameKey: return preferences.NtripCaster?.HostName;
                case UserPreferenceDto.NtripCasterPortNoKey: return preferences.NtripCaster?.PortNo.ToString(CultureInfo.InvariantCulture);
                case UserPreferenceDto.DashboardPanelOrderKey: return preferences.DashboardPanelOrder;
                case UserPreferenceDto.RealTimeLayersKey: return preferences.RealTimeLayers;
                case UserPreferenceDto.RealTimeClusterLayersKey: return preferences.RealTimeClusterLayers;
                case UserPreferenceDto.RealTimeCellLayersKey: return preferences.RealTimeCellLayers;
                case UserPreferenceDto.SiteMapLayersKey: return preferences.SiteMapLayers;
                case UserPreferenceDto.LastXposPositionKey: return preferences.LastXposPosition;
                case UserPreferenceDto.BasemapStyleKey: return preferences.BasemapStyle.ToString(CultureInfo.InvariantCulture);
                default: throw new ArgumentOutOfRangeException(nameof(key), key, "Not a preference key.");
            }
        }

        /// <summary>
        /// A copy for callers, with its company; a lock that has ended by now is shown as none.
        /// </summary>
        internal static Credential ToModel(this Credential credential, DateTime now)
        {
            // A null credential gives null, so callers can pass a lookup result straight in.
            if (credential == null)
            {
                return null;
            }

            // UnlockDate keeps its value only while it lies after now; an unlock time five minutes
            // before now, or a null one, becomes null, because a lifted comparison with null is
            // false.
            return new Credential
            {
                Id = credential.Id,
                UserName = credential.UserName,
                Password = credential.Password,
                NtripUserName = credential.NtripUserName,
                NtripPassword = credential.NtripPassword,
                FirstName = credential.FirstName,
                LastName = credential.LastName,
                JobTitle = credential.JobTitle,
                MobilePhone = credential.MobilePhone,
                EmailAddress = credential.EmailAddress,
                CompanyId = credential.CompanyId,
                Company = credential.Company.ToModel(),
                LastFailedLogin = credential.LastFailedLogin,
                LastSuccessfulLogin = credential.LastSuccessfulLogin,
                UnlockDate = credential.UnlockDate > now ? credential.UnlockDate : null,
                FailedLoginCount = credential.FailedLoginCount,
                CredentialType = credential.CredentialType,
                DefaultLanguage = credential.DefaultLanguage,
                Picture = credential.Picture,
                LastKnownSessionToken = credential.LastKnownSessionToken,
                Preferences = credential.Preferences,
                SsoUserDetails = credential.SsoUserDetails,
                SsoStatus = credential.SsoStatus,
                LastUpdated = credential.LastUpdated
            };
        }

        /// <summary>
        /// Fills the user, company and contact fields that a device carries from its user's
        /// credential.
        /// </summary>
        internal static Device AssignModelProperties(this Device device)
        {
            // The same device is changed and returned; without a loaded user credential the user
            // and company fields keep what they had.
            var credential = device.User?.Credential;
            if (credential != null)
            {
                device.UserName = credential.UserName;
                device.EmailAddress = credential.EmailAddress;
                device.FirstName = credential.FirstName;
                device.LastName = credential.LastName;
                device.CompanyId = credential.CompanyId;
                device.CompanyName = credential.Company?.Name;
            }

            // UserId is set even without a credential and is null when User was not loaded.
            device.UserId = device.User?.Id;
            return device;
        }

        internal static IQueryable<Credential> IncludeProperties(this IQueryable<Credential> credentials)
        {
            // Loads company, preferences, SSO details and user in the same query, so ToModel and
            // later code find them filled.
            return credentials
                .Include(c => c.Company)
                .Include(c => c.Preferences)
                .Include(c => c.SsoUserDetails)
                .Include(c => c.User);
        }

        /// <summary>
        /// True when another credential already uses the user name, compared without case.
        /// </summary>
        internal static bool HasAnyDuplicates(this IQueryable<Credential> credentials, string userName)
        {
            // userName must not be null, since ToUpper on null throws; both sides are uppercased
            // so the match ignores case whatever the database collation is.
            var upperName = userName.ToUpper();
            return credentials.Any(c => c.UserName.ToUpper() == upperName);
        }

        internal static IQueryable<Device> IncludeCompany(this IQueryable<Device> devices)
        {
            // Loads user, credential and company, the chain that AssignModelProperties reads.
            return devices.Include(d => d.User).ThenInclude(u => u.Credential).ThenInclude(c => c.Company);
        }

        /// <summary>
        /// Devices of users in the given distribution channel.
        /// </summary>
        internal static IQueryable<Device> FilterByDcs(this IQueryable<Device> devices, int distributionChannelId)
        {
            return devices.Where(d => d.User.DistributionChannelId == distributionChannelId);
        }

        /// <summary>
        /// Company names or numbers that contain the filter text; no filter keeps all.
        /// </summary>
        internal static IQueryable<Company> ApplyFilter(this IQueryable<Company> companies, string filterString)
        {
            if (string.IsNullOrEmpty(filterString))
            {
                return companies;
            }

            // EF Core turns Contains into a SQL substring match, so case handling follows the
            // database collation.
            return companies.Where(c => c.Name.Contains(filterString) || c.Number.Contains(filterString));
        }

        /// <summary>
        /// Reads the platform from a device's user agent.
        /// </summary>
        internal static MobileDevicePlatform RecognizePlatformFromToken(this string userAgent)
        {
            if (string.IsNullOrEmpty(userAgent))
            {
                return MobileDevicePlatform.Unknown;
            }

            // Android is checked first; e.g. "Mozilla/5.0 (Linux; Android 13)" gives Android, and
            // an agent containing "iOS" but not "Android" gives iOS.
            var upper = userAgent.ToUpperInvariant();
            if (upper.Contains("ANDROID"))
            {
                return MobileDevicePlatform.Android;
            }

            return upper.Contains("IOS") ? MobileDevicePlatform.iOS : MobileDevicePlatform.Unknown;
        }
    }
}
