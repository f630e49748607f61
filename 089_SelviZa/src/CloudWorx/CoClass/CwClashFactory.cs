/*
 * Creates clash-related COM objects: cell enumerators, clash tools bound to a project or to a
 * scale alone, and point clusterers. The constructor runs license validation before any object can
 * be created. Point clustering turns the interface points into Point3D values and runs the Cyclone
 * cluster tool with the given distance and density thresholds. The resulting clusters are then
 * wrapped in an enumerator.
 */
using System.Collections.Generic;
using System.Reflection;

using LSG = SelviZa;
using LC = SelviZa.Licensing;
using LA = SelviZa.LinearAlgebra;

using LGCG = SelviZa.CycloneModel.GeomAlgUtils;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Name: CwClashFactory
    /// Description: COM co-class for a CloudWorx clash factory
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwClashFactory))]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    [System.ComponentModel.LicenseProvider(typeof(SelviZa.Licensing.AuthorizationComponent))]
    public class CwClashFactory: CwFactory, SelviZa.CloudWorx.Interface.ICwClashFactory, LC.IModuleLicensing
    {
        public string LicenseModuleName
        {
            get
            {
                return "CWCLH";
            }
        }
        #region Helpers

        public const string ClassName = "Clash"; // a version-stable class name

        protected override string GetName()
        {
            return ClassName;
        }

        #endregion // Helpers


        #region Construction/Destruction

        /// <summary>
        /// Sets the license context, then validates through LicenseManager. Validation throws if no
        /// valid license is found, which stops construction. The returned license is disposed at
        /// once by the using block.
        /// </summary>
        public CwClashFactory()
        {
            System.ComponentModel.LicenseManager.CurrentContext = LSG.Licensing.LicenseUtilities.License;
            using (System.ComponentModel.LicenseManager.Validate(this.GetType(), this))
            {
            }
        }

        #endregion

        #region ICwClashFactory Members

        public LSG.CloudWorx.Interface.ICwCellEnumerator CreateCells(LSG.CloudWorx.Interface.ICwProject project, double cellSize, int maxCells, bool clippedOnly)
        {
            return new CwCellEnumerator(project, cellSize, maxCells, clippedOnly);
        }

        /// <summary>
        /// The cast throws if the project is not a CwProject.
        /// </summary>
        public LSG.CloudWorx.Interface.ICwClashTool CreateClashTool(LSG.CloudWorx.Interface.ICwProject project)
        {
            return new CwClashTool((CwProject)project);
        }

        public LSG.CloudWorx.Interface.ICwClashTool CreateExtClashTool(double scale)
        {
            return new CwClashTool(scale);
        }

        /// <summary>
        /// Pairs each input point with a converted Point3D in the same order. minClusterDist sets
        /// the distance threshold and minSpacing sets the density threshold. Cluster must run
        /// before Clusters is read.
        /// </summary>
        public LSG.CloudWorx.Interface.ICwClusterEnumerator CreatePointCluster(LSG.CloudWorx.Interface.CwDouble3D[] p_points,
                                                                            double minClusterDist, double minSpacing)
        {
            List<LA.Point3D> points = new List<LinearAlgebra.Point3D>(p_points.Length);
            for (int i = 0; i < p_points.Length; i++)
                points.Add(CwConvert.ToPoint3D(p_points[i]));
            
            LGCG.CmPointClusterTool ci = new LSG.CycloneModel.GeomAlgUtils.CmPointClusterTool(points);
            ci.DistanceThreshold = minClusterDist;
            ci.DensityThreshold = minSpacing;

            ci.Cluster();

            return new CwInvariantClusterEnumerator(ci.Clusters);
        }
        #endregion
    }
}
