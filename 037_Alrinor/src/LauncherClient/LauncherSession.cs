using System;
using System.Collections.Concurrent;
using Alrinor.Sprout.Windows.Launcher;
using NLog;

namespace LauncherClient
{
    internal sealed partial class LauncherSession
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Process-wide cache so that every caller asking for the same key shares one session
        /// object.
        /// </summary>
        private static readonly ConcurrentDictionary<string, LauncherSession> Sessions = new ConcurrentDictionary<string, LauncherSession>();

        private readonly string _key;

        private readonly bool _isEnabled;

        public bool IsEnabled
        {
            get { return _isEnabled; }
        }

        public static LauncherSession GetForKey(string key)
        {
            // Under concurrent first calls for one key, CreateSession may run more than once, but
            // only one instance is stored and returned to all callers.
            return Sessions.GetOrAdd(key, CreateSession);
        }

        public int FetchSessionId()
        {
            try
            {
                return new InstancesCommunication().GetSessionId();
            }
            catch (Exception ex)
            {
                Logger.Error<Exception>(ex);
                // Any failure is logged and reported as -1, so callers must check for it rather
                // than catch.
                return -1;
            }
        }

        public void ForwardCommandLine(string[] args)
        {
            try
            {
                // A new InstancesCommunication is made on each call, and failures are logged and
                // swallowed, so the caller gets no signal.
                new InstancesCommunication().SendCommandLine(args);
            }
            catch (Exception ex)
            {
                Logger.Error<Exception>(ex);
            }
        }

        private static LauncherSession CreateSession(string key)
        {
            return new LauncherSession(key);
        }
    }
}
