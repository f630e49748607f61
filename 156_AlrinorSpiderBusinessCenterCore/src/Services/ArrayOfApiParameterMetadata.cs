using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Wire form of a list of ApiParameterMetadata in the backend API contract.
    /// </summary>
    public class ArrayOfApiParameterMetadata : List<ApiParameterMetadata>
    {
    }
}
