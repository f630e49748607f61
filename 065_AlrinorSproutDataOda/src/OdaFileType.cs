namespace Alrinor.Sprout.Data.Oda;

/// <summary>
///     定义Oda类文件类型的枚举。
/// </summary>
internal enum OdaFileType
{
    /// <summary>
    ///     Dxf文件。
    /// </summary>
    Dxf = 0,

    /// <summary>
    ///     Dwg文件。
    /// </summary>
    Dwg = 1,
}
