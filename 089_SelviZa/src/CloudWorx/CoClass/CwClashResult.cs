/*
 * Reports a clash outcome by reading the Cyclone clash tool of the CwClashTool that owns it. When
 * that tool is null, the result reads as no interference: false, zero points and no cluster
 * enumerator.
 */
using CLD = SelviZa.CloudWorx;
using LSG = SelviZa;


namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// CwClashResult is the class to retrieve the clash information.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwClashResult))]

    public class CwClashResult : SelviZa.CloudWorx.Interface.ICwClashResult
    {

        private readonly CwClashTool _Owner;
        /// <summary>
        /// Both properties read through the owner on every access, so the result always reflects
        /// the owner's current Cyclone tool.
        /// </summary>
        public CwProject OwnerProject
        {
            get
            {
                return _Owner.Owner;
            }
        }
        public LSG.CloudWorx.Cyclone.ICmClashTools CycloneClashTool
        {
            get
            {
                return _Owner.CycloneClashTool;
            }
        }

        public CwClashResult(CwClashTool owner)
        {
            _Owner = owner;
        }

        #region ICwClashResult Members

        public bool IsInterfering
        {
            get { return CycloneClashTool != null ? CycloneClashTool.IsInterfering : false; }
        }

        public int NumberInterferingPoints
        {
            get { return CycloneClashTool != null ? CycloneClashTool.GetNumInterferingPoints() : 0; }
        }

        /// <summary>
        /// Returns null rather than an empty enumerator when there is no Cyclone clash tool.
        /// </summary>
        public LSG.CloudWorx.Interface.ICwClusterEnumerator GetClusters()
        {
            if(CycloneClashTool == null)
                return null;
            return new CwClusterEnumerator(this);
        }

        #endregion
    }
}
