using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	/// <summary>
	/// Creates clients of the Spider server's admin service.
	/// </summary>
	public interface IApiRepositoryFactory
	{
		IUAMAdminServiceContract CreateApiRepository();
	}
}
