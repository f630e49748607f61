/*
 * Mutable rectangle in double coordinates. X, Y, Width and Height are settable, while Left, Top,
 * Right and Bottom are worked out on each read, so Right and Bottom follow any later change. For
 * example, X 10 with Width 30 gives Right 40. The parameterless constructor leaves all four values
 * at zero.
 */
namespace Telerik.Reporting.Paging
{
    class PageAreaBounds
    {
        double x;
        double y;
        double width;
        double height;

        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        public double Left
        {
            get { return this.x; }
        }

        public double Right
        {
            get { return this.x + this.width; }
        }

        public double Top
        {
            get { return this.y; }
        }

        public double Bottom
        {
            get { return this.y + this.height; }
        }

        public double Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public PageAreaBounds()
        { }

        public PageAreaBounds(double x, double y, double width, double height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
