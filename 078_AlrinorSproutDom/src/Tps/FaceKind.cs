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
        Measuring = 4,
        Transit = 5,
        Unknown = 6,
        Corrected = 7,
        Face1 = 8,
        Face2 = 9,
        FaceLeft = 10,
        FaceRight = 11,
        Face_1 = 12,
        Face_2 = 13,
        Both = 14
    }
}
