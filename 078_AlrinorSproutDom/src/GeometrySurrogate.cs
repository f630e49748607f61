namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// A point that only stands for a geometry; it may not serve as a reference point (type constraints name it).
    /// </summary>
    public sealed class GeometrySurrogate
    {
    }
}
