namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.GuiTests.Models
{
    /// <summary>
    /// The encrypt model.
    /// </summary>
    public class EncryptModel
    {
        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// Gets or sets the SBC domain.
        /// </summary>
        public string SBCDomain { get; set; }

        /// <summary>
        /// Gets or sets the xpos domain.
        /// </summary>
        public string XposDomain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether toc.
        /// </summary>
        public bool TOC { get; set; }
    }
}
