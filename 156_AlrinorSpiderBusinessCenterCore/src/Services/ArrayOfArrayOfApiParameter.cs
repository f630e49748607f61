using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Wire form of a list of ArrayOfApiParameter in the backend API contract.
    /// </summary>
    public class ArrayOfArrayOfApiParameter : List<ArrayOfApiParameter>
    {
    }
}
