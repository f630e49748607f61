namespace Alrinor.Sprout.Tools.Converter.Gsi
{
    /// <summary>
    /// The kind of data a GSI file holds: total station (TPS) or level lines.
    /// </summary>
    public enum GsiFileType
    {
        Tps,
        Level
    }
}
