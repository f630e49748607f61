/*
 * Duplex WCF contracts for the UAM admin service: a base contract for registration, keep-alive and
 * system info, and an SBC variant that adds an SSL query.
 */
using System.ServiceModel;

using Alrinor.Spider.BusinessCenter.WCFInterfaces;
 using Alrinor.Spider.BusinessCenter.WCFInterfaces.Models;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [ServiceContract(CallbackContract = typeof(IUAMAdminServiceContract))]
	public interface IUAMAdminServiceProxy
	{
		[OperationContract]
		void Register(string connectionId);

		/// <summary>
		/// Returns the KeepAliveInfo type that proxy connectors expose as their last keep-alive
		/// result.
		/// </summary>
		[OperationContract]
		KeepAliveInfo KeepAlive();

		[OperationContract]
		SystemInfo LoadSystemInfo();
	}

    [ServiceContract(CallbackContract = typeof(IUAMAdminServiceContract))]
    public interface IUAMAdminServiceSbcProxy : IUAMAdminServiceProxy
    {
        
        [OperationContract]
        bool IsSslEnabled();
    }
}
