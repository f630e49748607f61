namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9
{
    /// <summary>
    /// ViewModel of rover connection event type
    /// </summary>
    public sealed class RoverConnectionEventTypeVM
    {
        /// <summary>
        /// Gets or sets the id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a rover notification
        /// </summary>
        public bool IsRoverNotification { get; set; }
    }
}
