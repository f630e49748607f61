using System.Collections.Generic;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.UIControls;
using SelviZa.CloudWorx.UIFramework.Interface;
using SelviZa.CloudWorx.UIFrameWork.Geometry;
using ICuRenderable= SelviZa.CloudWorx.UIFramework.Interface.ICuRenderable;

namespace SelviZa.CloudWorx.UIFramework
{
    /// <summary>
    /// Holds the views, named controls, renderables and transient geometry of one application;
    /// every add or remove of geometry or renderables repaints all registered views.
    /// </summary>
    public class CwRenderingModel : ICuRenderingModel
    {
        private readonly List<CwRenderingViewport> _Viewports = new List<CwRenderingViewport>(); // list of views on the document
        private readonly Dictionary<string, ICuControl> _Controls = new Dictionary<string, ICuControl>(); // list of data-driven user interface controls
        private readonly CwApplication _TheApplication;
        private readonly Dictionary<string, ICuRenderable> _Renderables = new Dictionary<string, ICuRenderable>();  // List of renderable objects in this view
        private readonly Dictionary<string, ICwGeometricObjInfo> _TransientObjects = new Dictionary<string, ICwGeometricObjInfo>(); // geometric objects in CAD model space that guide the user in point identification
        private CwRenderingViewport _ActiveViewport; // active view on the document

        // constructor that takes the owning application
        public CwRenderingModel(CwApplication theApp)
        {
            _TheApplication = theApp;
        }

        // returns the object that owns this data object 
        internal CwApplication Application
        {
            get { return _TheApplication; }
        }

        // returns a list of interface objects that are active in this view
        internal ICollection< ICuRenderable> Renderables
        {
            get { return _Renderables.Values; }
        }

        // returns a list of interface objects that are active in this model
        internal ICollection<ICwGeometricObjInfo> TransientObjects
        {
            get { return _TransientObjects.Values; }
        }


        #region ICuRenderingModel Members

        // return a control by name from the internal list
        public ICuControl FindControl(string name)
        {
            ICuControl returnControl;
            if (!_Controls.TryGetValue(name, out returnControl))
                return null;
            return returnControl;
        }

        // add a control to the list
        public void AddControl(string name,ICuControl control)
        {
            // Replacing a name closes the control it held, but re-adding the same instance is a
            // no-op so a live control is never closed under itself.
            ICuControl oldControl = FindControl(name);
            if (oldControl != null)
            {
                if (control == oldControl)
                    return;
                oldControl.CloseControl();
            }
            // The indexer overwrites, so a name maps to at most one control.
            _Controls[name] = control;
        }

        // remove a control from the list
        public void RemoveControl(string name)
        {
            ICuControl oldControl = FindControl(name);
            if (oldControl == null)
                return;
            // Removed from the map before closing, so a close callback that looks the name up no
            // longer finds it.
            _Controls.Remove(name);
            oldControl.CloseControl();
        }

        // close all controls
        public void CloseAllControls()
        {
            // Iterates the live map, so a CloseControl that adds or removes controls here would
            // throw; the map is cleared only after all are closed.
            foreach (var pair in _Controls) {
                ICuControl control = pair.Value;
                if (control != null)
                    control.CloseControl();
            }
            _Controls.Clear();
        }

        // return the list of active views to this model
        public IList<ICuRenderingViewport> Viewports
        {
            get
            {
                // A fresh copy each call; callers can change it without touching the registered
                // views.
                var tempVal = new List<ICuRenderingViewport>();
                foreach (CwRenderingViewport viewport in _Viewports)
                    tempVal.Add(viewport);
                return tempVal;
            }
        }

        // return a named geometry from the list
        public ICwGeometricObjInfo FindNamedGeometry(string name)
        {
            ICwGeometricObjInfo returnInfo;
            if (!_TransientObjects.TryGetValue(name, out returnInfo))
                return null;
            return returnInfo;
        }

        // add a geometry to the list
        public void AddNamedGeometry(string name, ICwGeometricObjInfo control)
        {
            // A missing name yields null, so adding null under an unused name returns early and
            // stores nothing.
            ICwGeometricObjInfo info = FindNamedGeometry(name);
            // Skipping an identical instance avoids a needless repaint of every view.
            if (control == info)
                return;
            _TransientObjects[name] = control;
            InvalidateViews();
        }

        // remove geometry from list
        public void RemoveNamedGeometry(string name)
        {
            ICwGeometricObjInfo oldGeometry = FindNamedGeometry(name);
            if (oldGeometry == null)
                return;
            _TransientObjects.Remove(name);
            InvalidateViews();
        }

        public void RemoveAllNamedGeometries()
        {
            _TransientObjects.Clear();
            InvalidateViews();
        }

        // return a renderable from the list
        public ICuRenderable FindRenderable(string name)
        {
            ICuRenderable returnRenderable;
            if (!_Renderables.TryGetValue(name, out returnRenderable))
                return null;
            return returnRenderable;
        }

        // add a renderable to the list
        public void AddRenderable(string name, ICuRenderable renderable)
        {
            // Same rule as named geometry: an identical instance causes no store and no repaint.
            ICuRenderable r = FindRenderable(name);
            if (renderable == r)
                return;
            _Renderables[name] = renderable;
            InvalidateViews();
        }

        // remove renderable from list
        public void RemoveRenderable(string name)
        {
            ICuRenderable r = FindRenderable(name);
            if (r == null)
                return;
            _Renderables.Remove(name);
            InvalidateViews();
        }

        public void RemoveAllRenderables()
        {
            _Renderables.Clear();
            InvalidateViews();
        }

        // Returns the bounding box for the entire CAD/Point Cloud model
        public CwBox3D PointRange
        {
            get
            {
                if (Document != null)
                    return Document.PointRange;

                // With no document the range is the unit cube from 0,0,0 to 1,1,1, so fitting a
                // view still has a non-empty box.
                return new CwBox3D(new CwDouble3D(0, 0, 0), new CwDouble3D(1, 1, 1));
            }
        }

        // property that returns the active document
        public ICuDocument Document { get { return _TheApplication.Document; } }

        // returns the currently active view into this document
        public ICuRenderingViewport ActiveViewport { get { return _ActiveViewport; } set { _ActiveViewport = (CwRenderingViewport)value; } }

        // invalidate the views
        public void InvalidateViews() { foreach (CwRenderingViewport viewport in _Viewports) viewport.Invalidate(); }

        // this routine will close the current project if there is one
        public bool VerifyClose()
        {
            // the verify close might ask and resolve the save point cloud/project conflicts
            if (!Document.VerifyClose())
                return false;

            // Views are told to close only after the document agrees; a refusal leaves every list
            // untouched.
            foreach (CwRenderingViewport viewport in _Viewports) {
                if (viewport.ViewAction != null)
                    viewport.ViewAction.OnViewClose();
            }

            // Geometry and renderables are dropped before the final repaint so views never draw
            // stale objects of the closed project.
            RemoveAllNamedGeometries();
            CloseAllControls();
            _Renderables.Clear();
            InvalidateViews();
            return true;
        }

        // shows the open project dialog and the open project dialog
        // and reinit views
        public bool OpenProject()
        {
            if (!Document.OpenProject())
                return false;

            // Views are reinitialised only when the document actually opened a project.
            InitialUpdate();
            InvalidateViews();
            return true;
        }

        public bool SaveProject()
        {
            return Document.SaveProject();
        }

        public bool SaveAsProjectAs()
        {
            return Document.SaveProjectAs();
        }

        public bool ImportModelSpaceView()
        {
            if (!Document.ImportModelSpaceView())
                return false;
            InitialUpdate();
            InvalidateViews();
            return true;
        }

        public bool ImportMultiStation()
        {
            if (!Document.ImportMultiStation())
                return false;
            InitialUpdate();
            InvalidateViews();

            return true;
        }

        public bool CloseModelSpaceView()
        {
            // Unlike VerifyClose on the model, this keeps views, controls, geometry and
            // renderables and only repaints.
            if (!Document.VerifyClose())
                return false;

            InvalidateViews();
            return true;
        }

        /// <summary>
        /// Two passes: every view gets its action and initial update before any is asked to
        /// regenerate caches.
        /// </summary>
        public void InitialUpdate()
        {
            //for all views
            foreach (CwRenderingViewport viewport in _Viewports) {
                // if we have no action page, get one
                if (viewport.ViewAction == null && _TheApplication.NewViewActionCallback != null)
                    viewport.ViewAction = _TheApplication.NewViewActionCallback(viewport);

                // tell action pag to initialize to new document
                if (viewport.ViewAction != null)
                    viewport.ViewAction.OnViewInitialUpdate();
            }

            foreach (CwRenderingViewport viewport in _Viewports) {
                // have each action page reload all of its caches
                if (viewport.ViewAction != null)
                    viewport.ViewAction.OnViewForceRegenerate();
            }
        }

        #endregion

        // method to register a viewport
        public void RegisterViewport(CwRenderingViewport viewport)
        {
            // Null is ignored; the same viewport added twice is kept twice.
            if (viewport != null)
                _Viewports.Add(viewport);
        }

        // method to force a viewport to go away
        public void RemoveViewport(CwRenderingViewport viewport)
        {
            if (viewport != null)
                _Viewports.Remove(viewport);
        }

        // method to set cursors on all the viewports
        public void SetRenderingViewCursor(System.Windows.Forms.Cursor cursor)
        {
            // The cursor goes to every registered view, not only the active one.
            foreach (CwRenderingViewport viewport in _Viewports) {
                viewport.Cursor = cursor;
            }
        }
    }
}
