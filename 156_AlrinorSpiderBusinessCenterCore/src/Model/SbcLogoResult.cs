namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Represents a company logo, either high or low resolution.
    /// </summary>
    public sealed class SbcLogoResult
    {
        /// <summary>
        /// Gets or sets the base 64 encoded image data.
        /// </summary>
        public string ImageEncoded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if this returned logo is high resolution.
        /// </summary>
        public bool IsHighResolution { get; set; }
    }
}
