/*
 * A serializable page of results: Entries holds the returned items and TotalCount holds a separate
 * count.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public sealed class MultipleResult<T> 
        where T : class
    {
        [DataMember]
        public T[] Entries { get; set; }
        [DataMember]
        public int TotalCount { get; set; }
    }
}
