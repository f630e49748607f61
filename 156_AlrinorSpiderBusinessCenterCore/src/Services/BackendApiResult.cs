namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Outcome of a backend API call.
    /// </summary>
    public class BackendApiResult
    {
    }
}
