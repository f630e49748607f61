/*
 * Defines a WPF application class that adds nothing to the base Application.
 */
namespace Alrinor.Setup.Infinity.Mba.UI
{
    public class App : System.Windows.Application {
        /// <summary>
        /// Empty constructor; all setup comes from the base Application constructor.
        /// </summary>
        public App() { }
    }
} 
