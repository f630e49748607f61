/*
 * Describes a registered device with its owner, company, rover and sensor details, platform and
 * notification flag, plus optional links to a user and an order.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class Device
    {
        public int Id { get; set; }
        public DeviceType DeviceType { get; set; }
        public MobileDevicePlatform MobileDevicePlatform { get; set; }
        /// <summary>
        /// Nullable, so a device can exist without a user, whereas CompanyId is a plain int and
        /// always holds a value.
        /// </summary>
        public int? UserId { get; set; }
        public string UserName { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string DeviceInfo { get; set; }
        public bool Notification { get; set; }
        public DateTime? LastUpdateDateTime { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string RoverFirmware { get; set; }
        public string RoverSerialNo { get; set; }
        /// <summary>
        /// Sensor hardware id and serial number are each capped at 256 characters under
        /// DataAnnotations validation.
        /// </summary>
        [StringLength(256)]
        public string AlrinorSensorHardwareId { get; set; }
        [StringLength(256)]
        public string AlrinorSensorSerialNumber { get; set; }

        [NotForWcf]
        public string Info { get; set; }

        /// <summary>
        /// Capped at 1024 characters, the same limit as UserAgentComment.
        /// </summary>
        [NotForWcf]
        [StringLength(1024)]
        public string DeviceToken { get; set; }

        [NotForWcf]
        [StringLength(25)]
        public string LastUpdate { get; set; }

        [NotForWcf]
        [StringLength(256)]
        public string UserAgent { get; set; }

        [NotForWcf]
        [StringLength(1024)]
        public string UserAgentComment { get; set; }
        [NotForWcf]
        public User User { get; set; }

        /// <summary>
        /// Nullable id paired with the Order property below; null leaves the device without an
        /// order.
        /// </summary>
        [NotForWcf]
        public int? OrderId { get; set; }

        [NotForWcf]
        public Order Order { get; set; }
    }
}
