namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// An entry of the user contact form
    /// </summary>
    public class UserContactFormEntry
    {
        /// <summary>
        /// Field id of the user name
        /// </summary>
        public const int FieldIdUserName = 1;

        /// <summary>
        /// Field id of the password
        /// </summary>
        public const int FieldIdPassword = 2;

        /// <summary>
        /// Field id of the first name
        /// </summary>
        public const int FieldIdFirstName = 3;

        /// <summary>
        /// Field id of the last name
        /// </summary>
        public const int FieldIdLastName = 4;

        /// <summary>
        /// Field id of the e-mail address
        /// </summary>
        public const int FieldIdEmailAddress = 5;

        /// <summary>
        /// Field id of the dial in authentication
        /// </summary>
        public const int FieldIdDialInAuthentication = 6;

        /// <summary>
        /// Field id of the host address
        /// </summary>
        public const int FieldIdHostAddress = 7;

        /// <summary>
        /// Field id of the picture
        /// </summary>
        public const int FieldIdPicture = 8;

        /// <summary>
        /// Field id of the company
        /// </summary>
        public const int FieldIdCompany = 9;

        /// <summary>
        /// Field id of the GPUID1
        /// </summary>
        public const int FieldIdGPUID1 = 10;

        /// <summary>
        /// Field id of the GPUID2
        /// </summary>
        public const int FieldIdGPUID2 = 11;

        /// <summary>
        /// Gets or sets a value indicating whether the entry is published.
        /// </summary>
        public virtual bool IsPublished { get; set; }

        /// <summary>
        /// Gets or sets the original label.
        /// </summary>
        public virtual string OriginalLabel { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        public virtual string Label { get; set; }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        public virtual int Length { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entry is multiline.
        /// </summary>
        public virtual bool IsMultiline { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entry is mandatory.
        /// </summary>
        public virtual bool IsMandatory { get; set; }

        /// <summary>
        /// Gets or sets the assistance text.
        /// </summary>
        public virtual string AssistanceText { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public virtual UserContactFormEntryType Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entry is selected.
        /// </summary>
        public virtual bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }
    }
}
