/*
 * Holds one view's clash-check setup and results and drives Cyclone COM tools through the EvraVan
 * interop types. Callers set the source point clouds, geometry file, tolerances, density threshold
 * and cluster distance, and each source cloud's transform is captured from the project when the
 * sources are set. Results are kept as two lists of point-set references, the clashing sets and
 * their inverse. Display shows or hides these lists in the view, and GetStats counts them.
 * CalculateCluster feeds the clashing sets to a point cluster tool and converts each cluster's box
 * and points into model coordinates, while disposal releases the interference tester and deletes
 * the view's clash sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

using EvraVan;

namespace SelviZa.CloudWorx.Cyclone
{
    public partial class CmClashTool : CmDisposable
    {
        /// <summary>
        /// Construct a new CmClashTool
        /// </summary>
        public CmClashTool(CmClashTools owner, CmDbRef viewRef)
        {
            // The owner supplies the project through OwnerProject, which most methods here depend
            // on.
            _Owner = owner;

            _ViewRef = viewRef;

            _SourceRefs = new List<CmDbRef>();
            _SourceRefToTxf = new Dictionary<CmDbRef, CmRigidTxf>();

            _ClashRefs = new List<CmDbRef>();
            _ClashInvRefs = new List<CmDbRef>();
            _ClashRefToSourceRef = new Dictionary<CmDbRef, CmDbRef>();

            // There is no interference tester until one is assigned, and Cleanup releases it only
            // when set.
            _IInterferenceTool = null;
        }
        
        /// <summary>
        /// Releases the COM interference tester, deletes the clash sets tied to this view and
        /// clears the result lists; source settings and tolerances are kept.
        /// </summary>
        private void Cleanup()
        {
            if (_IInterferenceTool != null)
            {
                Marshal.ReleaseComObject(_IInterferenceTool);
                _IInterferenceTool = null;
            }

            CmPointClouds clouds = OwnerProject.PointClouds;
            clouds.DeleteClashsetsIf(_ViewRef);

            _ClashRefs.Clear();
            _ClashInvRefs.Clear();
            _ClashRefToSourceRef.Clear();
        }

        protected override void Dispose(bool isDisposing)
        {
            // The flag makes repeated Dispose calls do nothing, so the COM object is not released
            // twice. Cleanup runs only on explicit disposal because it reaches into the project's
            // objects.
            if (_Disposed)
                return;

            _Disposed = true;
            if (isDisposing)
            {
                // first clean up the referenced objects
                Cleanup();
            }
        }

        /// <summary>
        /// Returns null when the project has no view manager for _ViewRef, and callers must check
        /// for it.
        /// </summary>
        EvraVan.ICyComPointViewMgr GetPointViewMgrIfc()
        {
            CmPointViewMgr mgr = OwnerProject.PointViewManagers.GetPointViewMgr(_ViewRef);
            if (mgr == null)
                return null;

            return mgr.Interface;
        }


        /// <summary>
        /// Set the source to be checked for the potential clash.
        /// The source should not include any point cloud that is displayed in this view.
        /// </summary>
        public void SetSourcePoints(IList<CmDbRef> rSourceRefs)
        {
            // Clearing first makes each call replace the sources, so an empty list or a project
            // without point clouds leaves no sources.
            _SourceRefs.Clear();
            _SourceRefToTxf.Clear();

            CmPointClouds clouds = OwnerProject.PointClouds;
            if (clouds == null)
                return;

            for (int i = 0; i < rSourceRefs.Count; ++i)
            {
                CmDbRef ptRef = rSourceRefs[i];
                int index = clouds.Find(ptRef);
                // References not found in the project are skipped without notice.
                if (index < 0)
                    continue;

                // A duplicate reference is added to the list again while its transform entry is
                // overwritten, so GetStats counts its points twice. The transform is the cloud's
                // at the time of this call.
                _SourceRefs.Add(ptRef);
                _SourceRefToTxf[ptRef] = clouds.At(index).Txf;
            }
        }

        /// <summary>
        /// Load the cxg and set the cxg to the project. This must not be the cxg file for the current cloud!
        /// </summary>
        /// <param name="cxgFile">The cxg file for the scene not being displayed.</param>
        public void SetSourceGeometry(string cxgFile)
        {
            _CxgFile = cxgFile;
        }

        public void SetTolerance(double minTol, double maxTol)
        {
            _MinTolerance = minTol;
            _MaxTolerance = maxTol;
        }

        public void SetDensityThreshold(double spacing)
        {
            _DensityThreshold = spacing;
        }

        public void SetClusterDistance(double distance)
        {
            _ClusterDistance = distance;
        }

        /// <summary>
        /// Copies each of the project's clip planes into the tester. The origin is divided by the
        /// project scale, mirroring the multiplication by Scale when cluster results come back,
        /// while the normal is a direction and stays unscaled.
        /// </summary>
        private void SetCutPlanes(EvraVan.ICyCwInterferenceTester2 tool)
        {
            IList<CmPlane> planes = new List<CmPlane>(OwnerProject.ClipManager.GetPlanes());
            foreach (CmPlane plane in planes)
            {
                Point3D origin = plane.PlaneOrigin / OwnerProject.Scale;
                Vector3D normal = plane.Normal;

                S_CyPlane aPlane;
                aPlane.mPxOrigin = origin.X;
                aPlane.mPyOrigin = origin.Y;
                aPlane.mPzOrigin = origin.Z;

                aPlane.mDxNorm = normal.X;
                aPlane.mDyNorm = normal.Y;
                aPlane.mDzNorm = normal.Z;

                tool.AddCutPlaneEx(ref aPlane);
            }
        }

        /// <summary>
        /// showClash true passes 0 for the clashing sets and 1 for the inverse sets, and false
        /// swaps the two. An empty list is skipped, and PartitionChange is set only after an actual
        /// change.
        /// </summary>
        public void Display(bool showClash)
        {
            ICyComPointViewMgr comMgr = GetPointViewMgrIfc();
            if (comMgr == null)
                return;

            if (_ClashRefs.Count > 0)
            {
                Object refs = CyCom.DbRefListToVariant(_ClashRefs);
                comMgr.HidePointSets(showClash ? 0 : 1, ref refs);
                OwnerProject.LodManager.PartitionChange = 1;
            }

            if (_ClashInvRefs.Count > 0)
            {
                Object refs = CyCom.DbRefListToVariant(_ClashInvRefs);
                comMgr.HidePointSets(showClash ? 1 : 0, ref refs);
                OwnerProject.LodManager.PartitionChange = 1;
            }
        }

        public void GetStats(bool showClash, out int numSrcRef, out int numClashRef,
                                             out int numSrcPts, out int numClashPts)
        {
            CmPointClouds clouds = OwnerProject.PointClouds;

            // References that are no longer in the project still count in numSrcRef but add no
            // points.
            numSrcRef = _SourceRefs.Count;
            numSrcPts = 0;
            {
                for ( int i = 0; i < _SourceRefs.Count; ++i)
                {
                    CmDbRef ptRef = _SourceRefs[i];
                    int index = clouds.Find(ptRef);
                    if (index < 0)
                        continue;
                    CmPointCloud cloud = clouds.At(index);
                    numSrcPts += (int)cloud.SetSize;
                }
            }

            // showClash selects which result list is counted, matching the list Display treats the
            // same way.
            List<CmDbRef> clashRefs = showClash ? _ClashRefs : _ClashInvRefs;
            numClashRef = clashRefs.Count;
            numClashPts = 0;
            {
                for ( int i = 0; i < clashRefs.Count; ++i)
                {
                    CmDbRef ptRef = clashRefs[i];
                    int index = clouds.Find(ptRef);
                    if (index < 0)
                        continue;
                    CmPointCloud cloud = clouds.At(index);
                    numClashPts += (int)cloud.SetSize;
                }
            }
        }

        public int CalculateCluster( IList<CmCluster> clusters)
        {
            // With no clashing sets, it returns 0 before any COM tool is requested.
            if (_ClashRefs.Count == 0)
                return 0;

            int numClusterFound = 0;

            using (CmComAutoRelease release = new CmComAutoRelease())
            {
                // get a 'Point Cluster Tool'
                object cts = "Cyclone.PointClusterTool";
                EvraVan.ICyPointClusterTool tool = (EvraVan.ICyPointClusterTool)CmCycloneCom.OpContext.GetToolkitByName(ref cts);

                // The tool is registered with the auto-release object that belongs to this using
                // block.
                release.Add(tool);

                for (int i = 0; i < _ClashRefs.Count; ++i)
                {
                    // Each clashing reference is converted to the COM reference struct the tool
                    // takes.
                    EvraVan.S_CyDbRef cycloneRef = (EvraVan.S_CyDbRef)_ClashRefs[i];
                    tool.AddPointSetRefEx(ref cycloneRef);
                }

                // add the ComPointViewMgr
                tool.SetPointViewMgr((CyComPointViewMgr)GetPointViewMgrIfc());

                // set the density threshold if cyclone 7.0 or greater
                if (CmCycloneCom.CycloneVersion >= 7.0)
                    tool.DensityThreshold = _DensityThreshold;

                // set the distance threshold for clustering
                tool.DistanceThreshold = _ClusterDistance;

                // calculate clusters
                try
                {
                    // A failed StartCluster is only logged; tool.Result below decides whether any
                    // clusters are read.
                    tool.StartCluster();
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Exception in StartCluster.", ex);
                }

                // Check if the calculation was done correctly.
                if (tool.Result)
                {
                    CmPointViewMgr viewMgr = OwnerProject.PointViewManagers.GetPointViewMgr(_ViewRef);
                    // Without a view manager, a default-constructed transform takes the place of
                    // the view's.
                    CmRigidTxf  viewTxf = viewMgr != null ? viewMgr.Txf : new CmRigidTxf();

                    // get back some infos
                    int numClusters = tool.NumberClusters;
                    for (int i = 0; i < numClusters; ++i)
                    {
                        int numClusterPnts = tool.GetClusterNumberPoints(i);
                        // Clusters with no points are skipped and not counted.
                        if (numClusterPnts <= 0)
                            continue;

                        // Dump some labelling info from the clusterTool.
                        EvraVan.S_CyBbox3d clusterBox;
                        EvraVan.S_CyRgdBdyTxf clusterXfm;

                        // get back the cluster innormal coordinates
                        tool.GetClusterRangeBoxEx(i, out clusterBox, out clusterXfm);

                        // The box extents are in the tool's units; e.g. low corner (1, 2, 0) and
                        // high corner (3, 2.5, 1) with Scale 2 give length, width and height of 4,
                        // 1 and 2.
                        double xl = clusterBox.mHx - clusterBox.mLx;
                        double yw = clusterBox.mHy - clusterBox.mLy;
                        double zh = clusterBox.mHz - clusterBox.mLz;
                        Vector3D lwh = new Vector3D(xl, yw, zh) * OwnerProject.Scale;

                        // convert it to the model coordinates
                        CmRigidTxf mixTxf = OwnerProject.Scale * new CmRigidTxf(clusterXfm);
                        // The cluster pose is first scaled into model units and then placed by the
                        // view transform, and the box takes its center and rotation from the
                        // result.
                        CmRigidTxf toWorld = viewTxf * mixTxf;

                        // set the cluster to the list
                        CmLimitBox box = new CmLimitBox((Point3D)toWorld.Translation, lwh, toWorld.Rotation);

                        if (CmCycloneCom.CycloneVersion >= 7.0)
                        {
                            try
                            {
                                Object pnts;
                                tool.GetInterferingPoints(i, out pnts);

                                List<Point3D> interferingPoints = CyCom.VariantToPoint3DList(pnts);

                                // transform the points back to model coordinates
                                for ( int k = 0; k < interferingPoints.Count; ++k)
                                    interferingPoints[k] = viewTxf * (OwnerProject.Scale * interferingPoints[k]);

                                clusters.Add(new CmCluster(box, numClusterPnts, interferingPoints));
                                ++numClusterFound;
                                // continue skips the fallback below, so each cluster is added
                                // once: with its points on success, or without them on versions
                                // before 7.0 or after a logged exception.
                                continue;
                            }
                            catch (Exception ex)
                            {
                                CmLog.WriteException("Exception in CyClusterTool.GetInterferingPoints.", ex);
                            }
                        }

                        clusters.Add(new CmCluster(box, numClusterPnts, null));
                        ++numClusterFound;
                    }
                }
            }

            // Counts only the clusters appended in this call, and the caller's list is not cleared
            // first.
            return numClusterFound;
        }

        CmProject OwnerProject
        {
            get { return _Owner.Owner; }
        }

        public CmDbRef ViewRef
        {
            get { return _ViewRef; }
        }

        readonly CmClashTools _Owner;
        readonly CmDbRef _ViewRef;         // the viewing view

        string _CxgFile;                 // the cxg file to use as the source (must not be the cloud displayed).

        readonly List<CmDbRef> _SourceRefs;                             // the referenced point cloud in the project
        readonly Dictionary<CmDbRef, CmRigidTxf> _SourceRefToTxf;         // the transformation for the above referenced pointclouds

        double _MinTolerance;
        double _MaxTolerance;

        double _DensityThreshold;
        double _ClusterDistance;

        /// <summary>
        /// These hold the clashing point sets and their inverse. Display and GetStats choose
        /// between them by showClash, and Cleanup empties both.
        /// </summary>
        readonly List<CmDbRef> _ClashRefs;
        readonly List<CmDbRef> _ClashInvRefs;
        readonly Dictionary<CmDbRef, CmDbRef> _ClashRefToSourceRef;

        EvraVan.ICyCwInterferenceTester2 _IInterferenceTool;

        /// <summary>
        /// Set by the first Dispose call so that later calls return at once.
        /// </summary>
        bool _Disposed;
    }

    /// <summary>
    /// Hold the clash setting etc.
    /// </summary>
    class ClashSettings
    {
        /// <summary>
        /// Starting values for a new settings object, including a tolerance range from -1000 up to
        /// 0.006.
        /// </summary>
        public ClashSettings()
        {
            VisibleOnly = false;
            HideOriginalPoints = true;
            InterferingPointMode = 1;
            InterferingPointColor = RGBA.Magenta;

            MinTolerance = -1000;
            MaxTolerance = 0.006;

            ClusterDistance = 0.25;
            DensityThreshold = 0.001;
        }

        public bool VisibleOnly;
        public bool HideOriginalPoints;
        public int InterferingPointMode;
        public RGBA InterferingPointColor;

        public double MinTolerance;
        public double MaxTolerance;
        public double ClusterDistance;
        public double DensityThreshold;
    }
}
