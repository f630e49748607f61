namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// One named value of a backend API object.
    /// </summary>
    public class ApiParameter
    {
    }
}
