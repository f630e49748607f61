/*
 * Describes one field of a user contact form for WCF: its labels, length, help text, numeric id
 * and type, and whether it is multiline, mandatory, published or selected. The public constants
 * give fixed integer ids for the standard fields and two string labels. They carry no DataMember
 * attribute, so they are never serialized.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class UserContactFormEntry
    {
        /// <summary>
        /// Field ids run from 1 to 11 with no gaps. Because these are const, their values are
        /// compiled into calling code, so changing one requires rebuilding those callers.
        /// </summary>
        public const int FieldIdUserName = 1;

        public const int FieldIdPassword = 2;

        public const int FieldIdFirstName = 3;

        public const int FieldIdLastName = 4;

        public const int FieldIdEmailAddress = 5;

        public const int FieldIdDialInAuthentication = 6;

        public const int FieldIdHostAddress = 7;

        public const int FieldIdPicture = 8;

        public const int FieldIdCompany = 9;

        public const int FieldIdGPUID1 = 10;

        public const int FieldIdGPUID2 = 11;

        /// <summary>
        /// These two label constants are const strings, so callers also compile their values in.
        /// </summary>
        public const string FieldLabelNtripUsername = "NtripUsername";

        public const string FieldLabelNtripPassword = "NtripPassword";

        #region Data members

        [DataMember]
        public bool IsPublished { get; set; }

        [DataMember]
        public string OriginalLabel { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public int Length { get; set; }

        [DataMember]
        public bool IsMultiline { get; set; }

        [DataMember]
        public bool IsMandatory { get; set; }

        [DataMember]
        public string AssistanceText { get; set; }

        /// <summary>
        /// Type crosses the wire only as this integer. The setter casts without checking, so an
        /// undefined value is stored as it is.
        /// </summary>
        [DataMember]
        public int TypeNumeric
        {
            get { return (int)Type; }
            set
            {
                Type = (UserContactFormEntryType)value;
            }
        }

        [IgnoreDataMember]
        public UserContactFormEntryType Type { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        [DataMember]
        public int Id { get; set; }

        #endregion Data members
    }
}
