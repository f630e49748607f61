namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines methods that should be available on a source view for a <see cref="LazyDetailBehavior"/>.
    /// </summary>
    public interface ILazyDetailSourceView
    {
        /// <summary>
        /// Called when lazy load details could be loaded asynchronously.
        /// </summary>
        /// <remarks>
        /// This method will be called in a background thread. Implementations must marschal
        /// to the UI thread if needed.
        /// </remarks>
        void OnLazyDetailLoaded();
    }
}
