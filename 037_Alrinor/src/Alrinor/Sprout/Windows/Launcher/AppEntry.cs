/*
 * Starts the process by logging platform details and optionally starting JIT profiling, then picks
 * one of three paths from the arguments and a launcher session. An itemDataPath=value argument
 * hands control to a module bootstrapper in place of the WPF App. Otherwise, when pre-run is on
 * and the session is not enabled, the arguments go to that session, or the user is warned about
 * another Windows session, and the process exits. In every other case App is created and run.
 * Setup exceptions are logged, with loader exceptions unwrapped, and then rethrown.
 */
namespace Alrinor.Sprout.Windows.Launcher
{
	using System;
	using System.IO;
	using System.Configuration;
	using System.Linq;
	using System.Reflection;
	using System.Runtime;
	using System.Diagnostics;
	using System.Runtime.ExceptionServices;
	using System.Security;
	using System.Globalization;
	using System.Windows;
	using Alrinor.Sprout.Core.Modularity;
	using Alrinor.Sprout.Utility;
	using NLog;
	using Alrinor.Sprout.Branding;
	using Caliburn.Micro;
	using LauncherClient;
	using AppBootstrap;

	/// <summary>
	/// Default Entry Point for Sprout Applications
	/// </summary>
	public abstract class AppEntry
	{
		private static readonly Logger _log = NLog.LogManager.GetCurrentClassLogger();

		private static readonly Stopwatch _sw = new Stopwatch();

		/// <summary>
		/// Application Entry Point
		/// </summary>
		/// <param name="args">Arguments</param>
		[STAThread]
		[SecurityCritical]
		[HandleProcessCorruptedStateExceptions]
		public static void Main(string[] args)
		{
			try
			{
				_sw.Start();
				_log.Info(CultureInfo.InvariantCulture, "Loading Infinity ({0}-bit)", Environment.Is64BitProcess ? 64 : 32);

				string os = SystemUtils.OsFriendlyName;

				_log.Info(CultureInfo.InvariantCulture, Resources.Log_LaunchOsVersion, os);
				_log.Info(CultureInfo.InvariantCulture, Properties.Resources.System_Dumps_Platform_Disclaimer + SystemUtils.GetDotNetVersion());

				CheckOrSetProfile();

				// arguments must be in -key=value format
				args = args.Select(s => s.Trim(new[] {' ', ';'})
										 .TrimStart(new[] {'-'}))
						   .ToArray();

				// The lambda fills parts as a side effect. Any stops at the first itemDataPath
				// argument that splits into exactly two pieces, so parts then holds that match.
				// For example, "-itemDataPath=C:\d" trims to "itemDataPath=C:\d" and splits into
				// "itemDataPath" and "C:\d". A value that contains '=' gives three or more pieces
				// and does not match.
				string[] parts = null;
				if (args.Any(arg =>
				{
					if (!arg.StartsWith("itemDataPath", StringComparison.Ordinal))
					{
						return false;
					}

					parts = arg.Split('=');
					return parts.Length == 2;
				}))
				{
					// The full trimmed argument array is passed on, including the itemDataPath
					// entry itself. Returning here means App is never created on this path.
					ExecuteAssemblyLoading(parts[1], args);
					return;
				}

				LauncherSession session = LauncherSession.GetForKey("LauncherInstance");

				bool execPreRun = true;
				string disablePreRun = ConfigurationManager.AppSettings["DisablePreRun"];
				if (!string.IsNullOrEmpty(disablePreRun))
				{
					try
					{
						// bool.Parse accepts only "True" or "False" in any case and surrounding
						// spaces; anything else is logged and pre-run stays enabled. As the
						// key name says, "true" turns pre-run off.
						execPreRun = !bool.Parse(disablePreRun);
					}
					catch (FormatException e)
					{
						_log.Error(e, "Error parsing DisablePreRun boolean");
					}
				}

				if (execPreRun && !session.IsEnabled)
				{
					// Nothing is forwarded when the current process runs in a different Windows
					// session from the one the session object reports.
					if (Process.GetCurrentProcess().SessionId != session.FetchSessionId())
					{
						MessageBox.Show(Properties.Resources.AppEntry_Main_Infinity_is_already_running_in_a_different_session_, Product.Name, MessageBoxButton.OK, MessageBoxImage.Hand);
						return;
					}

					// The command line is handed to the session, and this process ends without
					// starting any UI.
					session.ForwardCommandLine(args);
					return;
				}
			}
			catch (Exception e)
			{
				_log.Fatal(e, e.Message);

				// Unwrap the ReflectionTypeLoadExceptions to see what, exactly is going on.
				if (e is ReflectionTypeLoadException reflectionException)
				{
					Exception[] loaderExceptions = reflectionException.LoaderExceptions;
					if (loaderExceptions != null)
					{
						foreach (Exception loaderException in loaderExceptions)
						{
							_log.Fatal(loaderException);
						}
					}
				}

				// The bare throw rethrows the original exception with its stack intact, after it
				// has been logged.
				throw;
			}

			App app = new App();
			app.InitializeComponent();
			app.Run();
		}

		private static void ExecuteAssemblyLoading(object entry, object arguments)
		{
			// The resolver is registered on the directory of the assembly holding
			// SproutBootstrapper. This happens before the module bootstrapper is built, so
			// assemblies it loads can be resolved from that directory.
			Assembly callingAssembly = typeof(SproutBootstrapper).Assembly;
			var executablePath = Path.GetDirectoryName(callingAssembly.Location);

			AssemblyResolution.AssemblyResolver.Register(executablePath);

			// Caliburn's Execute is bound to the current thread's dispatcher, because no App has
			// been created on this path.
			Execute.InitializeWithDispatcher();

			var bootstrapper = new ModuleBootstrapper((string)entry, (string[])arguments);

			try
			{
				bootstrapper.Run();
			}
			catch (AggregateException aex)
			{
				// An AggregateException is only logged, one entry per inner exception, so Main
				// returns normally. The two handlers below rethrow, so Main's catch logs those
				// exceptions a second time.
				foreach (Exception ex in aex.InnerExceptions)
				{
					_log.Fatal(ex, Properties.Resources.AppEntry_Main_There_was_a_fatal_error_executing_the_Main_application_);
				}
			}
			catch (ReflectionTypeLoadException rtle)
			{
				_log.Fatal(rtle, Resources.Selected_Branding_and_has_been_disabled_, rtle);

				Exception[] loaderEx = rtle.LoaderExceptions;
				foreach (Exception ex in loaderEx)
				{
					var fe = ex as FileNotFoundException;

					_log.Fatal(ex, fe == null
						? Resources.The_operation_has_been_abandoned_with_an_exception_
						: Resources.Move_Item_File_Not_Found + fe.FileName + Resources.This_File_cannot_be_loaded_with_extreme);
				}

				throw;
			}
			catch (ModularityException mex)
			{
				_log.Fatal(mex, string.Format(CultureInfo.InvariantCulture, Properties.Resources.AssemblyLoading_ModularityExceptionMessage, mex.ModuleName, mex.ModuleVersion));

				throw;
			}
		}

		private static void CheckOrSetProfile()
		{
			// TryParse leaves disabled false when the setting is missing or unparsable, so
			// profiling is on by default.
			bool.TryParse(ConfigurationManager.AppSettings[Resources.OptimizeProfile], out bool disabled);

			if (disabled)
			{
				return;
			}

			// The profile root has to be set before StartProfile, which records the startup
			// profile under the default data folder.
			ProfileOptimization.SetProfileRoot(Product.Folders.DefaultDataPath);

			ProfileOptimization.StartProfile(Resources.StartupProfile);
		}
	}
}
