namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    /// <summary>
    /// A flags enum that lets a notification choose one or more output channels.
    /// </summary>
    [Flags]
    public enum NotificationChannels
    {
        /// <summary>
        /// No channel at all. For testing and error cases.
        /// </summary>
        None = 0,

        /// <summary>
        /// Use email channel.
        /// </summary>
        Email = 1,

        /// <summary>
        /// Use mobile Push Notification channel.
        /// </summary>
        Mobile = 2,

        /// <summary>
        /// Use Rtcm Connectivity issue channel.
        /// </summary>
        Rtcm = 4,
    }
}
