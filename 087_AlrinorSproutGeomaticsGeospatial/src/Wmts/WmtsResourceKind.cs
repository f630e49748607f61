namespace Alrinor.Sprout.Geomatics.Geospatial.Wmts
{
    #region Enum [WmtsResourceKind]

    /// <summary>
    /// 资源类型(名称)。
    /// </summary>
    public enum WmtsResourceKind
    {
        /// <summary>
        /// 未定义。
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// 瓦片资源。
        /// </summary>
        Tile,

        /// <summary>
        /// 要素信息。
        /// </summary>
        FeatureInfo
    }

    #endregion
}
