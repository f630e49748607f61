namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    #region Enum [WmtsOperationEncoding]

    /// <summary>
    /// 操作编码(名称)。
    /// </summary>
    public enum WmtsOperationEncoding
    {
        /// <summary>
        /// 未知。
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 键值对编码(Key-Value Pair)。
        /// </summary>
        KVP,

        /// <summary>
        /// 简单对象访问协议编码(Simple Object Access Protocol)。
        /// </summary>
        SOAP,

        /// <summary>
        /// 具象状态传输编码(REpresentational State Transfer)。
        /// </summary>
        RESTful
    }

    #endregion
}
