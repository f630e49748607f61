/*
 * Registers numeric type codes for the remoting message and service-description types with the
 * serializer from a lazily obtained persistence provider, and a static flag makes later calls
 * return early once registration has finished.
 */
using System;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Remoting
{
	internal abstract class Serialization
	{
		/// <summary>
		/// Lazy defers calling GetPersistenceProvider until the first registration needs the
		/// serializer.
		/// </summary>
		private static readonly Lazy<IPersistenceProvider> PersistenceProvider = new Lazy<IPersistenceProvider>(RemotingServiceProvider.GetPersistenceProvider);
		private static bool registered;

		/// <summary>
		/// Registers remoting-related encoder and decoder registrar delegate.
		/// </summary>
		public static void RegisterEncoders()
		{
			if (registered)
			{
				return;
			}

			RegisterTypeCodes();

			// Set only after every code is registered, so if registration throws, the flag stays
			// false and the next call tries again.
			registered = true;
		}

		/// <summary>
		/// Registers the remoting-related type codes.
		/// </summary>
		private static void RegisterTypeCodes()
		{
			var serializer = PersistenceProvider.Value.GetSerializer();

			// Each entry pairs a code with a type; 12290 maps the open generic
			// MethodExecutionResponse<> rather than one closed form.
			var typeCodes = new[]
			{
				new {Id = 12288, Type = typeof(MethodExecutionMessage)},
				new {Id = 12289, Type = typeof(MethodExecutionResponse)},
				new {Id = 12290, Type = typeof(MethodExecutionResponse<>)},

				new {Id = 12320, Type = typeof(MetadataQueryMessage)},
				new {Id = 12321, Type = typeof(MetadataQueryResponse)},

				new {Id = 12322, Type = typeof(ServiceAddress)},
				new {Id = 12323, Type = typeof(ServiceClientMethodInfo)},
				new {Id = 12324, Type = typeof(ServiceContractInfo)},
				new {Id = 12325, Type = typeof(ServiceIdentity)},
				new {Id = 12326, Type = typeof(ServiceInfo)},
				new {Id = 12327, Type = typeof(ServiceMethodInfo)}
			};

			foreach (var typeCode in typeCodes)
			{
				serializer.RegisterTypeCode(typeCode.Id, typeCode.Type);
			}
		}
	}
}
