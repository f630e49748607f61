namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Marks data options that name the file they read or write.
    /// </summary>
    public interface IFileName
    {
    }
}
