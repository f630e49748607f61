namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// The project instantiated event arguments
    /// </summary>
    public sealed class ProjectInstantiatedEventArgs : ProjectPerspectiveEventArgs
    {
        /// <summary>
        /// It holds no data beyond the base event arguments, so only the type itself tells
        /// listeners which event was raised.
        /// </summary>
        public ProjectInstantiatedEventArgs()
        {
        }
    }
}
