using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Styles
{
    /// <summary>
    /// Assembly for Alrinor.Sprout.Windows.Styles.
    /// </summary>
    public abstract class Assembly
    {
        /// <summary>
        /// Registers services.
        /// </summary>
        public static void Initialize()
        {
            // One shared provider instance is registered, so its resource cache is kept for the
            // whole process.
            ServiceProvider.Current.RegisterExport<IStyleProvider>(new StyleProvider(), null);
        }
    }
}
