/*
 * Tool whose left press starts a rotation from the press point and returns without calling the
 * base. ViewTool then rotates around the target on each move and resets on release.
 */
using System.Reflection;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class ViewRotateTool : ViewTool
	{
		public ViewRotateTool(object checkable) : base(checkable)
		{
			base.DefaultAction = ViewManipulationType.Rotate;
		}

		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				base.Action = ViewManipulationType.Rotate;
				base.LastPoint = new SelviZa.LinearAlgebra.Vector2D((double) e.X, (double) e.Y);
				return true;
			}
			return base.OnMouseDown(e);
		}
	}
}
