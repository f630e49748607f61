/*
 * Decodes a block's PreviewThumbnail bytes into an Image, returning null when the block has no
 * thumbnail.
 */
namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Drawing;
    using System.IO;

    public static class BlockExtensions
    {
        public static Image GetPreviewThumbnail(this IBlock block)
        {
            if(block == null)
            {
                throw new ArgumentNullException("block");
            }

            if(block.PreviewThumbnail == null)
            {
                return null;
            }

            // The stream stays open, since Image.FromStream needs it for the image's lifetime.
            var ms = new MemoryStream(block.PreviewThumbnail);
            return Image.FromStream(ms);
        }
    }
}
