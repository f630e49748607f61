/*
 * Picking tool. A left press sets PickPoint, or MultiPickPoint when Ctrl is held. A release of any
 * button picks at the release point through the viewport's view action, with a tolerance of 0, and
 * logs the hit point or the miss.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class ViewToolPick : ViewTool
	{
		public ViewToolPick(object checkable) : base(checkable)
		{
			base.DefaultAction = ViewManipulationType.PickPoint;
		}

		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				base.Action = ViewManipulationType.PickPoint;
				if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
				{
					base.Action = ViewManipulationType.MultiPickPoint;
				}
				base.LastPoint = new SelviZa.LinearAlgebra.Vector2D((double) e.X, (double) e.Y);
				return true;
			}
			return base.OnMouseDown(e);
		}

		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			SelviZa.CloudWorx.UIFramework.Interface.ICuViewAction viewAction = base.ActiveViewport.ViewAction;
			if (viewAction != null)
			{
				SelviZa.CloudWorx.UIFramework.Interface.ICuPointRecord iCuPointRecord;
				// A hit returns at once without calling the base release handler. A miss, or a
				// missing view action, falls through to ViewTool, which ends the manipulation.
				if (viewAction.Pick(e.X, e.Y, 0, out iCuPointRecord))
				{
					if (base.Action == ViewManipulationType.MultiPickPoint)
					{
						CwAppLog.WriteLine("Multi-Pick is successful at ({0})", new object[]
						{
							iCuPointRecord.Point
						});
					}
					else
					{
						CwAppLog.WriteLine("Pick is successful at ({0})", new object[]
						{
							iCuPointRecord.Point
						});
					}
					return true;
				}
				CwAppLog.WriteLine("Pick @({0},{1}) did not hit any object.", new object[]
				{
					e.X,
					e.Y
				});
			}
			return base.OnMouseUp(e);
		}
	}
}
