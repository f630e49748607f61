/*
 * Base for tools that collect points from the mouse or from external feeds and then act on them.
 * Activate registers the tool as a renderable under RenderableName, opens a ToolStateForm when a
 * state was given, and clears any collected points. While the action is PickPoint, mouse moves
 * append one provisional point and then keep overwriting it. A mouse up or an external point makes
 * that point final, after which TryApply calls Apply once Enough is true, resets, and hands
 * control back to the controller's default tool. A right click discards the points the same way.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SelviZa.CloudWorx.UIFramework.Interface;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    // Basic class of Mouse Event Handler Tools
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public abstract class MouseTool : ViewTool, ICuRenderable, ICuTool
    {
        /// <summary>
        /// Activate adds and OnDeactivated removes the model renderable under this key, so both
        /// must use the same name.
        /// </summary>
        public const string RenderableName = "*MouseTool";
        public static Color RenderableColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// True while the last entry of _Points is a provisional point that follows the cursor; it
        /// stays provisional until a mouse up or an external point replaces it.
        /// </summary>
        private bool _IsDragging;
        /// <summary>
        /// Passing null as the checkable control makes ViewTool.CheckControl do nothing for mouse
        /// tools. Both actions start as PickPoint, because the move and up handlers only collect
        /// points in that action.
        /// </summary>
        protected MouseTool(ToolState state) : base(null)
        {
            //If state exists, save it for rendering menu form.

            if (state != null)
            {
                _ToolState = state;
                _ToolState.OwnerTool = this;
            }

            DefaultAction = ViewManipulationType.PickPoint;
            Action = ViewManipulationType.PickPoint; //Set current manipulation type as PickPoint

        }

        public ToolState State
        {
            get { return _ToolState; }
        }
        public IList<ICuPointRecord> Points { get { return _Points; } }

        /// <summary>
        /// Counts only final points. For example, two clicked points plus one point tracking the
        /// cursor give Count 3 but NumPoints 2.
        /// </summary>
        public int NumPoints
        {
            get
            {
                if (_Points.Count == 0)
                    return 0;

                if (!_IsDragging)
                    return _Points.Count;
                else
                    return _Points.Count - 1;
            }
        }

        /// <summary>
        /// The base call sets the cursor for DefaultAction. The form is owned by the active
        /// viewport's view control. Clearing the points drops anything left over from an earlier
        /// activation.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            ActiveModel.AddRenderable(RenderableName, this);
            if (_ToolState != null)//Render form if is there any form attached with the tool.
            {
                _ToolForm = new ToolStateForm();
                _ToolForm.UpdateForm(_ToolState.NamedParameters, _ToolState.ParamChange);
                _ToolForm.Show(ActiveViewport.ViewControl as IWin32Window);
            }
            _Points.Clear();
            _IsDragging = false;
        }

        /// <summary>
        /// When the same tool is activated again, its form and renderable are kept. Otherwise both
        /// are torn down. The views are redrawn in either case so that the tool's drawing refreshes
        /// or disappears.
        /// </summary>
        public override void OnDeactivated(ViewTool newTool)
        {
            if (newTool != this)
            {
                if (_ToolForm != null) //If current tool is NOT this one, hide form if is NOT null;
                {
                    _ToolForm.Hide();
                    _ToolForm.Dispose();
                    _ToolForm = null;
                }
                ActiveModel.RemoveRenderable(RenderableName);
            }
            ActiveModel.InvalidateViews();
        }

        public abstract bool Enough { get; }

        public abstract void Apply(ICuRenderingViewport viewport);

        /// <summary>
        /// Returning to DefaultAction matters because the up handler only adds points while the
        /// action is PickPoint.
        /// </summary>
        public virtual void Reset()
        {
            _Points.Clear();
            _IsDragging = false;
            Action = DefaultAction; // Set reset action as default behavior
            ActiveModel.InvalidateViews();
        }

        /// <summary>
        /// A left press restores DefaultAction so that later moves keep picking. A right press
        /// cancels the points collected so far and switches to the controller's default tool,
        /// unless this tool already is the default.
        /// </summary>
        protected override bool OnMouseDown(MouseEventArgs e)
        {
            bool result = base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Action = DefaultAction;
                return result;
            }
            else if (e.Button == MouseButtons.Right)
            {
                Reset();
                if (Controller.DefaultTool != this)
                    Controller.Activate(Controller.DefaultTool, true);

                ActiveModel.InvalidateViews();
            }
            return result;
        }

        /// <summary>
        /// In PickPoint this handler returns true without calling the base, so the rotate and pan
        /// handling in ViewTool never runs while picking. The first move adds a point, and later
        /// moves replace that last point in place.
        /// </summary>
        protected override bool OnMouseMove(MouseEventArgs e)
        {
            if (Action == ViewManipulationType.PickPoint)// If action is pick, pick the point.
            {
                ICuPointRecord p = PickRecord.CreatePointRecord(
                _SourceViewport, e.X, e.Y, false);
                if (IsValidPoint(e))
                {
                    if (!_IsDragging)
                    {
                        _Points.Add(p);
                        _IsDragging = true;
                    }
                    else if (Points.Count == 0)
                        _Points.Add(p);
                    else
                        _Points[_Points.Count - 1] = p;

                    // The drawing is refreshed on each move only for tools that draw a rubber
                    // band.
                    if (SupportDrag)
                        ActiveModel.InvalidateViews();
                }
                return true;
            }
            else
                return base.OnMouseMove(e);
        }

        /// <summary>
        /// If a provisional point exists, the pick at the release position replaces it and dragging
        /// ends, which makes NumPoints count it. Otherwise a new point is appended. For example,
        /// after one click and one move, Count is 2 and the tool is dragging; the release
        /// overwrites index 1 and NumPoints becomes 2.
        /// </summary>
        protected override bool OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Action == ViewManipulationType.PickPoint)
            {
                ICuPointRecord p = PickRecord.CreatePointRecord(_SourceViewport, e.X, e.Y, true);
                if (!_IsDragging || _Points.Count == 0)
                {
                    // An invalid point is simply not added, but TryApply still runs with the
                    // points already held.
                    if (IsValidPoint((e)))
                        _Points.Add(p);
                }
                else
                {
                    if (IsValidPoint(e))
                        _Points[_Points.Count - 1] = p;
                    _IsDragging = false;
                }
                TryApply();
                ActiveModel.InvalidateViews();
            }
            // The base sets Action to None, so DefaultAction has to be restored afterwards for the
            // next moves to pick again.
            bool result = base.OnMouseUp(e);
            Action = DefaultAction;
            return result;
        }

        protected virtual bool IsValidPoint(MouseEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Exceptions from Apply are reported in a message box. Reset runs whether Apply succeeded
        /// or failed, so a failed apply also discards the points.
        /// </summary>
        protected void TryApply()
        {
            if (!Enough)
                return;

            try
            {
                Apply(ActiveViewport);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("Exception in applying results:\n{0}", ex.ToString()), "Error");
            }
            //Reset tool points and flag variable.
            Reset();
            if (Controller.DefaultTool != this)
                Controller.Activate(Controller.DefaultTool, true);
        }
        /// <summary>
        /// Forwards to the overridable single-argument Draw and ignores the dynamic and surfaceOnly
        /// flags.
        /// </summary>
        public void Draw(ICuRenderingViewport viewport, bool dynamic, bool surfaceOnly)
        {
            Draw(viewport);
        }
        public virtual bool SupportDrag { get { return true; } }
        public virtual void Draw(ICuRenderingViewport viewport)
        {
        }
        public virtual bool SupportExternalPoint { get { return false; } }
        /// <summary>
        /// Builds the record directly from the given 3D point; cameraPoint and pickTolerance are
        /// not used here. The point either finalizes the provisional point or is appended, and then
        /// TryApply runs.
        /// </summary>
        public override void FeedExternalPoint(Point3D point, Point3D cameraPoint, double pickTolerance)
        {
            if (!SupportExternalPoint)
                return;

            if (Action == ViewManipulationType.PickPoint)
            {
                ICuPointRecord p = PickRecord.CreatePointRecord((ICuRenderingViewport)ActiveViewport, point);
                if (!_IsDragging)
                    _Points.Add(p);
                else
                {
                    _Points[_Points.Count - 1] = p;
                    _IsDragging = false;
                }
                TryApply();
                ActiveModel.InvalidateViews();
            }
        }

        /// <summary>
        /// Lets Enough decide whether the points fed in so far are sufficient to apply.
        /// </summary>
        public override void FeedExternalDone()
        {
            if (!SupportExternalPoint)
                return;

            TryApply();
            ActiveModel.InvalidateViews();
        }
        
        /// <summary>
        /// Kept for the lifetime of the tool; Activate reads its parameters to build the form.
        /// </summary>
        private readonly ToolState _ToolState;
        private ToolStateForm _ToolForm;
        private readonly List<ICuPointRecord> _Points = new List<ICuPointRecord>();

    }
}
