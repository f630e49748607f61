namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Input for moving a custom menu item above or below its target.
    /// </summary>
    public class MoveCustomMenuViewModel
    {
        /// <summary>
        /// Indicates whether the source menu item is currently below the target item.
        /// </summary>
        /// <value>Is the source menu item below the target one?</value>
        public bool IsSourceBelowTarget { get; set; }
    }
}
