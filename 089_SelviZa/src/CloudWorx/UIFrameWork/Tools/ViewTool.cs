/*
 * Base class for view tools. OnMouseEvent stores the source viewport and dispatches by MouseAction
 * to virtual handlers that subclasses override. The Action chosen on mouse down decides what each
 * move does to the active viewport's camera, and LastPoint advances after every applied step.
 * Mouse up returns the tool to no action and the default cursor. Controller, ActiveViewport and
 * ActiveModel are resolved on each access, so they follow whatever the application currently has
 * active.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SelviZa.CloudWorx.UIFramework.Interface;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ViewTool
    {
        public enum MouseAction
        {
            Down, Up, DoubleClick, Move, Wheel,
            /// <summary>
            /// No branch in OnMouseEvent matches this value, so it returns false for it.
            /// </summary>
            MaxAction
        }
        private CwController _TheController;
        private object _CheckableControl;
        private Vector2D _LastPoint;
        private Vector2D _ZoomCenter;
        private ViewManipulationType _DefaultAction;
        private ViewManipulationType _Action;
        /// <summary>
        /// Set on every OnMouseEvent call before anything else, so it holds the viewport of the
        /// latest event, which can differ from ActiveViewport.
        /// </summary>
        protected ICuRenderingViewport _SourceViewport;
        internal CwController Controller
        {
            get
            {
                // Falls back to MainForm.iController when no controller has been assigned.
                return _TheController ?? MainForm.iController;
            }
            set { _TheController = value; }
        }

        internal CwRenderingViewport ActiveViewport
        {
            get
            {
                // A direct cast, so an active viewport of any other implementation throws
                // InvalidCastException.
                return (CwRenderingViewport)Controller.Application.ActiveViewport;
            }

        }

        internal CwRenderingModel ActiveModel
        {
            get
            {
                return (CwRenderingModel)Controller.Application.ActiveModel;
            }

        }

        protected object CheckableControl
        {
            get { return _CheckableControl; }
            set { _CheckableControl = value; }
        }
        protected Vector2D LastPoint
        {
            get { return _LastPoint; }
            set { _LastPoint = value; }
        }
        protected Vector2D ZoomCenter
        {
            get { return _ZoomCenter; }
            set { _ZoomCenter = value; }
        }
        protected ViewManipulationType DefaultAction
        {
            get { return _DefaultAction; }
            set { _DefaultAction = value; }
        }
        protected ViewManipulationType Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        protected ICuRenderingViewport SourceViewport
        {
            get { return _SourceViewport; }
        }

        /// <summary>
        /// Both actions start as None; subclasses overwrite DefaultAction in their constructors.
        /// </summary>
        public ViewTool(object checkable)
        {
            LastPoint = new Vector2D(0.0);
            CheckableControl = checkable;
            ZoomCenter = new Vector2D(0.0);
            DefaultAction = ViewManipulationType.None;
            Action = ViewManipulationType.None;
        }

        /// <summary>
        /// Only these three control types are updated. Any other object, including null, is
        /// ignored.
        /// </summary>
        private void CheckControl(bool state)
        {
            if (CheckableControl is ToolStripButton)
            {
                ToolStripButton buttonControl = (ToolStripButton)CheckableControl;
                buttonControl.Checked = state;
            }
            else if (CheckableControl is MenuItem)
            {
                MenuItem menuControl = (MenuItem)CheckableControl;
                menuControl.Checked = state;
            }
            else if (CheckableControl is ToolStripMenuItem)
            {
                ToolStripMenuItem toolMenuControl = (ToolStripMenuItem)CheckableControl;
                toolMenuControl.Checked = state;
            }

        }
        public virtual void Activate()
        {
            SetCursorOnAction(DefaultAction);
            CheckControl(true);
        }

        /// <summary>
        /// Pick actions get the arrow cursor, and any unlisted action falls back to it. The custom
        /// cursors come from ViewCursors and are null until a ViewCursors instance has been
        /// constructed.
        /// </summary>
        protected void SetCursorOnAction(ViewManipulationType theAction)
        {
            Cursor theCursor;
            switch (theAction)
            {
                case ViewManipulationType.None:
                case ViewManipulationType.PickPoint:
                case ViewManipulationType.MultiPickPoint:
                    theCursor = Cursors.Arrow;
                    break;
                case ViewManipulationType.Cyclone:
                    theCursor = ViewCursors.CycloneCursor;
                    break;
                case ViewManipulationType.Zoom:
                case ViewManipulationType.ZoomFieldOfView:
                    theCursor = ViewCursors.ZoomCursor;
                    break;
                case ViewManipulationType.Pan:
                case ViewManipulationType.RotateHead:
                    theCursor = ViewCursors.PanCursor;
                    break;
                case ViewManipulationType.Rotate:
                    theCursor = ViewCursors.RotateCursor;
                    break;
                case ViewManipulationType.Focus:
                    theCursor = ViewCursors.TargetCursor;
                    break;
                default:
                    theCursor = Cursors.Arrow;
                    break;
            }

            ActiveModel.SetRenderingViewCursor(theCursor);
        }

        /// <summary>
        /// Maps a pixel onto a trackball sphere. With width 800 and height 600, the pixel (400,300)
        /// gives X 0, Y 0 and Z √1.001. The corner (800,0) gives X 1 and Y 1; the length √2 is
        /// clamped to 1, so Z becomes √0.001 ≈ 0.032. Using 1.001 instead of 1 keeps Z above zero
        /// at the edge. The vector is then passed to UnitVector.
        /// </summary>
        protected Vector3D TrackballMapping(int x, int y)
        {
            int width = ActiveViewport.Width;
            int height = ActiveViewport.Height;

            Vector3D theVector = new Vector3D();
            theVector.X = (2.0 * x - width) / width;
            theVector.Y = (height - 2.0 * y) / height;
            theVector.Z = 0;

            double len = theVector.Length;
            len = len < 1.0 ? len : 1.0;

            theVector.Z = Math.Sqrt(1.001 - len * len);

            theVector.UnitVector();

            return theVector;

        }
        /// <summary>
        /// A null event returns true, meaning handled, after the viewport has still been recorded.
        /// </summary>
        public bool OnMouseEvent(MouseAction mouseAction, MouseEventArgs e, ICuRenderingViewport viewport)
        {
            _SourceViewport = viewport;
            if (e == null)
                return true;

            if (mouseAction == MouseAction.Wheel)
                return OnMouseWheel(e);
            else if (mouseAction == MouseAction.Down)
                return OnMouseDown(e);
            else if (mouseAction == MouseAction.Up)
                return OnMouseUp(e);
            else if (mouseAction == MouseAction.Move)
                return OnMouseMove(e);
            else if (mouseAction == MouseAction.DoubleClick)
                return OnMouseDoubleClick(e);

            return false;
        }

        protected virtual bool OnMouseWheel(MouseEventArgs e)
        {
            // One wheel notch has a Delta of 120. A notch up gives dz 0.2 and factor 1.2, while a
            // notch down gives dz -0.2 and factor 1/1.2 ≈ 0.833, so one notch each way cancels
            // out.
            double dz = e.Delta / 120.0 * 0.2;
            double factor = 1.0;
            factor = dz > 0 ? factor + dz : factor / (1.0 - dz);
            ActiveViewport.ViewCamera.ScaleAtPoint(factor, new Vector2D(e.X, e.Y));
            ActiveViewport.Invalidate();

            return true;
        }

        /// <summary>
        /// LastPoint is updated for every button. The middle button picks the action: Shift zooms
        /// about the press point, Ctrl pans, and otherwise the view rotates. Shift is tested first,
        /// so Shift+Ctrl zooms. Other buttons return false and leave Action unchanged.
        /// </summary>
        protected virtual bool OnMouseDown(MouseEventArgs e)
        {
            LastPoint = new Vector2D(e.X, e.Y);
            if (e.Button == MouseButtons.Middle)
            {
                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    Action = ViewManipulationType.Zoom;
                    ZoomCenter = new Vector2D(e.X, e.Y);
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    Action = ViewManipulationType.Pan;
                else
                    Action = ViewManipulationType.Rotate;
                SetCursorOnAction(Action);
                return true;
            }
            return false;
        }

        protected virtual bool OnMouseMove(MouseEventArgs e)
        {
            Vector2D v = new Vector2D(e.X, e.Y);
            // Steps shorter than 1 pixel are skipped without moving LastPoint, so small moves add
            // up until they reach a full pixel. For example, with LastPoint at (10,10), a move to
            // (11,10) is applied.
            if ((v - LastPoint).Length >= 1.0)
            {
                if (Action == ViewManipulationType.Rotate)
                {
                    ActiveViewport.ViewCamera.RotateAroundTarget(LastPoint, v, Vector3D.ZAxis, true);
                    // Dynamic mode stays on for as long as the drag lasts, and OnMouseUp turns it
                    // off.
                    ActiveViewport.Settings.DynamicMode = true;
                    ActiveViewport.Invalidate();
                    LastPoint = v;
                }
                else if (Action == ViewManipulationType.Zoom)
                {
                    ActiveViewport.ViewCamera.ScaleAtPoint(LastPoint, v, ZoomCenter);
                    ActiveViewport.Settings.DynamicMode = true;
                    ActiveViewport.Invalidate();
                    LastPoint = v;

                }
                else if (Action == ViewManipulationType.Pan)
                {
                    ActiveViewport.ViewCamera.PanView(LastPoint, v);
                    ActiveViewport.Settings.DynamicMode = true;
                    ActiveViewport.Invalidate();
                    LastPoint = v;
                }
                else if (Action == ViewManipulationType.MouseModelPick)
                {
                    ActiveViewport.Settings.DynamicMode = false;
                    ActiveViewport.Invalidate();
                    LastPoint = v;
                }
            }
            return true;
        }

        /// <summary>
        /// Ends any manipulation whatever button was released, turns dynamic mode off, redraws, and
        /// restores the cursor for DefaultAction. Subclasses call it after their own release
        /// handling.
        /// </summary>
        protected virtual bool OnMouseUp(MouseEventArgs e)
        {
            Action = ViewManipulationType.None;
            ActiveViewport.Settings.DynamicMode = false;
            ActiveViewport.Invalidate();
            SetCursorOnAction(DefaultAction);
            return true;
        }

        protected virtual bool OnMouseDoubleClick(MouseEventArgs e)
        {
            return false;
        }
        public virtual void OnDeactivated(ViewTool newTool)
        {
        }

        // handle external point, which is a point acquired from API
        public virtual void FeedExternalPoint(Point3D point, Point3D cameraPoint, double pickTolerance)
        {
            //do nothing
        }

        // external point is done
        public virtual void FeedExternalDone()
        {
            // do nothing
        }
    }
}
