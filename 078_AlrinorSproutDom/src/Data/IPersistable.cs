namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Marks data options that are kept between sessions.
    /// </summary>
    public interface IPersistable
    {
    }
}
