/*
 * WCF service contract that adds Xpos license reporting and statistics queries to the operations
 * inherited from the base UAM admin contract.
 */
using System.ServiceModel;

 using Alrinor.Spider.BusinessCenter.WCFInterfaces.Models.Xpos;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Contracts
{
    /// <summary>
    /// Names the same callback contract as the base interface, so duplex clients implement one
    /// callback type for both.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IUAMAdminServiceContract))]
    public interface IUAMAdminServiceXposProxy : IUAMAdminServiceProxy
    {
        [OperationContract]
        void ReportLicenceState(XposLicenseStatus licenseStatus);
        [OperationContract]
        System.Collections.Generic.IEnumerable<XposApiStatistics> GetXposApiStatistics();
        [OperationContract]
        XposInstanceStatistics GetXposInstanceStatistics();
    }
}
