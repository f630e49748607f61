// Stand-in for the reporting engine's strip docked on one side of an interactive item (Telerik.Reporting.Processing.ItemAdorner); plain form, only the members the paging and
// rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class ItemAdorner
    {
        public enum Alignment
        {
            Left,
            Top,
            Right,
            Bottom
        }

        public Alignment Dock { get; set; }

        public float Size { get; set; }
    }
}
