/*
 * Chooses the action from which buttons are held, using the bit mask _MouseButtonDownState (1 for
 * left, 2 for right, 3 for both). Left alone rotates, rotates the head with Shift, or picks a
 * viewpoint with Ctrl. Right alone pans, or changes the field of view with Shift. Both buttons
 * together zoom about the press point with Shift and otherwise do nothing. This class handles the
 * RotateHead and ZoomFieldOfView moves itself; other moves and the reset on release go to
 * ViewTool.
 */
using System.Reflection;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    [Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class ViewToolCyclone : ViewTool
	{
		public ViewToolCyclone(object checkable) : base(checkable)
		{
			base.DefaultAction = ViewManipulationType.Cyclone;
			this._MouseButtonDownState = 0;
		}

		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// The bits are ORed together, so pressing the second button while the first is
				// held gives 3. For example, a left press gives 1 and rotates; adding the right
				// button gives 3, and the action becomes None unless Shift is held.
				this._MouseButtonDownState |= 1;
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				this._MouseButtonDownState |= 2;
			}
			base.LastPoint = new SelviZa.LinearAlgebra.Vector2D((double) e.X, (double) e.Y);
			if (this._MouseButtonDownState == 1)
			{
				if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
				{
					base.Action = ViewManipulationType.RotateHead;
				}
				else if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
				{
					base.Action = ViewManipulationType.PickPoint;
				}
				else
				{
					base.Action = ViewManipulationType.Rotate;
				}
				base.SetCursorOnAction(base.Action);
				return true;
			}
			if (this._MouseButtonDownState == 2)
			{
				base.Action = ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift) ? ViewManipulationType.ZoomFieldOfView : ViewManipulationType.Pan;
				base.SetCursorOnAction(base.Action);
				return true;
			}
			if (this._MouseButtonDownState == 3)
			{
				base.Action = ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift) ? ViewManipulationType.Zoom : ViewManipulationType.None;
				// ZoomCenter is set for state 3 even when the action ends up as None.
				base.ZoomCenter = base.LastPoint;
				base.SetCursorOnAction(base.Action);
				return true;
			}
			// Reached only while the mask is 0, as with a middle press and no other button held,
			// so ViewTool's middle-button navigation applies.
			return base.OnMouseDown(e);
		}

		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing any button clears the whole mask, so the next press is evaluated from
			// scratch.
			this._MouseButtonDownState = 0;
			if (base.Action == ViewManipulationType.PickPoint)
			{
				SelviZa.LinearAlgebra.Vector2D vector2D = new SelviZa.LinearAlgebra.Vector2D((double) e.X, (double) e.Y);
				// A Ctrl+left drag takes its viewpoint from the release position, not the press
				// position.
				base.ActiveViewport.ViewCamera.PickViewpoint(vector2D);
				base.ActiveViewport.Settings.DynamicMode = false;
				base.ActiveViewport.Invalidate();
			}
			return base.OnMouseUp(e);
		}

		protected override bool OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			SelviZa.LinearAlgebra.Vector2D v = new SelviZa.LinearAlgebra.Vector2D((double) e.X, (double) e.Y);
			// Uses the same 1-pixel threshold as ViewTool, and moves below it fall through to the
			// base.
			if ((v - base.LastPoint).Length >= 1.0)
			{
				if (base.Action == ViewManipulationType.RotateHead)
				{
					base.ActiveViewport.ViewCamera.RotateAroundEye(base.LastPoint, v, SelviZa.LinearAlgebra.Vector3D.ZAxis, true);
					base.ActiveViewport.Settings.DynamicMode = true;
					base.ActiveViewport.Invalidate();
					base.LastPoint = v;
					return true;
				}
				if (base.Action == ViewManipulationType.ZoomFieldOfView)
				{
					base.ActiveViewport.ViewCamera.ScaleAtEye(base.LastPoint, v);
					base.ActiveViewport.Settings.DynamicMode = true;
					base.ActiveViewport.Invalidate();
					base.LastPoint = v;
					return true;
				}
			}
			return base.OnMouseMove(e);
		}

		private int _MouseButtonDownState;
	}
}
