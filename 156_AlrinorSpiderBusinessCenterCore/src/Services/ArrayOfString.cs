using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    /// <summary>
    /// Wire form of a list of string in the backend API contract.
    /// </summary>
    public class ArrayOfString : List<string>
    {
    }
}
