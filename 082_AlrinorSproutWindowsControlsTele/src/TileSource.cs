namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    /// <summary>
    /// The loaded image data of one tile of a multiscaled image.
    /// </summary>
    public sealed class TileSource
    {
        public TileSource(TileId tileId, byte[] data)
        {
            this.TileId = tileId;
            this.Data = data;
        }

        public TileId TileId { get; }

        public byte[] Data { get; }
    }
}
