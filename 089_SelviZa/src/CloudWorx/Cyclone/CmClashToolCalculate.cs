using System;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
    public partial class CmClashTool
    {
        /// <summary>
        /// Checks the source point clouds against the source geometry with the server's
        /// interference tester, inside the project's cut planes, and keeps the point sets it
        /// makes of the clashing points and of the others; shows them as asked.
        /// </summary>
        public void Calculate(CmProgressUpdater progress, double percentage, bool visibleOnly, bool display)
        {
            progress.NewCounter(_SourceRefs.Count, percentage);
            if (_IInterferenceTool == null)
            {
                Guid iid = new Guid(IID.ICyCwInterferenceTester2);
                _IInterferenceTool = (ICyCwInterferenceTester2)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
            }
            SetCutPlanes(_IInterferenceTool);
            object cxgFile = _CxgFile;
            foreach (CmDbRef sourceRef in _SourceRefs)
            {
                S_CyDbRef pointSet = (S_CyDbRef)sourceRef;
                S_CyRgdBdyTxf txf = (S_CyRgdBdyTxf)_SourceRefToTxf[sourceRef];
                S_CyDbRef clashSet, clearSet;
                _IInterferenceTool.CheckInterferenceEx(ref pointSet, ref txf, ref cxgFile,
                    _MinTolerance / OwnerProject.Scale, _MaxTolerance / OwnerProject.Scale, visibleOnly,
                    out clashSet, out clearSet);
                var clashRef = new CmDbRef(clashSet);
                var clearRef = new CmDbRef(clearSet);
                if (!clashRef.IsNull)
                {
                    _ClashRefs.Add(clashRef);
                    _ClashRefToSourceRef[clashRef] = sourceRef;
                }
                if (!clearRef.IsNull)
                    _ClashInvRefs.Add(clearRef);
                progress.IncrementCountThrow(1);
            }
            Display(display);
        }
    }
}
