using System.Collections.Generic;

namespace Alrinor.Sprout.Service.Contracts.BentleyWSG
{
    /// <summary>
    /// The answer of a gateway query: the instances found.
    /// </summary>
    public class QueryResult<T>
    {
        public List<T> Instances { get; set; }
    }
}
