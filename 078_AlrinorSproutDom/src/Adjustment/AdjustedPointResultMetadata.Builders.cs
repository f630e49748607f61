namespace Alrinor.Sprout.Dom.Adjustment
{
    using Alrinor.Sprout.Utility;

    public sealed partial class AdjustedPointResultMetadata
    {
        /// <summary>
        /// Hashes over the same members as EqualsBuilder compares.
        /// </summary>
        internal static readonly HashCodeBuilder<IAdjustedPointResult> HashCodeBuilder = new HashCodeBuilder<IAdjustedPointResult>().IncludeAllPublic();

        /// <summary>
        /// Compares the public properties of IAdjustedPointResult.
        /// </summary>
        private static EqualsBuilder<IAdjustedPointResult> CreateEqualsBuilder()
        {
            return new EqualsBuilder<IAdjustedPointResult>().IncludeAllPublic();
        }
    }
}
