namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Defines the root folders for localized templates.
    /// </summary>
    public static class LocalizationTemplates
    {
        /// <summary>
        /// The email directory.
        /// </summary>
        public const string EmailDirectory = "mails";

        /// <summary>
        /// The HTML directory.
        /// </summary>
        public const string HtmlDirectory = "html";
    }
}
