namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// The telescope face a TPS observation was taken in.
    /// </summary>
    public enum FaceKind
    {
        Undefined = 0,
        One = 1,
        Two = 2,
        Mean = 3,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Measuring = 4
    }
}
