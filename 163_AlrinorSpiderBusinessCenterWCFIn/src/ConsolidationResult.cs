using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Each order id from a request is expected to land in exactly one of the three arrays below.
    /// </summary>
    [DataContract]
    public class ConsolidationResult
    {
        /// <summary>
        /// DataMember comes before the XML doc comment here, so the summary is not attached to the
        /// property.
        /// </summary>
        [DataMember]
        /// <summary>
        /// Stores list of id of successfully updated orders
        /// </summary>
        public int[] UpdatedOrders { get; set; }

        [DataMember]
        /// <summary>
        /// Stores list of id of orders which need not to be updated as data were consistent with orders data
        /// </summary>
        public int[] UnchangedOrders { get; set; }

        [DataMember]
        /// <summary>
        /// Stores list of id of failed orders for appropriate reason
        /// </summary>
        public int[] FailedOrders { get; set; }
    }
}
