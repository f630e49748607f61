/*
 * Carries a mobile site's URL, label and image, with an Id that may be null.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class MobileSiteModel
    {
        /// <summary>
        /// Error key string, equal to its own name, for a label that is already taken.
        /// </summary>
        public const string LabelAlreadyExistsException = "LabelAlreadyExistsException";

        public int? Id { get; set; }

        public string Url { get; set; }

        public string Label { get; set; }

        public MobileSiteImage Image { get; set; }
    }
}
