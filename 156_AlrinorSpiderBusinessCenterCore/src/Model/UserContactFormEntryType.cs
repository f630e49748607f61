namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Kind of a field on the user contact form. The numbering starts at 1, so a default of 0
    /// matches none of these members.
    /// </summary>
    public enum UserContactFormEntryType
    {
        /// <summary>
        /// The contact form entry is static and stands for one of the invariable fields, for example name or e-mail address.
        /// </summary>
        Static = 1,

        /// <summary>
        /// The contact form entry is optional and stands for one of the fields, which are not restricted to be filled
        /// in, for example request type or customer number.
        /// </summary>
        Optional = 2,

        /// <summary>
        /// The contact form entry is dynamic and its value is defined in the request.
        /// </summary>
        Dynamic = 3
    }
}
