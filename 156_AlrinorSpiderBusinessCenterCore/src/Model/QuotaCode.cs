namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Byte-backed. Invalid is the default.
    /// </summary>
    public enum QuotaCode : byte
    {
        Invalid = 0,

        /// <summary>
        /// Quota is counted as connection time.
        /// </summary>
        ConnectionTime = 1,

        /// <summary>
        /// Overloaded
        /// 1. RINEX Quota
        /// 2. VRINEX Quota
        /// </summary>
        XposRinexAndVRinexEpochs = 2,
    }
}
