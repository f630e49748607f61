// Stands in for Caliburn.Micro: the logging hook (a log per type, silent until the host sets GetLog).
using System;

namespace Caliburn.Micro
{
    public interface ILog
    {
        void Info(string format, params object[] args);

        void Warn(string format, params object[] args);

        void Error(Exception exception);
    }

    public static class LogManager
    {
        public static Func<Type, ILog> GetLog = type => NullLog.Instance;

        private sealed class NullLog : ILog
        {
            public static readonly NullLog Instance = new NullLog();

            public void Info(string format, params object[] args) { }

            public void Warn(string format, params object[] args) { }

            public void Error(Exception exception) { }
        }
    }
}
