/*
 * Times calls to the server: as an endpoint behavior it adds itself as a client message inspector.
 * Before each request it opens a "wcf" custom timing labelled with the message action and returns
 * it as the correlation state. The runtime hands that state back after the reply, and the timing
 * is stopped then. The other behavior hooks do nothing.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using StackExchange.Profiling;

namespace Alrinor.Spider.BusinessCenter.Utils.WcfBehaviors.MiniProfiler
{
	/// <summary>
	/// Times each call to the server as a "wcf" step of the request's profile.
	/// </summary>
	public sealed class SbcWcfMiniProfilerBehavior : IEndpointBehavior, IClientMessageInspector
	{
		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{
		}

		public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) => clientRuntime.ClientMessageInspectors.Add(this);

		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{
		}

		public void Validate(ServiceEndpoint endpoint)
		{
		}

		/// <summary>
		/// With no current profiler this returns null, and AfterReceiveReply then has nothing to
		/// stop.
		/// </summary>
		public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel) =>
			StackExchange.Profiling.MiniProfiler.Current?.CustomTiming("wcf", request.Headers.Action);

		public void AfterReceiveReply(ref Message reply, object correlationState) => (correlationState as CustomTiming)?.Stop();
	}
}
