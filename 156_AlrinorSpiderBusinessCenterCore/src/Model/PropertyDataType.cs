namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Defines the list of datatypes used for Expando Property Fields  in framework
    /// </summary>
    public enum PropertyDataType
    {
        /// <summary>
        /// Values are implicit, starting at String = 0.
        /// </summary>
        String,
        Int,
        Bool,
        DateTime
    }
}
