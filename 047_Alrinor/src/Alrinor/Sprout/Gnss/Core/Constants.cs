using System;

namespace Alrinor.Sprout.Gnss.Core
{
    /// <summary>
    /// Time windows per satellite system for navigation-message interpolation. GPS and Galileo
    /// allow 3 h, BeiDou and QZSS 2 h, GLONASS 0.5 h, precise 1 day, almanac 30 days and iono/UTC 7
    /// days. The merge interval of 30 min is the gap beyond which the preference rule applies.
    /// </summary>
    internal static class Constants
    {
        // Import
        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsEphGPS = TimeSpan.FromHours(3);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsEphGLO = TimeSpan.FromHours(0.5);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsEphGAL = TimeSpan.FromHours(3);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsEphBDS = TimeSpan.FromHours(2);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsEphQZSS = TimeSpan.FromHours(2);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsEphPrecise = TimeSpan.FromDays(1);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsEphAlmanac = TimeSpan.FromDays(30);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsIonoUtc = TimeSpan.FromDays(7);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsGlobalRegional = TimeSpan.FromHours(2);

        /// <summary>
        /// Parameter for interpolation of navigation messages in ppi_obs_add/ppi_obs_nam_add to determine which gets preference 
        /// between two messages if there is a gap of more than 30 min. between them
        /// </summary>
        static public readonly TimeSpan EpsMergeInterval = TimeSpan.FromMinutes(30);
    }
}
