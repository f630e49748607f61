/*
 * Data contract for a device. It holds its type and mobile platform (enums sent as ints), the
 * owning user and company, a notification flag, the last update time, and rover and sensor
 * identifiers.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class Device
    {
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// The setter casts with no range check, so any int is kept as a DeviceType value.
        /// </summary>
        [DataMember]
        public int DeviceTypeNumeric
        {
            get { return (int)this.DeviceType; }
            set { this.DeviceType = (DeviceType)value; }
        }

        [IgnoreDataMember]
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// The same unchecked wrapper pattern, here for MobileDevicePlatform.
        /// </summary>
        [DataMember]
        public int MobileDevicePlatformNumeric
        {
            get { return (int)this.MobileDevicePlatform; }
            set { this.MobileDevicePlatform = (MobileDevicePlatform)value; }
        }

        [IgnoreDataMember]
        public MobileDevicePlatform MobileDevicePlatform { get; set; }

        /// <summary>
        /// Nullable, so a device can carry no user id. CompanyId below is a plain int and is 0 when
        /// unset.
        /// </summary>
        [DataMember]
        public int? UserId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public int CompanyId { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string DeviceInfo { get; set; }

        [DataMember]
        public bool Notification { get; set; }

        /// <summary>
        /// Nullable; it stays null when no update time is supplied.
        /// </summary>
        [DataMember]
        public DateTime? LastUpdateDateTime { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember] 
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string RoverFirmware { get; set; }

        [DataMember]
        public string RoverSerialNo { get; set; }

        [DataMember]
        public string AlrinorSensorHardwareId { get; set; }

        [DataMember]
        public string AlrinorSensorSerialNumber { get; set; }
    }
}
