using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    /// <summary>
    /// Provides methods for working with devices.
    /// </summary>
    public interface IDevicesRepository
    {
        /// <summary>
        /// Registers mobile device
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="credentialId">Credential ID</param>
        /// <param name="model">Input data</param>
        /// <exception cref="DatabaseQueryExecutionException">When there is error with database operation</exception>
        void RegisterMobileDevice(int userId, int credentialId, MobileRegisterModel model);

        /// <summary>
        /// Unregisters mobile device
        /// </summary>
        /// <param name="mobileDeviceToken">Mobile device token</param>
        /// <exception cref="DatabaseQueryExecutionException">When there is error with database operation</exception>
        void UnregisterMobileDevice(string mobileDeviceToken);

        /// <summary>
        /// Updates mobile device registration when APNS push returned exception
        /// </summary>
        /// <param name="oldMobileDeviceToken">Old mobile device token</param>
        /// <param name="newMobileDeviceToken">New mobile device token</param>
        /// <exception cref="DatabaseQueryExecutionException">When there is error with database operation</exception>
        void UpdateMobileDeviceRegistration(string oldMobileDeviceToken, string newMobileDeviceToken);

        /// <summary>
        /// Get devices for cloud message registration.
        /// </summary>
        /// <param name="recipients">List of user ids</param>
        /// <returns>Read-only device collection for each platform separately</returns>
        /// <exception cref="DatabaseQueryExecutionException">When there is error with database operation</exception>
        IDictionary<MobileDevicePlatform, System.Tuple<int, string>[]> GetUsersMobileDeviceTokens(int[] recipients);

        /// <summary>
        /// Registers Alrinor Sensor device
        /// </summary>
        /// <param name="orderId">Order ID</param>
        /// <param name="userId">User ID</param>
        /// <param name="deviceToken">Device token</param>
        /// <param name="hardwareId">Hardware ID</param>
        /// <param name="serialNumber">Serial number</param>
        void RegisterAlrinorSensorDevice(int orderId, int? userId, string deviceToken, string hardwareId, string serialNumber);
        
        /// <summary>
        /// Bulk assigns Alrinor Sensor devices AKA order numbers
        /// </summary>
        /// <param name="orderNumbers">List of order numbers</param>
        /// <param name="userId">User ID</param>
        void AssignAlrinorSensorDevices(IList<string> orderNumbers, int userId);

        /// <summary>
        /// Unregisters Alrinor Sensor device
        /// </summary>
        /// <param name="orderNumber">Order number</param>
        void UnregisterAlrinorSensorDevice(string orderNumber);

        /// <summary>
        /// Updates users's user agent string for most recent edit-date entry.
        /// </summary>
        /// <param name="userId">User ID</param>
        /// <param name="userAgentString">User agent string</param>
        void UpdateUserAgentStringForUser(int userId, string userAgentString);

        /// <summary>
        /// Updates device's user agent string for most recente edit-date entry.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="userAgentString">User agent string</param>
        void UpdateUserAgentStringForAlrinorSensor(int deviceId, string userAgentString);

        /// <summary>
        /// Gets the number of devices (client devices) filtered by query details and equipment type
        /// </summary>
        /// <param name="language">Language for resources</param>
        /// <param name="queryDetails">Query details <see cref="QueryDetails" /></param>
        /// <param name="distributionChannelId">Id of the distribution channel</param>
        /// <param name="filterByDeviceTypeId">Filter by type id</param>
        /// <param name="filterByMobileDeviceTypeId">Filter by mobile device type id</param>
        /// <returns>Devices</returns>
        int GetDevicesCount(string language, QueryDetails queryDetails, int? distributionChannelId, int filterByDeviceTypeId = -1, int filterByMobileDeviceTypeId = -1);

        /// <summary>
        /// Gets the devices (client devices) filtered by query details and equipment type
        /// </summary>
        /// <param name="language">Language for resources</param>
        /// <param name="queryDetails">Query details <see cref="QueryDetails" /></param>
        /// <param name="distributionChannelId">Id of the distribution channel</param>
        /// <param name="filterByDeviceTypeId">Filter by type id</param>
        /// <param name="filterByMobileDeviceTypeId">Filter by mobile device type id</param>
        /// <returns>Devices</returns>
        IList<Device> GetDevices(string language, QueryDetails queryDetails, int? distributionChannelId, int filterByDeviceTypeId = -1, int filterByMobileDeviceTypeId = -1);

        /// <summary>
        /// Gets the number of devices with various mobile device platform
        /// </summary>
        /// <returns>Number of devices with various mobile device platform</returns>
        Dictionary<MobileDevicePlatform, int> GetConnectedPhoneTypesCount();

        /// <summary>
        /// Gets the number of devices with various mobile device platform
        /// </summary>
        /// <returns>Number of devices with various types of connected Rovers</returns>
        Dictionary<string, int> GetConnectedRoverTypesCount(int takeTopCount = 0);

        /// <summary>
        /// Gets Alrinor Sensor device by a order number
        /// </summary>
        /// <param name="orderNumber">Order number</param>
        /// <returns>Device</returns>
        Device GetAlrinorSensorDeviceByOrderNumber(string orderNumber);
    }
}
