/*
 * Tool whose left press starts a zoom with LastPoint and ZoomCenter both at the press point.
 * ViewTool's move handler then scales about where the drag began.
 */
using System.Reflection;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ViewZoomTool : ViewTool
    {
        public ViewZoomTool(object checkable) : base(checkable)
        {
            DefaultAction = ViewManipulationType.Zoom;
        }

        protected override bool OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Action = ViewManipulationType.Zoom;
                LastPoint = new SelviZa.LinearAlgebra.Vector2D(e.X, e.Y);
                ZoomCenter = LastPoint;
                // Returns without calling the base; other buttons, including the middle one, use
                // ViewTool's handling.
                return true;
            }
            return base.OnMouseDown(e);
        }
    }
}
