namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Contains result of XPOS Rinex request.
    /// </summary>
    public enum XposRinexRequestType
    {
        /// <summary>
        /// Invalid rinex request type.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Basic rinex request type.
        /// </summary>
        Basic = 1,

        /// <summary>
        /// Concatenated rinex request type.
        /// </summary>
        Concatenated = 2,

        /// <summary>
        /// Virtual rinex request type.
        /// </summary>
        Virtual = 3
    }
}
