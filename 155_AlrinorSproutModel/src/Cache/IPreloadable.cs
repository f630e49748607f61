namespace Alrinor.Sprout.Model.Cache
{
    /// <summary>
    /// Provides preloading of data.
    /// </summary>
    public interface IPreloadable
    {
        /// <summary>
        /// Preloads this instance.
        /// </summary>
        void Preload();
    }
}
