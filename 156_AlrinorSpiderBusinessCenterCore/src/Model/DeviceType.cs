namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Describes the POI Message (CMR/RTCM) sender type.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// The Mobile Device.
        /// </summary>
        Mobile,

        /// <summary>
        /// The GNSS Rover.
        /// </summary>
        GNSSRover,

        /// <summary>
        /// The Alrinor Sensor.
        /// </summary>
        AlrinorSensor
    }
}
