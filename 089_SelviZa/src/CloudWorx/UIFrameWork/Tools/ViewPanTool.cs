/*
 * Tool whose left press starts a pan from the press point. ViewTool then pans on each move and
 * ends the manipulation on release.
 */
using System.Reflection;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class ViewPanTool : ViewTool
	{
		public ViewPanTool(object checkable) : base(checkable)
		{
			base.DefaultAction = ViewManipulationType.Pan;
		}

		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				base.Action = ViewManipulationType.Pan;
				// The base handler also sets LastPoint and returns false for the left button.
				base.LastPoint = new SelviZa.LinearAlgebra.Vector2D((double) e.X, (double) e.Y);
			}
			return base.OnMouseDown(e);
		}
	}
}
