namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    /// <summary>
    /// An entity that owns coordinate system definitions, the only valid owner of a transformation set.
    /// </summary>
    public interface ICoordinateSystem
    {
    }
}
