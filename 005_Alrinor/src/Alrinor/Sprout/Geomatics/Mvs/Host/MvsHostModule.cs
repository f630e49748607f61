/*
 * Runs the asset service host as a console process. Initialize must run before Execute, because it
 * creates the AssetServiceHost that Execute uses. Initialize sets the shared asset root folder,
 * registers a persistence serializer and two job worker types, and then builds the host. Execute
 * starts the services, sets a shared wait handle, reports the endpoint and blocks on console
 * input.
 */
using System;
using System.IO;
using System.Threading;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;

using NLog;

using ServiceHosting;

namespace Alrinor.Sprout.Geomatics.Mvs.Host
{
	[SproutMainModule("Alrinor.Sprout.Geomatics.Mvs.Host", 1)]
	public class MvsHostModule : ISproutMainModule, ISproutModule
	{
		static readonly Logger Log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Null until Initialize assigns it.
		/// </summary>
		AssetServiceHost serviceHost;

		public void Execute()
		{
			Log.Debug(ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(152));
			this.serviceHost.StartServices();
			((EventWaitHandle)SyncHandles.vSFNAlFkM5bsJhMnEn.RHMLw1WAd).Set();
			string message = string.Format(ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(192), AssetServiceHost.MachineName ?? ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(258), this.serviceHost.GetEndpointName(), this.serviceHost.GetServiceId());
			Log.Info(message);
			// With info logging off, the message is written to the console instead, so it still
			// gets shown.
			if (!Log.IsInfoEnabled)
			{
				System.Console.WriteLine(message + ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(280));
			}
			try
			{
				// Blocks until a line of console input arrives; the finally block stops the
				// services even if reading throws.
				System.Console.ReadLine();
			}
			finally
			{
				this.serviceHost.StopServices();
				Log.Debug(ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(332));
			}
		}

		public void Initialize()
		{
			RemotingServiceProvider.AssetRootFolder = (string)System.Configuration.ConfigurationManager.AppSettings[ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(394)];
			// Both a missing setting and an empty one fall back to a folder under the user data
			// path.
			if (string.IsNullOrEmpty(RemotingServiceProvider.AssetRootFolder))
			{
				RemotingServiceProvider.AssetRootFolder = System.IO.Path.Combine(Product.Folders.UserDataPath, ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(480), ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(490));
			}
			((IServiceLocator)ServiceProvider.Current).RegisterExport<IPersistenceSerializer>((IPersistenceSerializer)new PersistenceSerializer(), (string)null);
			RemotingServiceProvider.GetJobWorkerFactory().RegisterWorker(typeof(CheckDoubleJobWorker));
			RemotingServiceProvider.GetJobWorkerFactory().RegisterWorker(typeof(ProcessJobWorker));
			Log.Debug(ResourceStrings.COTgGRHMvt5KtCCK3K.ck9F8YdDIL(506));
			this.serviceHost = new AssetServiceHost();
		}

		public void Uninitialize()
		{
		}

		public MvsHostModule()
		{
		}
	}
}
