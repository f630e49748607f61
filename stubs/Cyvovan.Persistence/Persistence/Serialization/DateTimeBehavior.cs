// Stand-in for the Cyvovan.Persistence setting of how date-times are stored.
namespace Cyvovan.Persistence.Serialization
{
    public enum DateTimeBehavior
    {
        /// <summary>Stored as given.</summary>
        Unspecified,

        /// <summary>Converted to UTC before they are stored.</summary>
        Utc
    }
}
