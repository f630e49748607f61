/*
 * Stores and queries device records (mobile phones, GNSS rovers and sensors tied to orders)
 * through Entity Framework Core, keeping per-device details as a small XML string in the Info
 * column. Every public method opens its own context with OpenContext(false), changes or reads
 * Device rows and saves before the context is disposed. Mobile and rover registration go through
 * UpdateDevice, which upserts one row per user and device type and hands back the previous Info,
 * so RegisterMobileDevice can compare stored and new unique ids and then switch on the Mobile
 * notification flag in a separate save. Counting and listing share CreateDevicesQuery, so page
 * contents and totals follow the same filters, while GetSortingColumn turns column keys into
 * property paths for ApplySort.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools;
using Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools.OrderSortOperators;
using Alrinor.Spider.BusinessCenter.Infrastructure.LocalizedStrings;
using Alrinor.Spider.BusinessCenter.Infrastructure.Mappings;
using Alrinor.Spider.BusinessCenter.Utils;
using Microsoft.EntityFrameworkCore;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    internal sealed class EFDevicesRepository : EFBaseRepository, IDevicesRepository
    {
        public EFDevicesRepository(
            ISbcDbContextProvider sbcContextProvider,
            IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {
        }

        /// <summary>
        /// Upserts the user's mobile device row, then enables the Mobile channel when the user had
        /// no mobile row before (or its Info was empty), or when both stored and new unique ids are
        /// non-empty and differ ordinally. For example, stored "A" and new "B" enables it, while
        /// stored "A" and new "A" does not. Stored Info without a uniqueId attribute gives a null
        /// id, so nothing is enabled. The device save commits before the preference save, because
        /// each runs in its own context.
        /// </summary>
        void IDevicesRepository.RegisterMobileDevice(int userId, int credentialId, MobileRegisterModel model)
        {
            // The XML is built before any database work, so a null model field makes the
            // XAttribute constructor throw before anything is written.
            var existingInfoXml = UpdateDevice(userId, DeviceType.Mobile, model.NotificationDeviceIdToken, GetMobileDeviceXml(model).ToString());
            var existingUniqueId = GetMobileDeviceUniqueId(existingInfoXml);
            if (string.IsNullOrEmpty(existingInfoXml) || (!string.IsNullOrEmpty(existingUniqueId) && !string.IsNullOrEmpty(model.UniqueDeviceIdToken) && !existingUniqueId.Equals(model.UniqueDeviceIdToken, StringComparison.Ordinal)))
            {
                EnableMobileNotificationChannel(credentialId);
            }
        }

        /// <summary>
        /// Returns null when no sensor is linked to an order with this number. If several are
        /// linked, the first one is returned.
        /// </summary>
        Device IDevicesRepository.GetAlrinorSensorDeviceByOrderNumber(string orderNumber)
        {
            using (var dbContext = OpenContext(false))
            {
                return dbContext.Devices.FirstOrDefault(d => d.DeviceType == DeviceType.AlrinorSensor && d.Order.OrderNumber == orderNumber);
            }
        }

        /// <summary>
        /// Upserts a sensor keyed by its device token. An existing row is moved to the given order
        /// and user, and its hardware id, serial number and Info are overwritten.
        /// </summary>
        void IDevicesRepository.RegisterAlrinorSensorDevice(int orderId, int? userId, string deviceToken, string hardwareId, string serialNumber)
        {
            using (var dbContext = OpenContext(false))
            {
                Device device = dbContext.Devices.FirstOrDefault(d => d.DeviceType == DeviceType.AlrinorSensor && d.DeviceToken == deviceToken);
                if (device == null)
                {
                    device = new Device { DeviceType = DeviceType.AlrinorSensor };
                    dbContext.Devices.Add(device);
                }
                device.OrderId = orderId;
                device.UserId = userId;
                // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss string. Because of this, the
                // text sort on LastUpdate is chronological, and the text filter can match parts of
                // a timestamp.
                device.LastUpdate = DateProvider.UtcNow.ToString("s");
                device.DeviceToken = deviceToken;
                device.AlrinorSensorHardwareId = hardwareId;
                device.AlrinorSensorSerialNumber = serialNumber;
                // Resets Info to a device element whose userAgent and userAgentComment are both
                // empty. UpdateUserAgentStringForAlrinorSensor later fills these in place.
                device.Info = GetRoverDeviceXml(string.Empty).ToString();

                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Gives every sensor whose order number appears in the list to one user. Contains on the
        /// list becomes a set test in the query. Order numbers with no sensor are skipped without
        /// error.
        /// </summary>
        void IDevicesRepository.AssignAlrinorSensorDevices(IList<string> orderNumbers, int userId)
        {
            using (var dbContext = OpenContext(false))
            {
                var devices = dbContext.Devices.Where(d => d.DeviceType == DeviceType.AlrinorSensor && orderNumbers.Contains(d.Order.OrderNumber)).ToArray();
                if (devices.Length == 0)
                {
                    return;
                }
                foreach (var device in devices)
                {
                    device.UserId = userId;
                    device.LastUpdate = DateProvider.UtcNow.ToString("s");
                }
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Detaches the sensor from its order and user but keeps the row. A sensor that has no
        /// order is left as is, and its LastUpdate does not change.
        /// </summary>
        void IDevicesRepository.UnregisterAlrinorSensorDevice(string orderNumber)
        {
            using (var dbContext = OpenContext(false))
            {
                Device device = dbContext.Devices.FirstOrDefault(d => d.DeviceType == DeviceType.AlrinorSensor && d.Order.OrderNumber == orderNumber);
                if (device == null || !device.OrderId.HasValue)
                {
                    return;
                }
                device.UserId = null;
                device.OrderId = null;
                device.LastUpdate = DateProvider.UtcNow.ToString("s");
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes the row outright rather than clearing its token. Nothing happens when no mobile
        /// device has this token.
        /// </summary>
        void IDevicesRepository.UnregisterMobileDevice(string mobileDeviceToken)
        {
            using (var dbContext = OpenContext(false))
            {
                var existingDevice = dbContext.Devices.FirstOrDefault(x => x.DeviceType == DeviceType.Mobile && x.DeviceToken == mobileDeviceToken);
                if (existingDevice != null)
                {
                    dbContext.Devices.Remove(existingDevice);
                    dbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// SingleOrDefault throws if two mobile rows share the old token. The token is swapped in
        /// place, so the row's user and Info stay unchanged.
        /// </summary>
        void IDevicesRepository.UpdateMobileDeviceRegistration(string oldMobileDeviceToken, string newMobileDeviceToken)
        {
            using (var dbContext = OpenContext(false))
            {
                var device = dbContext.Devices.SingleOrDefault(x => x.DeviceType == DeviceType.Mobile && x.DeviceToken == oldMobileDeviceToken);
                if (device != null)
                {
                    device.DeviceToken = newMobileDeviceToken;
                    device.LastUpdate = DateProvider.UtcNow.ToString("s");
                    dbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Upserts the user's rover row with a null token, so an existing token is kept and a new
        /// row starts with none. The previous Info that is returned is not used here.
        /// </summary>
        void IDevicesRepository.UpdateUserAgentStringForUser(int userId, string userAgentString)
        {
            UpdateDevice(userId, DeviceType.GNSSRover, null, GetRoverDeviceXml(userAgentString).ToString());
        }

        /// <summary>
        /// Looks the device up by Id alone, whatever its type. XElement.Parse throws if the stored
        /// Info is null or not XML. Any other attributes in Info are kept, and only the two agent
        /// attributes are replaced.
        /// </summary>
        void IDevicesRepository.UpdateUserAgentStringForAlrinorSensor(int deviceId, string userAgentString)
        {
            using (var dbContext = OpenContext(false))
            {
                var device = dbContext.Devices.FirstOrDefault(x => x.Id == deviceId);
                if (device == null)
                {
                    return;
                }
                device.LastUpdate = DateProvider.UtcNow.ToString("s");
                device.Info = UpdateRoverUserAgent(device.Info, userAgentString).ToString();
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Groups recipients' tokened mobile devices by the platform recognised from each device's
        /// user agent, with each entry holding (userId, token). The first ToArray runs the query,
        /// and platform recognition then runs in memory. For example, recipients [1,2,3], where
        /// user 1 has an iOS token A and an Android token B, give iOS:[(1,A)], Android:[(1,B)] and
        /// None:[(2,""),(3,"")].
        /// </summary>
        IDictionary<MobileDevicePlatform, Tuple<int, string>[]> IDevicesRepository.GetUsersMobileDeviceTokens(int[] recipients)
        {
            using (var dbContext = OpenContext(false))
            {
                var mobileDevices =
                    (from x in dbContext.Devices
                     where x.DeviceType == DeviceType.Mobile && recipients.Contains(x.User.Id) && null != x.DeviceToken
                     select new { mobileTokenId = x.DeviceToken, userId = x.User.Id, userAgent = x.UserAgent }).ToArray().
                        Select(x => Tuple.Create(x.userId, x.mobileTokenId, x.userAgent)).ToArray();
                var result = mobileDevices.Select(x => new KeyValuePair<MobileDevicePlatform, Tuple<int, string>>(x.Item3.RecognizePlatformFromToken(), new Tuple<int, string>(x.Item1, x.Item2))).GroupBy(x => x.Key, x => x.Value).ToDictionary(x => x.Key, x => x.ToArray());
                // Recipients with no tokened mobile device are listed here with an empty token.
                // This overwrites any None group built above, and Except also
                // drops duplicate recipient ids.
                result[MobileDevicePlatform.None] = recipients.Except(mobileDevices.Select(x => x.Item1)).Select(x => Tuple.Create(x, string.Empty)).ToArray();
                return result;
            }
        }

        /// <summary>
        /// Uses the same filtered query as GetDevices but without sorting or paging, so it gives
        /// the total that the pages are taken from.
        /// </summary>
        int IDevicesRepository.GetDevicesCount(
            string language,
            QueryDetails queryDetails,
            int? distributionChannelId,
            int filterByDeviceTypeId,
            int filterByMobileDeviceTypeId)
        {
            using (var dbContext = OpenContext(false))
            {
                var query = CreateDevicesQuery(dbContext, language, queryDetails, distributionChannelId, filterByDeviceTypeId, filterByMobileDeviceTypeId);
                return query.Count();
            }
        }

        /// <summary>
        /// Sorts by the property path from GetSortingColumn and pages the result in the database.
        /// AsEnumerable then makes AssignModelProperties run in memory on each loaded entity.
        /// </summary>
        IList<Device> IDevicesRepository.GetDevices(
            string language,
            QueryDetails queryDetails,
            int? distributionChannelId,
            int filterByDeviceTypeId,
            int filterByMobileDeviceTypeId)
        {
            using (var dbContext = OpenContext(false))
            {
                var query = CreateDevicesQuery(dbContext, language, queryDetails, distributionChannelId, filterByDeviceTypeId, filterByMobileDeviceTypeId);
                var orderBy = queryDetails.OrderBy;
                return
                    query.ApplySort(GetSortingColumn(orderBy), queryDetails.OrderAscending)
                         .ApplyPaging(queryDetails)
                         .AsEnumerable()
                         .Select(device => device.AssignModelProperties())
                         .ToList();
            }
        }

        /// <summary>
        /// Counts mobile devices whose upper-cased user agent contains "IOS" or "ANDROID". An agent
        /// holding both is counted under both keys, and any other agent is counted under neither.
        /// The result always has exactly these two keys.
        /// </summary>
        Dictionary<MobileDevicePlatform, int> IDevicesRepository.GetConnectedPhoneTypesCount()
        {
            using (var dbContext = OpenContext(false))
            {
                var results = new Dictionary<MobileDevicePlatform, int>();
                results.Add(MobileDevicePlatform.iOS, dbContext.Devices.Count(p => p.UserAgent != null && p.DeviceType == DeviceType.Mobile && p.UserAgent.ToUpper().Contains("IOS")));
                results.Add(MobileDevicePlatform.Android, dbContext.Devices.Count(p => p.UserAgent != null && p.DeviceType == DeviceType.Mobile && p.UserAgent.ToUpper().Contains("ANDROID")));
                return results;
            }
        }

        /// <summary>
        /// Groups rovers by their exact user agent string, with the largest groups first and ties
        /// ordered by agent text. A takeTopCount of zero or less returns every group. For example,
        /// agents X×3, Y×3 and Z×1 with takeTopCount 2 give {X:3, Y:3}.
        /// </summary>
        Dictionary<string, int> IDevicesRepository.GetConnectedRoverTypesCount(int takeTopCount)
        {
            using (var dbContext = OpenContext(false))
            {
                var devices = dbContext.Devices.Where(x => x.UserAgent != null && x.DeviceType == DeviceType.GNSSRover).GroupBy(x => x.UserAgent).Select(x => new { x.Key, Count = x.Count() }).OrderByDescending(x => x.Count).ThenBy(x => x.Key);
                return takeTopCount > 0
                           ? devices.Take(takeTopCount).ToDictionary(c => c.Key, c => c.Count)
                           : devices.ToDictionary(c => c.Key, c => c.Count);
            }
        }

        /// <summary>
        /// Keeps the other channel bits stored in the NotificationChannels preference and ORs in
        /// Mobile. A missing row is created with Mobile alone. SingleOrDefault throws on duplicate
        /// rows for one credential, and int.Parse throws when the stored value is not an
        /// invariant-culture integer.
        /// </summary>
        private void EnableMobileNotificationChannel(int credentialId)
        {
            const string preferenceKey = "NotificationChannels";
            using (var dbContext = OpenContext(false))
            {
                var preferences = dbContext.UserPreferences.SingleOrDefault(x => credentialId == x.CredentialId && preferenceKey == x.Key);
                if (preferences == null)
                {
                    // A new preference row holds only the Mobile flag.
                    string value = ((int)NotificationChannels.Mobile).ToString(CultureInfo.InvariantCulture);
                    preferences = new UserPreferences
                    {
                        CredentialId = credentialId,
                        Key = preferenceKey,
                        Value = value
                    };
                    dbContext.UserPreferences.Add(preferences);
                }
                else
                {
                    NotificationChannels channels = (NotificationChannels)int.Parse(preferences.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
                    channels |= NotificationChannels.Mobile;
                    preferences.Value = ((int)channels).ToString(CultureInfo.InvariantCulture);
                }
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Upserts the first row for this user and device type. Users.Single throws when the user
        /// does not exist. It returns the previous Info, or null when a new row was added, and
        /// callers use that null to tell a first registration apart. A null deviceToken keeps the
        /// existing token.
        /// </summary>
        private string UpdateDevice(int userId, DeviceType deviceType, string deviceToken, string deviceInfo)
        {
            using (var dbContext = OpenContext(false))
            {
                var originalDeviceInfo = (string) null;
                Device existingDevice = dbContext.Devices.FirstOrDefault(x => x.User.Id == userId
                                                                              && x.DeviceType == deviceType);
                if (existingDevice == null)
                {
                    var user = dbContext.Users.Single(x => x.Id == userId);
                    dbContext.Devices.Add(new Device
                    {
                        Info = deviceInfo,
                        DeviceType = deviceType,
                        User = user,
                        DeviceToken = deviceToken,
                        LastUpdate = DateProvider.UtcNow.ToString("s")
                    });
                }
                else
                {
                    originalDeviceInfo = existingDevice.Info;
                    existingDevice.Info = deviceInfo;
                    if (deviceToken != null)
                    {
                        existingDevice.DeviceToken = deviceToken;
                    }
                    existingDevice.LastUpdate = DateProvider.UtcNow.ToString("s");
                }
                dbContext.SaveChanges();
                return originalDeviceInfo;
            }

        }

        /// <summary>
        /// XAttribute rejects null values, so the unique id, app version, user agent and remote IP
        /// must all be non-null.
        /// </summary>
        private static XElement GetMobileDeviceXml(MobileRegisterModel model)
        {
            //<device uniqueId = '9ADDE37A-66661-445352E5-F99A3454E65' appVersion = '0.0.1' userAgent</device>
            var result = new XElement("device",
                new XAttribute("uniqueId", model.UniqueDeviceIdToken),
                new XAttribute("appVersion", model.AppVersion),
                new XAttribute("userAgent", model.UserAgent),
                new XAttribute("remoteIP", model.RemoteIp));
            return result;
        }

        /// <summary>
        /// Splits the new agent with GetRoverDeviceXml and writes both parts onto the parsed
        /// existing element, leaving its other attributes as they were.
        /// </summary>
        private static XElement UpdateRoverUserAgent(string existingInfoXml, string userAgent)
        {
            var updatedModel = GetRoverDeviceXml(userAgent);
            var updatedInfoXml = XElement.Parse(existingInfoXml);
            updatedInfoXml.SetAttributeValue("userAgent", updatedModel.Attribute("userAgent")?.Value ?? "");
            updatedInfoXml.SetAttributeValue("userAgentComment", updatedModel.Attribute("userAgentComment")?.Value ?? "");
            return updatedInfoXml;
        }

        /// <summary>
        /// Splits at the first '|', '/', ',' or '\\'. The text before it becomes userAgent and
        /// everything after it becomes userAgentComment. For example, "ABC/1.2,x" gives "ABC" and
        /// "1.2,x", and "ABC|" gives "ABC" and "". A string with no separator is kept whole with an
        /// empty comment, and null is treated as empty.
        /// </summary>
        internal static XElement GetRoverDeviceXml(string userAgentString)
        {
            if (userAgentString == null) userAgentString = string.Empty;

            int idx = userAgentString.IndexOfAny(new[] { '|', '/', ',', '\\' });

            string uaPart1 = userAgentString;
            string uaPart2 = string.Empty;

            if ((idx > -1) && (idx < userAgentString.Length))
            {
                uaPart1 = userAgentString.Substring(0, idx);
                uaPart2 = userAgentString.Substring(idx + 1);
            }

            var result = new XElement("device",
                new XAttribute("userAgent", uaPart1),
                new XAttribute("userAgentComment", uaPart2));
            return result;
        }

        /// <summary>
        /// Returns null for null or empty info, or when the root has no uniqueId attribute.
        /// XDocument.Parse throws on text that is not well-formed XML.
        /// </summary>
        public static string GetMobileDeviceUniqueId(string info)
        {
            if (!string.IsNullOrEmpty(info))
            {
                var root = XDocument.Parse(info).Root;
                var uniqueId = root?.Attribute("uniqueId");
                if (uniqueId != null)
                {
                    return uniqueId.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches in reverse for device types and the allowed/blocked state: a filter that is part
        /// of a localized label selects that label's device types. "Allowed" keeps devices with a
        /// token and "blocked" keeps those without one, so a filter found in both labels matches
        /// every row. Name and email fields are compared upper-cased on both sides. Company, user
        /// agent, comment and timestamp use plain Contains, so their case handling depends on the
        /// database.
        /// </summary>
        private static Expression<Func<Device, bool>> BuildDeviceFilterExpression(string filterString, string language)
        {
            var deviceType = new List<DeviceType>();
            if (!string.IsNullOrEmpty(filterString))
            {
                if (LocalizedStrings.GetString("IDS_DEVICE_TYPE_ROVER", language).ContainsIgnoreCase(filterString)) deviceType.Add(DeviceType.GNSSRover);
                if (LocalizedStrings.GetString("IDS_DEVICE_TYPE_MOBILE", language).ContainsIgnoreCase(filterString)) deviceType.Add(DeviceType.Mobile);
                if (LocalizedStrings.GetString("IDS_DEVICE_TYPE_ALRINOR_SENSOR", language).ContainsIgnoreCase(filterString)) deviceType.Add(DeviceType.AlrinorSensor);
            }
            var yes = !string.IsNullOrEmpty(filterString) && LocalizedStrings.GetString("IDS_DEVICES_VIEW_ALLOWED_TOOLTIP", language).ContainsIgnoreCase(filterString);
            var no = !string.IsNullOrEmpty(filterString) && LocalizedStrings.GetString("IDS_DEVICES_VIEW_BLOCKED_TOOLTIP", language).ContainsIgnoreCase(filterString);
            Expression<Func<Device, bool>> expression =
                x =>
                    x.User.Credential.UserName.ToUpper().Contains(filterString.ToUpper())
                    || x.User.Credential.EmailAddress.ToUpper().Contains(filterString.ToUpper())
                    || x.User.Credential.FirstName.ToUpper().Contains(filterString.ToUpper())
                    || x.User.Credential.LastName.ToUpper().Contains(filterString.ToUpper())
                    || (x.User.Credential.Company.Name != null && x.User.Credential.Company.Name.Contains(filterString))
                    || deviceType.Contains(x.DeviceType)
                    || (x.UserAgent != null && x.UserAgent.Contains(filterString))
                    || x.UserAgentComment.Contains(filterString)
                    || (x.LastUpdate != null && x.LastUpdate.Contains(filterString))
                    || ((yes || no) && yes && x.DeviceToken != null)
                    || ((yes || no) && no && x.DeviceToken == null)
                    || (x.DeviceType == DeviceType.AlrinorSensor
                    && ((x.AlrinorSensorHardwareId != null && x.AlrinorSensorHardwareId.ToUpper().Contains(filterString))
                    || (x.AlrinorSensorSerialNumber != null && x.AlrinorSensorSerialNumber.ToUpper().Contains(filterString)))
                    );

            return expression;
        }

        /// <summary>
        /// The mobile platform filter wins when it is not -1. The device type filter applies only
        /// when the platform filter is -1, and the text filter only when both are -1, so
        /// FilterString is ignored whenever either id is set. Platform values outside the four
        /// handled cases throw NotImplementedException. The distribution channel filter is then
        /// added on top of whichever branch ran.
        /// </summary>
        private static IQueryable<Device> CreateDevicesQuery(SbcDbContext dbContext,
            string language,
            QueryDetails queryDetails,
            int? distributionChannelId,
            int filterByDeviceTypeId,
            int filterByMobileDeviceTypeId)
        {
            IQueryable<Device> devices;
            if (filterByMobileDeviceTypeId != -1)
            {
                string deviceTypeString;
                switch ((MobileDevicePlatform)filterByMobileDeviceTypeId)
                {
                    case MobileDevicePlatform.iOS: deviceTypeString = "IOS"; break;
                    case MobileDevicePlatform.Android: deviceTypeString = "ANDROID"; break;
                    case MobileDevicePlatform.Unknown: deviceTypeString = "Unknown"; break;
                    case MobileDevicePlatform.None: deviceTypeString = "None"; break;
                    default: throw new NotImplementedException("Unknown device type:" + ((MobileDevicePlatform)filterByMobileDeviceTypeId).ToString());
                }
                devices = dbContext.Devices.IncludeCompany().Where(p => p.UserAgent != null && p.DeviceType == DeviceType.Mobile && p.UserAgent.ToUpper().Contains(deviceTypeString));
            }
            else if (filterByDeviceTypeId == -1)
            {
                devices = dbContext.Devices.IncludeCompany().Where(BuildDeviceFilterExpression(queryDetails.FilterString, language));
            }
            else
            {
                devices = dbContext.Devices.IncludeCompany().Where(p => (int)p.DeviceType == filterByDeviceTypeId);
            }

            if (distributionChannelId.HasValue)
            {
                devices = devices.FilterByDcs(distributionChannelId.Value);
            }

            return devices;
        }

        /// <summary>
        /// Maps a column key to the property path that ApplySort uses. A null or unrecognised key
        /// falls back to sorting by user name.
        /// </summary>
        private static string GetSortingColumn(string orderBy)
        {
            switch (orderBy)
            {
                case "Company": return "User.Credential.Company.Name";
                case "Notification": return "DeviceToken";
                case "DeviceInfo": return "UserAgent";
                case "DeviceType": return "DeviceType";
                case "LastUpdateDateTime": return "LastUpdate";
                case "EmailAddress": return "User.Credential.EmailAddress";
                default: return "User.Credential.UserName";
            }
        }
    }
}
