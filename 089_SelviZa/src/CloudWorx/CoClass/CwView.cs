using System;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// CwView implements ICwView interface which provides CwView methods
    /// and properites for rendering and point query and view manipulation.
    /// </summary>
    /// 
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwView))]
    public class CwView : ICwView, IDisposable
    {
        private CwViewSettings _ViewSettings;
        private CwViewCamera _ViewCamera;
        private CwFence _ViewFence;
        private readonly CwProject _Owner;
        private readonly CmView _CycloneView;
        private bool _Disposed;

        /// <summary>
        /// Access to the owner for this view
        /// </summary>
        public CwProject Owner
        {
            get { return _Owner; }
        }

        /// <summary>
        /// Gets a reference to the CloudWorx Cyclone View 
        /// instance associated with this CloudWorx View.
        /// </summary>
        public CmView CycloneView
        {
            get { return _CycloneView; }
        }

        /// <summary>
        /// Constructs a new object of CwView.
        /// </summary>
        /// <param name="owner"> CwProject is a container of CwView </param>
        public CwView(CwProject owner)
        {
            _Owner = owner;
            _ViewSettings = new CwViewSettings(this);
            _ViewCamera = new CwViewCamera();
            _ViewFence = null;

            // _CycloneView is still unset here, so only IsCyclone decides. Each view gets a fresh
            // unique id from the project.
            if (_CycloneView == null && Owner.IsCyclone)
            {
                int viewId = Owner.GetNextUniqueId();
                _CycloneView = Owner.CycloneProject.Views.GetView(viewId);
            }
        }

        /// <summary>
        /// Finalizer which invokes Dispose method with false.
        /// </summary>
        ~CwView()
        {
            // A finalizer run skips Close, so the LOD manager is only told through an explicit
            // Dispose.
            Dispose(false);
        }

        /// <summary>
        /// Invokes Dispose method with true and remove this object from garbage collector.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the Cyclone view of this view when disposing.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (_Disposed)
            {
                return;
            }
            _Disposed = true;

            if (isDisposing)
            {
                Close();
            }
        }

        private void Close()
        {
            if (_CycloneView != null)
            {
                // Tells the project's LOD manager that this view id is gone.
                Owner.CycloneProject.LodManager.OnViewDeleted(_CycloneView.ViewId);
            }
        }

        #region Interface implementation

        /// <summary>Access to a property which specifies visibility of certain objects of database in the view</summary>
        /// <returns>an object containing information on visibility of certain objects of database in the view</returns>
        public ICwViewSettings ViewSettings
        {
            // Returns a copy, so edits must be assigned back to take effect on the view.
            get { return (ICwViewSettings)_ViewSettings.Clone(); }
            set
            {
                // The value must be a CwViewSettings, or the cast throws. A copy is stored and
                // then pushed to the Cyclone view.
                _ViewSettings = (CwViewSettings)((CwViewSettings)value).Clone();
                if (_CycloneView != null)
                {
                    _ViewSettings.ApplyCyclone(_CycloneView);
                    _CycloneView.Invalidate();
                }
            }
        }

        /// <summary>Access to a property which specifies view parameters</summary>
        /// <returns>an object containing view parameters, eye location, etc.</returns>
        public ICwViewCamera ViewCamera
        {
            get { return (ICwViewCamera)_ViewCamera.Clone(); }
            set
            {
                // Once the project is disposed, camera changes are ignored.
                if (Owner.Disposed) return;
                _ViewCamera = (CwViewCamera)((CwViewCamera)value).Clone();
                if (_CycloneView != null)
                {
                    CmCamera cec = _ViewCamera.BuildCamera();

                    // The camera, dynamic mode and transform are applied inside one
                    // Begin/EndViewChange bracket.
                    _CycloneView.BeginViewChange();

                    _CycloneView.Camera = cec;
                    _CycloneView.DynamicMode = CmView.EDynamicMode.Off;

                    // Without a custom transform, null lets Cyclone generate its own.
                    if (_ViewCamera.HasWorld2NdcTransform)
                        _CycloneView.WorldToNdcTransform = _ViewCamera.World2NdcTransform;
                    else
                        _CycloneView.WorldToNdcTransform = null;

                    _CycloneView.EndViewChange();
                }
            }
        }

        /// <summary>Access to a property which specifies view fence</summary>
        /// <returns>to a property which specifies view fence</returns>
        public ICwFence ViewFence
        {
            get { return _ViewFence == null ? null : (ICwFence)_ViewFence.Clone(); }
            set
            {
                _ViewFence = value == null ? null : (CwFence)((CwFence)value).Clone();
                if (_CycloneView != null)
                {
                    if (_ViewFence == null)
                    {
                        _CycloneView.Fence = null;
                    }
                    else
                    {
                        // Fence vertices are projected to screen pixels with the current camera. A
                        // later camera change does not re-project them.
                        CmCamera cec = _ViewCamera.BuildCamera();
                        CmTransform ctrans = cec.GetTransformToScreen();
                        var vertices = _ViewFence.Vertices;
                        int[] Ordinates = new int[2 * vertices.Count];
                        for (int i = 0; i < vertices.Count; i++)
                        {
                            var wp2 = ctrans * vertices[i];
                            // Adds 0.5 and truncates: 3.4 gives 3 and 3.5 gives 4. For negatives
                            // it truncates toward zero, so -0.7 gives 0.
                            Ordinates[2 * i] = (int) (0.5 + wp2.X);
                            Ordinates[2 * i + 1] = (int) (0.5 + wp2.Y);
                        }

                        // The final 0 selects the XY plane, as marked.
                        CmFenceData cfenceData = new CmFenceData(vertices.Count, Ordinates, 0 /*XY*/);
                        _CycloneView.Fence = cfenceData;
                    }
                }
            }
        }

        /// <summary>This will override the creation of a world to NDC transform (the camera transform).
        /// Use(null) to restore to Cyclone generated transform.
        /// Use only locally and always restore Cyclone transform.
        /// Do not use permanently.
        /// The transform is a NET array in double format. Length should be 16 elements.</summary>
        public void SetWorldToNdcTransform(double[] transform)
        {
            if (_CycloneView != null)
            {
                // The array is expected to hold 16 doubles. Null restores the transform that
                // Cyclone generates.
                _CycloneView.WorldToNdcTransform = transform == null ? null : new CmTransform(transform,false);
            }
        }

        /// <summary>Creates object wich implements specified renderer</summary>
        /// <param name="name">interface name</param>
        /// <returns>specified instance of ICwRenderer interface</returns>
        public ICwRenderer CreateRenderer(String name)
        {
            if (name == "ICwRenderAsBitmap")
            {
                return new CwRenderAsBitmap(this);
            }
            if (name == "ICwRenderPoints")
            {
                return new CwRenderPoints(this);
            }
            if (name == "ICwRenderPointList")
            {
                return new CwRenderPointList(this);
            }
            if (name == "ICwRenderPointBlocks")
            {
                return new CwRenderPointBlocks(this);
            }
            // Any name other than the four listed is rejected.
            throw new ArgumentException("name");
        }

        /// <summary>Picks point in the view which closest to specified pixel</summary>
        /// <param name="x">The X-coordinate</param>
        /// <param name="y">The Y-coordinate</param>
        /// <param name="aperture">The aperture size (width and height of window centered on x,y)</param>
        /// <returns>the picked point or null if none</returns>
        public ICwPointRecord PickPoint(Int32 x, Int32 y, Int32 aperture)
        {
            // Views without a Cyclone view cannot pick points and throw.
            if (_CycloneView == null)
                throw new NotImplementedException();

            CmPickRecord pr = new CmPickRecord();
            if (!_CycloneView.PickPoint(x, y, aperture, pr))
                return null;
            return new CwPointRecord(pr);
        }

        /// <summary>Picks cloud point in the view which is closest to specified pixel
        /// and which lies on boundary of cloud point (e.g. it is a surface point)</summary>
        /// <param name="x">The X-coordinate</param>
        /// <param name="y">The Y-coordinate</param>
        /// <param name="aperture">The aperture size (width and height of window centered on x,y)</param>
        /// <returns>the picked point or null if none</returns>
        public ICwPointRecord PickPointOnSurface(Int32 x, Int32 y, Int32 aperture)
        {
            if (_CycloneView == null)
                throw new NotImplementedException();

            // If the surface pick throws or finds nothing, it falls back to a plain PickPoint with
            // the same pixel and aperture.
            try
            {
                var pickSurfaceTool = new CmPickSurfaceTool(_CycloneView, x, y, aperture);
                var record = pickSurfaceTool.PickResult;
                if (record != null)
                    return new CwPointRecord(record);
            }
            catch (Exception ex)
            {
                CwLog.WriteLine("Exception in CwView.PickPointOnSurface.\n{0}",ex);
                CwLog.WriteLine("Retry with CwView.PickPoint.");
            }
            return PickPoint(x, y, aperture);
        }

        /// <summary>Queries all points in the view which lie inside of the specified fence</summary>
        /// <param name="fence">The fence, note: xy only is relevant, any z value is ignored</param>
        /// <returns>the set of points in the view which lie inside of the specified fence</returns>
        public ICwPointEnumerable QueryPointsInFence(ICwFence fence)
        {
            if (_CycloneView == null)
                throw new NotImplementedException();

            CwQueryConstraint qc = new CwQueryConstraint(Owner);
            // A fence query keeps only visible, cached points. The full query below also includes
            // hidden ones.
            qc.VisibleOnly = true;
            qc.CacheOnly = true;
            qc.AddFilter(fence);
            return new CwPointEnumerable(Owner, qc);
        }



        /// <summary>Queries all points in the view
        ///  (subject to cache limitations of Speed vs Quality setting)</summary>
        /// <returns>the set of points in the view (may not all be stored in memory)</returns>
        public ICwPointEnumerable QueryPointsAll()
        {
            if (_CycloneView == null)
                throw new NotImplementedException();

            CwQueryConstraint qc = new CwQueryConstraint(Owner);
            qc.VisibleOnly = false;
            qc.CacheOnly = true;
            return new CwPointEnumerable(Owner, qc);
        }

        /// <summary>Invalidate, clear history, and disable dynamic mode for viewID</summary>
        public void ForceRegenerate()
        {
            if (_CycloneView != null)
                _CycloneView.ForceRegenerate();
        }

        /// <summary>Creates a pick ray given pixel coordinates of the camera</summary>
        /// <param name="x">X value of pixel ccordinate in view</param>
        /// <param name="y">Y value of pixel ccordinate in view</param>
        /// <param name="aperture">The aperture size(width and height of window centered on x,y)</param>
        /// <returns> Pickray </returns>
        public ICwPickRay CreatePickRay(Int32 x, Int32 y, Int32 aperture)
        {
            // Works from the stored camera alone, so it also answers when there is no Cyclone
            // view.
            return _ViewCamera.CreatePickRay(x, y, aperture);
        }

        /// <summary> Begin of view change </summary>
        public void BeginViewChange()
        {
            if(_CycloneView!=null)
                _CycloneView.BeginViewChange();
        }
        
        /// <summary>End of view change</summary>
        public void EndViewChange()
        {
            if (_CycloneView != null)
                _CycloneView.EndViewChange();
        }

        #endregion Interface implementation
    }
}
