namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// LogSizeStatus
    /// </summary>
    public enum LogSizeStatus
    {
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// 3 Month size cleanup
        /// </summary>
        ThreeMonths,

        /// <summary>
        /// 6 Month size cleanup
        /// </summary>
        SixMonths,

        /// <summary>
        /// 9 Month size cleanup
        /// </summary>
        NineMonths,

        /// <summary>
        /// 12 Month size cleanup
        /// </summary>
        TwelveMonths
    }
}
