/*
 * Sends exceptions to a shared static list of ILogger instances, which callers fill through
 * Loggers. Both SyroNo construction and the exceptions' Log methods end in the internal Log, which
 * passes each logger a reason.
 */
using System;
using System.Collections.Generic;

namespace SelviZa.Exceptions
{
  /// <summary>
  /// This class is central point of control for all LGEx logging.
  /// </summary>
  public static class LGExceptionLogging
  {
    /// <summary>
    /// Reasons for logging an exception.
    /// </summary>
    public enum LogReason
    {
      OnConstruct,

      OnLog,
    }

    /// <summary>
    /// Exposes the live list itself, so adding to or removing from it changes which loggers every
    /// later call reaches.
    /// </summary>
    public static ICollection<ILogger> Loggers
    {
      get { return mLoggers; }
    }

    internal static void Log( Exception e, LogReason reason )
    {
      string machineStackTrace = null;

      // An exception that has not been thrown has no StackTrace of its own, so construction-time
      // logging captures the current thread's stack instead. OnLog passes null.
      if ( reason == LogReason.OnConstruct )
        machineStackTrace = System.Environment.StackTrace;

      foreach ( ILogger logger in mLoggers )
        logger.LogException( e, reason, machineStackTrace );
    }

    /// <summary>
    /// Logs an exception using all instantiated loggers.
    /// </summary>
    public static void Log( Exception exceptionToLog )
    {
      Log( exceptionToLog, LGExceptionLogging.LogReason.OnLog );
    }

    private static List<ILogger> mLoggers = new List<ILogger>();
  }
}
