namespace Alrinor.Sprout.Dom.Features
{
    public sealed partial class BlockTextMetadata
    {
        /// <summary>
        /// Includes the public properties of IBlockText in the equality of block texts.
        /// </summary>
        private static void InitializeDynamidSuff()
        {
            BlockTextMetadata.EqualsBuilder.IncludeAllPublic();
        }
    }
}
