namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Interface required by Generic Query.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        int Id { get; }
    }
}
