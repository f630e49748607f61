/*
 * Data contract for a custom menu entry. It has the same members as CustomMenuInfo except SortId.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class CustomMenuModel
    {
        /// <summary>
        /// A const with no DataMember attribute, so it is not part of the serialized data; its text
        /// is compiled into any code that uses it.
        /// </summary>
        public const string LabelAlreadyExistsException = "LabelAlreadyExistsException";

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// Int wrapper around Status; an out-of-range int is stored as an undefined
        /// CustomMenuStatus value.
        /// </summary>
        [DataMember]
        public int StatusNumeric
        {
            get { return (int)Status; }
            set { Status = (CustomMenuStatus)value; }
        }

        [IgnoreDataMember]
        public CustomMenuStatus Status { get; set; }

        /// <summary>
        /// The same unchecked cast pattern, here for the display type enum.
        /// </summary>
        [DataMember]
        public int DisplayTypeNumeric
        {
            get { return (int)DisplayType; }
            set { DisplayType = (CustomMenuDisplayTypeEnum)value; }
        }

        [IgnoreDataMember]
        public CustomMenuDisplayTypeEnum DisplayType { get; set; }

        [DataMember]
        public byte MenuPrivileges { get; set; }

        [DataMember]
        public string IconClass { get; set; }

        [DataMember]
        public byte SideNavigationDisplayType { get; set; }

    }
}
