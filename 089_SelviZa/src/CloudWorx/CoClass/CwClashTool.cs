/*
 * Wraps a clash-detection engine behind a COM-visible tool. Settings and sources are forwarded to
 * an ICmClashTools instance, and execution checks them before wrapping the tool in a
 * CwClashResult. The engine is one of three things: a CmClashTools bound to the owner's Cyclone
 * project, a CmExtClashTools built from a scale, or null when the owner is not a Cyclone project.
 * Every member tests _ClashTool for null, so a tool without an engine silently ignores setters,
 * and its getters return fixed defaults. Close is reached only through Dispose(true); it releases
 * the engine and clears the reference, after which the tool behaves like one that never had an
 * engine.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	using CmClashTools = SelviZa.CloudWorx.Cyclone.CmClashTools;
    using RGBA = SelviZa.CycloneModel.Geometry.RGBA;
	using CmGeometricObj = SelviZa.CycloneModel.Geometry.CmGeometricObj;

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwClashTool))]
	public partial class CwClashTool : CwExecutableTool, ICwClashTool, IDisposable
    {
        /// <summary>
        /// Owner object.
        /// </summary>
        private readonly CwProject _Owner = null;

        /// <summary>
        /// Clash tool implementation.
        /// </summary>
        private ICmClashTools _ClashTool = null;

        /// <summary>
        /// Flag if this object has been disposed of.
        /// </summary>
        private bool _Disposed = false;

        /// <summary>
        /// Owner project.
        /// </summary>
        public CwProject Owner
        {
            get { return _Owner; }
        }

        /// <summary>
        /// Underlying clash tool implementation.
        /// </summary>
        public ICmClashTools CycloneClashTool
        {
            get { return _ClashTool; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner project.</param>
        public CwClashTool(CwProject owner)
        {
            // owner must be non-null because IsCyclone is read at once. Only Cyclone projects get
            // an engine; for any other owner _ClashTool stays null and every member falls back to
            // its no-engine default.
            _Owner = owner;

            if (_Owner.IsCyclone)
            {
                _ClashTool = new CmClashTools(_Owner.CycloneProject);
            }
        }

        /// <summary>
        /// Builds a tool with no owner project, so Owner returns null and the engine is created
        /// from the scale alone.
        /// </summary>
        public CwClashTool(double scale)
        {
            _Owner = null;
            _ClashTool = new SelviZa.CloudWorx.Cyclone.CmExtClashTools(scale);
        }

        /// <summary>
        /// Close.
        /// </summary>
        private void Close()
        {
            // Only a CmClashTools engine is disposed here, but the reference is cleared for either
            // kind of engine, so later calls take the no-engine paths.
            if (_ClashTool != null)
            {
                (_ClashTool as CmClashTools)?.Dispose();

                _ClashTool = null;
            }
        }

        ~CwClashTool()
        {
            // The finalizer passes false, so Close is not run and the engine is not touched from
            // finalization.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // The flag makes a second Dispose call, or a finalizer run after Dispose, do nothing.
            if (_Disposed) return; _Disposed = true;

            if(isDisposing)
            {
                Close();
            }
        }

        /// <summary>
        /// Set the source point cloud layer.
        /// </summary>
        /// <param name="flags">Layer flags. Can be a combination of CwConstants.CwScanSourceSet's value.</param>
        public void SetSourcePoints(int flags)
        {
            if (_ClashTool != null)
            {
                _ClashTool.SetSourcePoints(flags);
            }
        }

		/// <summary>
        /// Set the source geometry.
        /// </summary>
        /// <param name="geometries">Geometries.</param>
		public void SetSourceGeometry(ICwGeometricObj[] geometries)
        {
            if (_ClashTool != null)
            {
                // Items that are not CwGeometricObj are dropped without error, so the engine may
                // receive fewer geometries than were passed, or an empty list. geometries must not
                // be null when an engine exists.
                List<CmGeometricObj> objs = new List<CmGeometricObj>(geometries.Length);
                foreach(ICwGeometricObj geo in geometries)
                {
                    if(geo is CwGeometricObj)
                    {
                        CwGeometricObj g = (CwGeometricObj)geo;
                        objs.Add(g.CmGeometry);
                    }
                }
                _ClashTool.SetSourceGeometry(objs);
            }
        }

        /// <summary>
        /// Set the source geometry file.
        /// </summary>
        /// <param name="cxgFile">CXG file path</param>
        public void SetSourceGeometryFile(string cxgFile)
        {
            // The path goes to the engine's string overload of SetSourceGeometry; no check on the
            // file is made here.
            if (_ClashTool != null) _ClashTool.SetSourceGeometry(cxgFile);
        }

        /// <summary>
        /// Minimum tolerance. Deviations less than this value are considered as no-interference.
        /// </summary>
        public double MinTolerance
        {
            get { return _ClashTool != null ? _ClashTool.InterferingTolerance : 0.0; }
            set { if (_ClashTool != null) _ClashTool.InterferingTolerance = value; }
        }

        /// <summary>
        /// Distance threshold for determining connected components:
        /// interfering points with their Euclidean distance less than this value 
        /// are considered as connected.
        /// </summary>
        public double DistanceThreshold
        {
            get { return _ClashTool != null ? _ClashTool.ClusterDistance : 0.0; }
            set { if (_ClashTool != null) _ClashTool.ClusterDistance = value; }
        }

        /// <summary>
        /// Density threshold for extracting noise. Clusters consisting of points fewer
        /// than this threshold will be considered as noise and removed from output.
        /// </summary>
        public double DensityThreshold
        {
            get { return _ClashTool != null ? _ClashTool.DensityThreshold : 0.0; }
            set { if (_ClashTool != null) _ClashTool.DensityThreshold = value; }
        }

        /// <summary>
        /// The color of the interfering points. Semi-transparent setting is supported.
        /// A transparent color will only be valid when the point color scheme is not
        /// "OriginalColor". 
        /// </summary>
        public CwRGBA InterferingPointColor
        {
            get 
            {
                if (_ClashTool != null)
                {
                    RGBA c = _ClashTool.InterferingPointColor;
                    return new CwRGBA(c.r, c.g, c.b, c.a);
                }
                // Without an engine the getter reports white with alpha 0, and the setter does
                // nothing.
                return new CwRGBA(255, 255, 255, 0);
            }
            set { if (_ClashTool != null) _ClashTool.InterferingPointColor = new RGBA(value.R, value.G, value.B, value.A); }
        }

        /// <summary>
        /// Interfering point display mode.
        /// </summary>
        public int InterferingPointMode
        {
            // 1 is the value reported when no engine exists; setting the mode is then ignored.
            get { return _ClashTool != null ? _ClashTool.InterferencePointMode : 1; }
            set { if (_ClashTool != null) _ClashTool.InterferencePointMode = value; }
        }

        /// <summary>
        /// Whether or not to automatically hide the original points.
        /// </summary>
        public bool HideOriginalPoints
        {
            get { return _ClashTool != null ? _ClashTool.HideOriginalPoints : false; }
            set { if (_ClashTool != null) _ClashTool.HideOriginalPoints = value; }
        }

        /// <summary>
        /// Execute with a progress monitor.
        /// </summary>
        public ICwProgressMonitor ExecuteAndMonitor()
        {
            // Only wraps this tool in a monitor; nothing is executed by this method itself.
            CwProgressMonitor monitor = new CwProgressMonitor(this);
            return monitor;
        }

        /// <summary>
        /// Execute this clash test on the source specified.
        /// </summary>
        /// <returns>Clash result containing the information for reporting.</returns>
        public ICwClashResult Execute()
        {
            // Runs with a null progress callback; the result is null when there is no engine or
            // the settings fail the check.
            return ExecuteTool(null) as ICwClashResult;
        }

        /// <summary>
        /// Execute the aligned tool.
        /// </summary>
        /// <param name="progressCb">Progress callback.</param>
        public override object ExecuteTool(SelviZa.CloudWorx.Interface.ICwProgressUpdaterSink progressCb)
        {
            CwProgressUpdaterSink sink = new CwProgressUpdaterSink(progressCb);
            // An OnCheck return of 0 means the settings were accepted and the check ran with the
            // sink. Any other code, or a missing engine, is logged and produces null. The result
            // is built from this tool itself rather than from a copy of its settings.
            if (_ClashTool != null && _ClashTool.OnCheck(sink) == 0)
				return new CwClashResult(this);
            CwLog.WriteLine("Invalid settings for clashing.");
            return null;
        }
	}
}
