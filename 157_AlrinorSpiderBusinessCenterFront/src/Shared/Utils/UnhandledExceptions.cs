/*
 * Logs an exception nothing caught at fatal level, naming the application, then flushes NLog so
 * buffered entries are written before the process ends. Configure may first replace the name from
 * "SBC:ApplicationName"; a null configuration or a missing key keeps "SBC".
 */
using System;
using Microsoft.Extensions.Configuration;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Utils
{
	/// <summary>
	/// Logs exceptions that nothing caught, before the process ends.
	/// </summary>
	public static class UnhandledExceptions
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		private static string _applicationName = "SBC";

		public static void Configure(IConfiguration configuration)
		{
			_applicationName = configuration?["SBC:ApplicationName"] ?? _applicationName;
		}

		public static void DomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Log.Fatal(e.ExceptionObject as Exception, $"Unhandled exception in {_applicationName} (terminating: {e.IsTerminating})");
			LogManager.Flush();
		}
	}
}
