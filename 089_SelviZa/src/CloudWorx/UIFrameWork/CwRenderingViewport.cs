using System.Windows.Forms;
using SelviZa.CloudWorx.UIFramework.Interface;
using SelviZa.CloudWorx.UIFramework.Tools;
using SelviZa.Exceptions;

namespace SelviZa.CloudWorx.UIFramework
{
    /// <summary>
    /// One view on the model; it registers itself and becomes the active view when built.
    /// </summary>
    public class CwRenderingViewport : ICuRenderingViewport
    {
        /// <summary>
        /// Seeded at 0.1 seconds so it has a value before the first frame.
        /// </summary>
        private double _LastFrameTime = 0.1;
        private readonly DynamicDrawParams _DynamicDrawParams;
        private CwRenderingSettings _RenderingSettings;
        private readonly CwViewportCamera _ViewCamera;
        private int _LastRenderPoints;
        private readonly IRenderingControl _ViewControl;
        private CwRenderingModel _ViewModel;
        private ICuViewAction _ViewAction = null;

        // constructor that takes a control to draw on as a parameter
        public CwRenderingViewport(IRenderingControl viewControl, CwRenderingModel viewModel, double interactiveFrameRate)
        {
            if (viewControl == null)
                throw SyroNo<LGException>.ConstructFromResource(StringTable.NullArgument);
            _ViewControl = viewControl;
            _RenderingSettings = new CwRenderingSettings();
            _DynamicDrawParams = new DynamicDrawParams();
            // Stores a period, not a rate: a frame rate of 10 gives a 0.1 second budget.
            _DynamicDrawParams.TargetFrameRate = 1.0 / interactiveFrameRate;
            _ViewCamera = new CwViewportCamera();
            _ViewCamera.Width = Width;
            _ViewCamera.Height = Height;
            _ViewModel = viewModel;
            _ViewModel.RegisterViewport(this);
            // The new view takes the cursor of the previously active view before replacing it.
            if (_ViewModel.ActiveViewport != null)
                Cursor = ((CwRenderingViewport)_ViewModel.ActiveViewport).Cursor;
            _ViewModel.ActiveViewport = this;

            if (_ViewModel.Application.NewViewActionCallback != null)
                _ViewAction = _ViewModel.Application.NewViewActionCallback(this);

            // The interactive error starts at 1.0 until the first frame is timed.
            _DynamicDrawParams.CurrentRenderError = 1.0;
        }

        #region ICuRenderingViewport Members
            // returns a pointer to the object that owns this object
        public ICuRenderingModel Model
        {
            get { return _ViewModel; }
        }

        // return a pointer to the Device Context for the portal to allow rendering into the imagery
        public ICuDrawGraphics RenderingControl
        {
            get { return _ViewControl; }
        }

        // these routines will change/query rendering parameters
        public CwRenderingSettings Settings { get { return _RenderingSettings; } set { _RenderingSettings = value; } }
        public double LastFrameTime { get { return _LastFrameTime; } set { _LastFrameTime = value; } }
        
        public int LastRenderPoints { get { return _LastRenderPoints; } set { _LastRenderPoints = value; } }

        // returns a pointer to the active view's ModelView for the portal to allow rendering into the imagery
        public CwRenderingModel ViewModel { get { return _ViewModel; } set { _ViewModel = value; } }

        public IRenderingControl ViewControl { get { return _ViewControl; } }

        // return whether we're using orthographic or perspective projection
        public bool IsOrtho { get { return ViewCamera.IsOrtho; } set { ViewCamera.IsOrtho = value; } }

        // return the width of this portal
        public int Width { get { return _ViewControl.Width; } }

        // return the height of this portal
        public int Height { get { return _ViewControl.Height; } }

        // return or set the cursor used by this view
        public Cursor Cursor { get { return _ViewControl.Cursor; } set { _ViewControl.Cursor = value; } }

        // return the active projection - read only as the object is owned by the view to preserve the world up vector
        public ICuViewportCamera ViewCamera { get { return _ViewCamera; } }

        // return the view action object
        public ICuViewAction ViewAction { get { return _ViewAction; } set { _ViewAction = value; } }

        // return the world coordinates to mixed projection to NDC transformations
        public double[] WorldToNdcTransform { get { return _ViewControl.WorldToNdcTransform; } }

        // return the World coordinates to OpenGL ModelView matrix
        public double[] ModelViewTransform { get { return _ViewControl.ModelViewTransform; } }

        // return the OpenGL projection matrix
        public double[] ProjectionTransform { get { return _ViewControl.ProjectionTransform; } }

        // this routine will initiate a render pass for this view
        public virtual void DrawEntities()
        {
            // should we run the fast render?
            if (Settings.DynamicMode) {
                RenderInteractiveFrame();
                return;
            }
            RenderStillFrame();
        }

        // display a message in the status field of our window
        public virtual void StatusText(string message)
        {
            if (_ViewControl != null)
                _ViewControl.StatusText(message);
        }

        // write a status message to a panel
        public virtual void StatusPanelText(int panelIndex, string message)
        {
            if (_ViewControl != null)
                _ViewControl.StatusPanelText(panelIndex, message);
        }

        // force a repaint
        public virtual void Invalidate()
        { 
            if (_ViewControl != null) 
                _ViewControl.InvalidateView(); 
        }

        // dispatch a mouse event to the appropriate tool to act on
        public bool OnMouseEvent(ViewTool.MouseAction mouseAction, MouseEventArgs e)
        {
            // Mouse input goes to the controller's current tool; with no tool it is reported
            // unhandled.
            ViewTool tool = ViewModel.Application.Controller.CurrentTool;
            if (tool != null)
                return tool.OnMouseEvent(mouseAction, e, this);

            return false;
        }
        #endregion

        // defaults for Interactive zooms
        public void FitInView()
        {
            if (ViewModel == null)
                return;

            // The whole point range is framed, using the document's box or the unit cube.
            _ViewCamera.ViewBox(ViewModel.PointRange, 0);
            Invalidate();
        }

        // method that changes the rendering error used
        protected void OnChangeRenderError(double error)
        {
            // set the current error
            _DynamicDrawParams.CurrentRenderError = error;
        }

        // method that actually call the draw entities to draw in the frame
        public void InternalRender(bool ignoreTargetFrameRate)
        {
            // set the rendering error
            if (ignoreTargetFrameRate)
                OnChangeRenderError(DynamicDrawParams.BaseRenderError);
            else {
                // The error used for this frame is recorded before it is retuned after timing.
                _DynamicDrawParams.LastUsedInteractiveRenderError = _DynamicDrawParams.TargetedRenderError;
                OnChangeRenderError(_DynamicDrawParams.TargetedRenderError);
            }

            double startTime = CWTimer.SysTime;
            _ViewControl.BeginFrame();
            _LastRenderPoints = ViewAction != null ? ViewAction.OnViewportDraw(true, Settings.DynamicMode) : 0; 
            _ViewControl.EndFrame();

            // Renderables are drawn after EndFrame, so their time counts toward the frame but not
            // LastRenderPoints.
            DrawRenderables();

            double time = CWTimer.SysTime - startTime;
            if (!ignoreTargetFrameRate) {
                // A band from 85% to 115% of the budget leaves the error unchanged, so it does not
                // swing each frame.
                if (time < _DynamicDrawParams.TargetFrameRate * 0.85) {
                    // we're too fast, so raise render quality
 
                    double speedRatio = _DynamicDrawParams.TargetFrameRate / time;
                    // Only 90% of the gap is applied: with a 0.1 s budget and 0.05 s frame, ratio
                    // 2 divides the error by 1.9.
                    _DynamicDrawParams.TargetedRenderError = _DynamicDrawParams.TargetedRenderError / ((speedRatio - 1) * 0.9 + 1);
                    // The error never drops below the base error, the value still frames use.
                    if (_DynamicDrawParams.TargetedRenderError < DynamicDrawParams.BaseRenderError)
                        _DynamicDrawParams.TargetedRenderError = DynamicDrawParams.BaseRenderError;
                }
                else if (time > _DynamicDrawParams.TargetFrameRate * 1.15){
                    // we're too slow, so lower render quality
                    double speedRatio = time / _DynamicDrawParams.TargetFrameRate;
                    // The slow side has no upper bound: a 0.2 s frame on a 0.1 s budget multiplies
                    // the error by 1.9.
                    _DynamicDrawParams.TargetedRenderError = _DynamicDrawParams.TargetedRenderError * ((speedRatio - 1) * 0.9 + 1);
                }
            }
            _LastFrameTime = time;
        }

        // method to draw the renderables in a graphics context
        private void DrawRenderables()
        {
            foreach (ICuRenderable renderable in ViewModel.Renderables)
                renderable.Draw(this, false, false);
        }

        // render a single frame - the default of the renderers
        public void RenderStillFrame()
        {
            InternalRender(true);
        }

        // render an interactive frame for interactive rendering
        public void RenderInteractiveFrame()
        {
            InternalRender(false);
        }
    }
}
