/*
 * Implements the data dispatcher factory with the unmanaged-backed types: each Create method
 * builds one wrapper from its arguments, while the static shutdown call and the auto-connector
 * calls act on process-wide native state rather than on the factory instance.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Unmanaged
{
	public class UnmanagedDataDispatcherFactory : IDataDispatcherFactory
	{
		public static void ShutdownIOCompletionPort()
		{
			// The completion port threads are stopped before the port is closed, so the port stays
			// open while its threads are being stopped.
			NativeMethods.StopCompletionPortThreads();
			NativeMethods.CloseCompletionPort();
		}

		public virtual IDataDispatcher CreateServer(string serverName, Guid serverUniqueId, IDataDispatcherAuthentication authentication, IDataDispatcherCallback callback)
		{
			return new DataDispatcher(serverName, serverUniqueId, authentication, callback);
		}

		public virtual IDDClient CreateClient(IDDClientCallback callback, [MarshalAs(UnmanagedType.U1)] bool useAutoConnect)
		{
			return new DDClient(callback, useAutoConnect);
		}

		public virtual IDataDispatcherAuthentication CreateNoAuthentication()
		{
			return new DDServerAuthentication();
		}

		public virtual IDataDispatcherAuthentication CreatePasswordAuthentication(string password)
		{
			return new DDServerAuthentication(password);
		}

		public virtual IDataDispatcherAuthentication CreateRegistryAuthentication(string regKey, string regValue)
		{
			return new DDServerAuthentication(regKey, regValue);
		}

		public virtual IDDTransfer CreateTransfer(uint eventId, IStreamObject streamObject)
		{
			// The event id is cast from uint to int; in the default unchecked context values above
			// int.MaxValue wrap, so 4294967295 becomes -1.
			return new DDTransfer((int)eventId, streamObject);
		}

		public virtual IDDFilterData CreateFilterData()
		{
			return new DDFilterData();
		}

		public virtual IDDClientInfo CreateClientInfo(string clientName, Guid clientId, string password)
		{
			return new DDClientInfo(clientName, clientId, password);
		}

		public virtual void StartAutoConnector()
		{
			// DDAutoConnector is static, so every factory instance starts and stops the same
			// connector.
			DDAutoConnector.Start();
		}

		public virtual void StopAutoConnector()
		{
			DDAutoConnector.Stop();
		}
	}
}
