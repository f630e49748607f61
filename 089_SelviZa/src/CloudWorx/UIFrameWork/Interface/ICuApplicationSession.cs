using System.Reflection;

namespace SelviZa.CloudWorx.UIFramework.Interface
{
    /// <summary>
    /// This is the only way you can getting a CuApplication instance.
    /// At first, you need to call Create, then use Global property to get the ApplicationSession.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ICuApplicationSession // must be a class
    {
        /// <summary>
        /// Holds the single application instance; Global is null until Create is called.
        /// </summary>
        static private CwApplication _TheApplication = null;
        public static ICuApplication Global { get { return _TheApplication; } }
        /// <summary>
        /// Each call replaces the previous instance.
        /// </summary>
        public static ICuApplication Create(string[] args)
        {
            _TheApplication = new CwApplication(args);

            return (ICuApplication)_TheApplication;
        }
    }
}
