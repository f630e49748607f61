/*
 * Checks that SbcFaultExceptionInterceptor, put in front of an IUAMAdminServiceContract channel
 * with Castle DynamicProxy, turns WCF faults into SbcFaultException. FailingChannel stands in for
 * the channel by throwing a chosen exception on every call. Client wraps any channel in the
 * interceptor, and CallFailing calls GetUser through both and returns the translated exception.
 * The last test uses a real channel to an endpoint where nothing listens, and expects the socket
 * error itself.
 */
using System;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.WCFInterfaces.Core;
using Castle.DynamicProxy;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Tests
{
    public class SbcFaultExceptionInterceptorTests
    {
        /// <summary>
        /// One generator is shared by all tests, so the proxy types it creates are reused rather
        /// than built again for each call.
        /// </summary>
        private static readonly ProxyGenerator Generator = new ProxyGenerator();

        /// <summary>
        /// An interceptor with no target: it throws the given exception for every invocation, so
        /// any contract method fails the same way.
        /// </summary>
        private sealed class FailingChannel : IInterceptor
        {
            private readonly Exception _exception;
            public FailingChannel(Exception exception) { _exception = exception; }
            public void Intercept(IInvocation invocation) { throw _exception; }
        }

        // Wraps a channel the way the front end builds its API client.
        private static IUAMAdminServiceContract Client(IUAMAdminServiceContract channel)
        {
            // The proxy forwards each call to channel once the interceptor has run. IDisposable is
            // added as an extra interface, so the client can be disposed like a channel.
            return (IUAMAdminServiceContract)Generator.CreateInterfaceProxyWithTargetInterface(
                typeof(IUAMAdminServiceContract), new[] { typeof(IDisposable) }, channel, new SbcFaultExceptionInterceptor());
        }

        private static SbcFaultException CallFailing(Exception fault)
        {
            // This proxy has no target, so no call ever reaches an implementation; FailingChannel
            // throws first.
            var channel = (IUAMAdminServiceContract)Generator.CreateInterfaceProxyWithoutTarget(
                typeof(IUAMAdminServiceContract), new[] { typeof(IDisposable) }, new FailingChannel(fault));
            // Assert.Throws demands exactly SbcFaultException. The arguments 7 and "token" play no
            // part, because the channel fails before reading them.
            return Assert.Throws<SbcFaultException>(() => Client(channel).GetUser(7, "token"));
        }

        [Fact]
        public void TypedFaultBecomesSbcFaultException()
        {
            var data = new SbcFaultData { Code = "CannotBeEmpty", Reason = "Name is empty", Detail = "Name" };

            // The typed detail's Code, Reason and Detail must be copied onto the exception's
            // properties of the same names.
            var e = CallFailing(new FaultException<SbcFaultData>(data, "Name is empty"));

            Assert.Equal("CannotBeEmpty", e.Code);
            Assert.Equal("Name is empty", e.Reason);
            Assert.Equal("Name", e.Detail);
        }

        [Fact]
        public void UntypedFaultsBecomeSbcFaultException()
        {
            var data = new SbcFaultData { Code = "NoXposProduct", Reason = "No XPOS product" };
            // A fault message whose detail type the client was not told about arrives as a plain FaultException.
            var message = Message.CreateMessage(MessageVersion.Soap12WSAddressing10, new FaultCode("SbcFaultData"), "fault", data, "urn:fault");
            // The fault is built from a message and wrapped as an untyped FaultException, so the
            // interceptor has to read the SbcFaultData from the fault's detail itself.
            // fromDetail.Message ends up equal to the data's Reason.
            var fromDetail = CallFailing(FaultException.CreateFault(MessageFault.CreateFault(message, int.MaxValue)));
            // This fault carries no detail at all: the fault code's name becomes Code, and the
            // reason text becomes Reason.
            var plain = CallFailing(new FaultException(new FaultReason("Session expired"), new FaultCode("MethodCallNotAuthorized"), null));

            Assert.Equal("NoXposProduct", fromDetail.Code);
            Assert.Equal("No XPOS product", fromDetail.Message);
            Assert.Equal("MethodCallNotAuthorized", plain.Code);
            Assert.Equal("Session expired", plain.Reason);
        }

        [Fact]
        public void UnreachableServerBecomesSocketException()
        {
            // Random ports make it unlikely that anything listens at the endpoint, so the call
            // fails while connecting.
            ServicePorts.SetRandomPortsForAllServicesForTests();
            var factory = new ChannelFactory<IUAMAdminServiceContract>(WcfConfiguration.ProxyToSbcChannelBinding,
                new EndpointAddress(WcfSettings.ProxyToFrontendEndpointAddress));

            // The assertion needs the bare SocketException, so the connection failure must reach
            // the caller unwrapped rather than as a WCF exception or an SbcFaultException.
            Assert.Throws<SocketException>(() => Client(factory.CreateChannel()).VerifySessionTokenValidity("token"));
        }
    }
}
