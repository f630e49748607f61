namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Defines the list of category types used for Expando Property Fields  in framework
    /// </summary>
    public enum PropertyCategory
    {
        /// <summary>
        /// The values start at 1.
        /// </summary>
        Mandatory = 1,
        Optional = 2
    }
}
