/*
 * One-shot tool: a left press shows the target cursor, and the left release picks the scene at the
 * release point and retargets the camera at the hit. It then switches back to the controller's
 * default tool. Other buttons use ViewTool's handling.
 */
using System.Reflection;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class ViewRetargetTool : ViewTool
	{
		public ViewRetargetTool(object checkable) : base(checkable)
		{
			base.DefaultAction = ViewManipulationType.Focus;
		}

		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				base.Action = ViewManipulationType.Focus;
				base.LastPoint = new SelviZa.LinearAlgebra.Vector2D((double) e.X, (double) e.Y);
			}
			return base.OnMouseDown(e);
		}

		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The retarget happens before the base call resets the action, cursor and dynamic
				// mode.
				ChangeTarget(e.X, e.Y);
				bool flag = base.OnMouseUp(e);
				base.Controller.Activate(base.Controller.DefaultTool, true);
				return flag;
			}
			return base.OnMouseUp(e);
		}

		/// <summary>
		/// Picks with a tolerance of 0. When there is no view action, or the pick misses, the
		/// camera is left unchanged.
		/// </summary>
		private void ChangeTarget(int x, int y)
		{
			SelviZa.CloudWorx.UIFramework.Interface.ICuViewAction viewAction = base.ActiveViewport.ViewAction;
			if (viewAction == null)
			{
				return;
			}
			SelviZa.CloudWorx.UIFramework.Interface.ICuPointRecord iCuPointRecord;
			if (viewAction.Pick(x, y, 0, out iCuPointRecord))
			{
				base.ActiveViewport.ViewCamera.Retarget(iCuPointRecord.Point);
				base.ActiveViewport.Invalidate();
			}
		}
	}
}
