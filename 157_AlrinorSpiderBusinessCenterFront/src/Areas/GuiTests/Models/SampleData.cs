namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.GuiTests.Models
{
    /// <summary>
    /// The sample data.
    /// </summary>
    public sealed class SampleData
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }
    }
}
