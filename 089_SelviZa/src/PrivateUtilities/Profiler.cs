/*
 * Holds a process-wide profiling switch, off until set, and a shared lock object that code in the
 * same assembly can synchronize on.
 */
namespace SelviZa.PrivateUtilities
{
    public static class Profiler
    {
        private static bool s_isEnabled;
        private static object s_lock;

        public static bool Enabled
        {
            get { return s_isEnabled; }
            set { s_isEnabled = value; }
        }

        static Profiler()
        {
            s_isEnabled = false;
            s_lock = new object();
        }

        internal static object LockObject
        {
            get { return s_lock; }
        }
    }
}
