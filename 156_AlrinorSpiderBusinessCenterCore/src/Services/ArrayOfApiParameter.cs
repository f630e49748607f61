using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Wire form of a list of ApiParameter in the backend API contract.
    /// </summary>
    public class ArrayOfApiParameter : List<ApiParameter>
    {
    }
}
