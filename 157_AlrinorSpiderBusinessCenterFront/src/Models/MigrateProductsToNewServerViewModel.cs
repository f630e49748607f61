namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Host names for moving products from one server to another.
    /// </summary>
    public class MigrateProductsToNewServerViewModel
    {
        /// <summary>
        /// The server that will be resolved.
        /// </summary>
        public string OldHostName { get; set; }

        /// <summary>
        /// This server will replace the old one.
        /// </summary>
        public string NewHostName { get; set; }
    }
}
