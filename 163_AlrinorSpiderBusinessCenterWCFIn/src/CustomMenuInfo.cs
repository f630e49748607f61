/*
 * Data contract for one custom menu entry. It holds the label, URL, id, sort position, status,
 * display type, privileges byte and side-navigation settings, and its two enums are exchanged as
 * ints.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class CustomMenuInfo
    {
        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Stored in a byte, so sort positions range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte SortId { get; set; }

        /// <summary>
        /// The setter casts to CustomMenuStatus without validation, so undefined ints are kept as
        /// they are.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get { return (int)Status; }
            set { Status = (CustomMenuStatus)value; }
        }

        [IgnoreDataMember]
        public CustomMenuStatus Status { get; set; }

        [DataMember]
        public int DisplayTypeNumeric
        {
            get { return (int)DisplayType; }
            set { DisplayType = (CustomMenuDisplayTypeEnum)value; }
        }

        [IgnoreDataMember]
        public CustomMenuDisplayTypeEnum DisplayType { get; set; }

        /// <summary>
        /// A raw byte with no enum mapping; its value passes through unchanged.
        /// </summary>
        [DataMember]
        public byte MenuPrivileges { get; set; }

        [DataMember]
        public string IconClass { get; set; }

        [DataMember]
        public byte SideNavigationDisplayType { get; set; }


    }
}
