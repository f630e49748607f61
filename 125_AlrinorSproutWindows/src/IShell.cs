using Caliburn.Micro;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// The Shell interface
    /// </summary>
    public interface IShell
    {
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        void Initialize();
    }
}
