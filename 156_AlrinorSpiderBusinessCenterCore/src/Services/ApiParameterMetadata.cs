namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Name and data type of one backend API parameter.
    /// </summary>
    public class ApiParameterMetadata
    {
    }
}
