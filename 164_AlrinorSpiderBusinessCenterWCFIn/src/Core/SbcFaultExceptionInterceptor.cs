/*
 * Wraps a proxied call so WCF faults come back as SbcFaultException and unreachable endpoints as
 * SocketException, so callers never see service-model exceptions.
 */
using System.Net.Sockets;
using System.ServiceModel;
using Castle.DynamicProxy;
using Alrinor.Spider.BusinessCenter.Core;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Core
{
    public class SbcFaultExceptionInterceptor : IInterceptor
    {
        public void Intercept(IInvocation invocation)
        {
            try
            {
                invocation.Proceed();
            }
            catch (FaultException<SbcFaultData> fe)
            {
				// Typed faults carry SbcFaultData directly; this clause must stay above the
				// untyped one because FaultException<T> derives from FaultException.
				throw new SbcFaultException(fe.Detail.Detail, fe.Detail.Reason, fe.Detail.Code);
            }
            catch (FaultException fe)
            {
                var messageFault = fe.CreateMessageFault();
                // An untyped fault may still hold an SbcFaultData detail; without one, the fault
                // reason text and code name are used.
                if (messageFault.HasDetail)
                {
                    var fault = messageFault.GetDetail<SbcFaultData>();

                    throw new SbcFaultException(fault.Detail, fault.Reason, fault.Code);
                }

                throw new SbcFaultException(fe.Reason.ToString(), fe.Code.Name);
            }
            catch (EndpointNotFoundException e)
            {
                // The endpoint error's HResult becomes the socket error code.
                throw new SocketException(e.HResult);
			}
        }
    }
}
