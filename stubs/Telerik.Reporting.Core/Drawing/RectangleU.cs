// Stand-in for the reporting engine's rectangle in units (Telerik.Reporting.Drawing.RectangleU); only the members the engine parts in this
// repository use.
namespace Telerik.Reporting.Drawing
{
    public struct RectangleU
    {
        public static readonly RectangleU Empty = new RectangleU();

        public static bool operator ==(RectangleU a, RectangleU b)
        {
            return a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(RectangleU a, RectangleU b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is RectangleU && this == (RectangleU)obj;
        }

        public override int GetHashCode()
        {
            return this.X.GetHashCode() ^ this.Y.GetHashCode() ^ this.Width.GetHashCode() ^ this.Height.GetHashCode();
        }

        public RectangleU(Unit x, Unit y, Unit width, Unit height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public RectangleU(PointU location, SizeU size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public Unit X { get; set; }

        public Unit Y { get; set; }

        public Unit Width { get; set; }

        public Unit Height { get; set; }

        public Unit Left
        {
            get { return this.X; }
        }

        public Unit Top
        {
            get { return this.Y; }
        }

        public Unit Right
        {
            get { return this.X + this.Width; }
        }

        public Unit Bottom
        {
            get { return this.Y + this.Height; }
        }

        public PointU Location
        {
            get { return new PointU(this.X, this.Y); }
        }

        public SizeU Size
        {
            get { return new SizeU(this.Width, this.Height); }
        }
    }
}
