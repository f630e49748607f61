using System;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Linq;

namespace Alrinor.Sprout.Remoting
{
	/// <summary>
	/// Transparent proxy backend that turns each interface call into a marshalled request, sends it
	/// through the supplied delegate and maps the reply, or any failure, onto a ReturnMessage
	/// instead of throwing.
	/// </summary>
	public sealed class RpcProxy : RealProxy
	{
		/// <summary>
		/// Marshaller used for serializing service calls and their resulting return values.
		/// </summary>
		private static readonly RpcMarshaller Marshaller = new RpcMarshaller();

		private readonly IRpcProxyFactory proxyFactory;

		/// <summary>
		/// RPC invocation delegate.
		/// </summary>
		private readonly Func<byte[], byte[]> sendRequestMethod;

		/// <summary>
		/// Credentials for authenticating with the marshal proxy.
		/// </summary>
		private readonly NetworkCredential credential;

		/// <summary>
		/// Contract of service to which requests are directed.
		/// </summary>
		private readonly Type interfaceType;

		/// <summary>
		/// Identity of service instance to which requests are directed.
		/// </summary>
		private readonly ServiceIdentity serviceIdentity;

		/// <summary>
		/// Initializes a new instance of the <see cref="RpcProxy"/> class.
		/// </summary>
		public RpcProxy(IRpcProxyFactory proxyFactory, Type interfaceType, ServiceIdentity serviceIdentity, NetworkCredential networkCredential, Func<byte[], byte[]> sendRequestMethod)
			: base(interfaceType)
		{
			// A null interface type is left to the base constructor; only the other three
			// arguments are checked here, and the credential may be null.
			if (proxyFactory == null)
			{
				throw new ArgumentException(ProtectedStrings.Get(1208));
			}

			if (serviceIdentity == null)
			{
				throw new ArgumentException(ProtectedStrings.Get(410));
			}

			if (sendRequestMethod == null)
			{
				throw new ArgumentException(ProtectedStrings.Get(1236));
			}

			this.proxyFactory = proxyFactory;
			this.interfaceType = interfaceType;
			this.serviceIdentity = serviceIdentity;
			this.credential = networkCredential;
			this.sendRequestMethod = sendRequestMethod;
		}

		/// <summary>
		/// Gets the service authentication credentials.
		/// </summary>
		/// <value>
		/// The service authentication credentials.
		/// </value>
		public NetworkCredential Credential
		{
			get { return this.credential; }
		}

		/// <summary>
		/// Gets the service type to which this proxy is connecting to.
		/// </summary>
		/// <value>
		/// The service type.
		/// </value>
		public Type InterfaceType
		{
			get { return this.interfaceType; }
		}

		/// <summary>
		/// Gets the service instance identifier to which this proxy is connecting to.
		/// </summary>
		/// <value>
		/// The service instance identifier.
		/// </value>
		public ServiceIdentity ServiceIdentity
		{
			get { return this.serviceIdentity; }
		}
		
		/// <summary>
		/// When overridden in a derived class, invokes the method that is specified in the provided <see cref="T:System.Runtime.Remoting.Messaging.IMessage"/> on the remote object represented by the current instance.
		/// </summary>
		/// <param name="message">A <see cref="T:System.Runtime.Remoting.Messaging.IMessage"/> that contains a <see cref="T:System.Runtime.Remoting.Messaging.IDictionary"/> of information about the method call.</param>
		/// <returns>
		/// The <see cref="T:System.Runtime.Remoting.Messaging.IMessage"/> returned by the invoked method, containing the return value and any out or ref parameters.
		/// </returns>
		public override IMessage Invoke(IMessage message)
		{
			var methodMessage = new MethodCallMessageWrapper((IMethodCallMessage)message);

			byte[] request;

			try
			{
				request = Marshaller.MarshallRequest(this.ServiceIdentity, methodMessage.MethodName, methodMessage.Args);
			}
			catch (Exception ex)
			{
				return new ReturnMessage(new RemotingException(ProtectedStrings.Get(1274), ex), methodMessage);
			}

			// A matching method name with no arguments is answered locally with the interface type
			// and never reaches the transport.
			if (methodMessage.MethodName.Equals(ProtectedStrings.Get(1330)))
			{
				if (!methodMessage.Args.Any())
				{
					return new ReturnMessage(InterfaceType, methodMessage.Args, methodMessage.ArgCount, methodMessage.LogicalCallContext, methodMessage);	
				}
			}

			// The transport returns null rather than throwing when no reply arrives; exceptions
			// raised by the delegate itself propagate to the caller.
			byte[] response = this.sendRequestMethod.Invoke(request);

			if (response == null)
			{
				return new ReturnMessage(new RemotingException(ProtectedStrings.Get(1348)), methodMessage);
			}

			RpcResponse unmarshalledResponse;

			try
			{
				unmarshalledResponse = Marshaller.UnmarshallResponse(response);
			}
			catch (Exception ex)
			{
				return new ReturnMessage(new RemotingException(ProtectedStrings.Get(1466), ex), methodMessage);
			}
			finally
			{
				// Runs even when decoding fails, so the two named argument-less calls always
				// release this proxy from the factory once a response was received.
				if ((methodMessage.MethodName.Equals(ProtectedStrings.Get(368)) || methodMessage.MethodName.Equals(ProtectedStrings.Get(386))) && !methodMessage.Args.Any())
				{
					this.proxyFactory.ReleaseProxy(this);
				}
			}

			if (unmarshalledResponse == null)
			{
				return new ReturnMessage(new RemotingException(ProtectedStrings.Get(1534)), methodMessage);
			}

			// A failed response without its own exception falls back to the same generic error as
			// an empty decode.
			if (!unmarshalledResponse.Succeeded)
			{
				if (unmarshalledResponse.Exception != null)
				{
					return new ReturnMessage(unmarshalledResponse.Exception, methodMessage);
				}

				return new ReturnMessage(new RemotingException(ProtectedStrings.Get(1534)), methodMessage);
			}

			// A returned service identity is a reference to another remote instance and is handed
			// back as a new proxy rather than as raw data.
			var referredIdentity = unmarshalledResponse.ReturnValue as ServiceIdentity;

			if (referredIdentity != null)
			{
				// Keeps the referred metadata and instance id but swaps in this proxy's endpoint,
				// so the new proxy talks over the same connection.
				referredIdentity = new ServiceIdentity(new ServiceAddress(referredIdentity.Address.Metadata, this.ServiceIdentity.Address.Endpoint), referredIdentity.InstanceId);

				var returnType = ((MethodInfo)methodMessage.MethodBase).ReturnType;

				// The new proxy takes the called method's declared return type and inherits this
				// proxy's credential.
				unmarshalledResponse.ReturnValue = this.proxyFactory.CreateProxy(returnType, referredIdentity, this.Credential);
			}

			return new ReturnMessage(unmarshalledResponse.ReturnValue, methodMessage.Args, methodMessage.ArgCount, methodMessage.LogicalCallContext, methodMessage);
		}
	}
}
