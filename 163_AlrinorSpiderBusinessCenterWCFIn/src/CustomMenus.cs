/*
 * Data contract that returns a list of custom menu entries together with a separate total count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class CustomMenus
    {
        [DataMember]
        public IList<CustomMenuInfo> CustomMenuList { get; set; }
        /// <summary>
        /// Set on its own; it is not computed from the list's size.
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }
    }
}
