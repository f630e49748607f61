/*
 * Lazily creates one process-wide connector whose JetStream client comes from the first exported
 * IJetStreamClientFactory, built for the license server hosts. Connect runs on a task-pool thread
 * and holds a lock while it disconnects the client and reconnects it when the settings give a host
 * name and a non-negative port. It reports success only if the client then lists at least one
 * storage. Exceptions are logged at debug level and returned as a false result with a message
 * instead of being thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Licensing;
using NLog;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;

namespace Alrinor.Sprout.Windows.Components
{
	public sealed class AlrinorJetStreamConnector
	{
		/// <summary>
		/// Lazy's default thread-safe mode runs the private constructor at most once, even when
		/// Instance is first read from several threads.
		/// </summary>
		private static readonly Lazy<AlrinorJetStreamConnector> InstanceField = new Lazy<AlrinorJetStreamConnector>(() => new AlrinorJetStreamConnector());
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private readonly object syncRoot;
		private readonly IJetStreamClient jetStreamClient;
		
		private AlrinorJetStreamConnector()
		{
			this.syncRoot = new object();

			var factories = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExports<IJetStreamClientFactory>()?.ToList();
			var factory = factories?.FirstOrDefault()?.Value;
			// If no factory is exported, the client stays null, and every Connect with settings
			// returns false with the generic message.
			this.jetStreamClient = factory?.Create(LicenseManager.Instance.LicenseServerHosts);
		}

		public static AlrinorJetStreamConnector Instance => InstanceField.Value;

		public IJetStreamClient JetStreamClient => this.jetStreamClient;

		public async Task<ServiceResult<bool>> Connect(IAlrinorJetStreamSettings alrinorJetStreamSettings)
		{
			if (alrinorJetStreamSettings == null)
			{
				return new ServiceResult<bool>(false, Properties.Resources.AlrinorJetStream_InfoMessage_MissingSettings);
			}

			return await Task<ServiceResult<bool>>.Factory.StartNew(() =>
			{
				try
				{
					// Serialises concurrent Connect calls so that one call's disconnect cannot
					// interleave with another call's connect.
					lock (this.syncRoot)
					{
						if (this.JetStreamClient != null)
						{
							this.JetStreamClient.Disconnect();
							// An empty host name or a negative port leaves the client
							// disconnected, and the result then depends only on the storage check.
							if (!String.IsNullOrEmpty(alrinorJetStreamSettings.HostName) && alrinorJetStreamSettings.HostPort >= 0)
								this.JetStreamClient.Connect(alrinorJetStreamSettings.HostName, alrinorJetStreamSettings.HostPort);
							var connected = this.JetStreamClient?.Storages != null && this.JetStreamClient.Storages.Any();
							return new ServiceResult<bool>(connected, connected ? null : Properties.Resources.AlrinorJetStream_InfoMessage_Generic);
						}

						return new ServiceResult<bool>(false, Properties.Resources.AlrinorJetStream_InfoMessage_Generic);
					}
				}
				catch (Exception e)
				{
					Logger.Debug(e);
					return new ServiceResult<bool>(false, Properties.Resources.AlrinorJetStream_InfoMessage_Generic);
				}
			});
		}
	}
}
