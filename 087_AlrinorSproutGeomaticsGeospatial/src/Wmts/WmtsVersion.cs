namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    #region Enum [WmtsVersion]

    /// <summary>
    /// WMTS版本(枚举)。
    /// </summary>
    public enum WmtsVersion
    {
        /// <summary>
        /// 未知。
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 1.0.0。
        /// </summary>
        Version100,

        /// <summary>
        /// 1.0.1。
        /// </summary>
        Version101
    }

    #endregion
}
