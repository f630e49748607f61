// Stands in for SharpDX.Toolkit.Graphics.PixelFormat: a DXGI format with its size per pixel.
namespace SharpDX.Toolkit.Graphics
{
    using SharpDX.DXGI;

    public struct PixelFormat
    {
        public static readonly PixelFormat Unknown = new PixelFormat(Format.Unknown);

        public readonly Format Value;

        public PixelFormat(Format format)
        {
            this.Value = format;
        }

        public int SizeInBytes => FormatHelper.SizeOfInBytes(this.Value);

        public static implicit operator PixelFormat(Format format) => new PixelFormat(format);

        public static implicit operator Format(PixelFormat format) => format.Value;
    }
}
