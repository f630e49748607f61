/*
 * Routes log messages through a static, lock-guarded list of ILogWriter sinks added with
 * AddLogWriter; until a writer is added, messages go nowhere. LogMethod builds a line naming the
 * calling method, the thread and whether it runs on the WPF dispatcher, then dumps each argument.
 * WixEngineLogWriter is one sink, passing entries to the WiX bootstrapper engine's log.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Text;
using System.Windows;
using System.Windows.Threading;

namespace Alrinor.Setup.Infinity.Mba
{
	public static class Logger
	{
		public static LogLevel LogLevelDefault { get; set; } = LogLevel.Standard;

		/// <summary>
		/// Guarded by logWritersSync both when adding and when iterating, so a writer added from
		/// another thread cannot disturb a loop in progress.
		/// </summary>
		private static List<ILogWriter> logWriters = new List<ILogWriter>();

		private static object logWritersSync = new object();

		public static void AddLogWriter(ILogWriter logWriter)
		{
			lock (logWritersSync)
			{
				logWriters.Add(logWriter);
			}
		}

		public static void Debug(string message)
		{
			Log(LogLevel.Debug, message);
		}

		public static void Error(string message)
		{
			Log(LogLevel.Error, message);
		}

		public static void Log(LogLevel logLevel, string message)
		{
			lock (logWritersSync)
			{
				// Writers run in the order they were added, with the lock held, so another thread
				// logging at the same time waits until every writer has finished.
				foreach (ILogWriter writer in logWriters)
				{
					writer.WriteLogEntry(logLevel, message);
				}
			}
		}

		public static void Log(string message)
		{
			Log(LogLevelDefault, message);
		}

		[DebuggerStepThrough]
		public static void LogMethod(params object[] args)
		{
			try
			{
				// The trace is captured here so that frame 1 in GetLogMethodMessage is the method
				// that called LogMethod, not LogMethod itself.
				var logMethodMessage = GetLogMethodMessage(new StackTrace(), args);
				Log(LogLevelDefault, logMethodMessage);
			}
			catch (Exception e)
			{
				Log(LogLevel.Error, string.Format("Failed to log method: {0}", e));
			}
		}

		private static void AppendArgumentString(StringBuilder builder, int argumentIndex, object argument)
		{
			var type = argument.GetType();
			builder.AppendLine();
			builder.Append(string.Format("\targ[{0}]:{1}", argumentIndex, type.Name));
			if (type.IsEnum || type.IsPrimitive)
			{
				builder.AppendLine();
				var typeValue = type.IsEnum ? type.GetEnumName(argument) : argument?.ToString();
				builder.Append("\t\t" + typeValue);
			}
			else
			{
				// Indexers are skipped because GetValue needs index arguments for them; a string
				// argument "abc", for example, lists only "Length: 3".
				var properties = type.GetProperties(BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0);
				foreach (var prop in properties)
				{
					builder.AppendLine();
					builder.Append(string.Format("\t\t{0}: {1}", prop.Name, prop.GetValue(argument)));
				}
			}
		}

		private static string GetLogMethodMessage(StackTrace trace, params object[] args)
		{
			MethodBase currentMethod = trace.GetFrame(1).GetMethod();
			// ?? binds tighter than ?:, so with no Application or dispatcher the suffix is empty
			// and the line reads like "Ns.Type.Method (Thread: 4)".
			string dispatcherInfo = Application.Current?.Dispatcher?.CheckAccess() ?? false ? " / Dispatcher" : string.Empty;
			StringBuilder builder = new StringBuilder();
			builder.Append(string.Format("{0}.{1} (Thread: {2}{3})", currentMethod.DeclaringType, currentMethod.Name, Thread.CurrentThread.ManagedThreadId, dispatcherInfo));

			if (args is null)
			{
				return builder.ToString();
			}

			for (int i = 0; i < args.Length; i++)
			{
				AppendArgumentString(builder, i, args[i]);
			}
			return builder.ToString();
		}
	}

	internal class WixEngineLogWriter : ILogWriter
	{
		private readonly Engine wixEngine;

		public WixEngineLogWriter(Engine wixEngine)
		{
			this.wixEngine = wixEngine ?? throw new ArgumentNullException(nameof(wixEngine));
		}

		public void WriteLogEntry(LogLevel logLevel, string message)
		{
			wixEngine.Log(logLevel, message);
		}
	}
}
