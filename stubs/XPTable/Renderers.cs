// Stands in for XPTable's drag-and-drop indicator renderer (XPTable.Renderers).
namespace XPTable.Renderers
{
    using System.Drawing;

    public class DragDropRenderer
    {
        public Color ForeColor { get; set; }
    }
}
