/*
 * Keeps a name-to-visibility map of the servers in two top-level database containers and edits
 * their membership. The "SERVERS (all)" container holds every known server, and "SERVERS" holds
 * the visible subset, so a server counts as visible when it is a descendant of both.
 * UpdateSvrVisibilities rebuilds the map that IsSvrAvailable and IsSvrVisible read, so it must run
 * before those queries give current answers. RemoveServer and AttachServers change the containers
 * without touching the map. Methods report success as 0 and failure as -1 or an error code rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using SelviZa.CloudWorx.Cyclone.Com;
using System.Runtime.InteropServices;
using System.Reflection;
using EvraVan;
using SelviZa.CycloneModel.Core;
using Microsoft.Win32;

namespace SelviZa.CloudWorx.Cyclone
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CmConfigureServers
    {
        /// <summary>
        /// Server Map with List Name and Visibility 
        /// </summary>
        private Dictionary<string, bool> _MapSvrVisibility;
        public Dictionary<string, bool> MapSvrVisibility
        {
            get { return _MapSvrVisibility; }
            set { _MapSvrVisibility = value; }
        }

        #region Variables

        private int mLastErrorNo;
        private string mLastErrorMsg;
        #endregion


        #region Properties
        public int LastErrorNo
        {
            set { mLastErrorNo = value; }
            get { return mLastErrorNo; }
        }

        public string LastErrorMsg
        {
            set { mLastErrorMsg = value; }
            get { return mLastErrorMsg; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Whether the server named serverName is available, true means available.
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        public bool IsSvrAvailable(string serverName)
        {
            bool isSvrAvailable;

            // True whenever the name is a key, whatever its visibility value, so a hidden server
            // still counts as available.
            return _MapSvrVisibility.TryGetValue(serverName, out isSvrAvailable);
        }

        /// <summary>
        /// Whether the server named serverName is visible, true means visible.
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        public bool IsSvrVisible(string serverName)
        {
            bool isSvrVisible;

            // Unknown names fall back to false, the same as a known but hidden server.
            return _MapSvrVisibility.TryGetValue(serverName, out isSvrVisible) ? isSvrVisible : false;
        }

        public CmConfigureServers()
        {
            _MapSvrVisibility = new System.Collections.Generic.Dictionary<string, bool>();
        }

        public int RemoveServer(string serverName)
        {
            // Every COM object added to autoRelease is released when the using block ends,
            // including on the early return from the catch.
            using (CmComAutoRelease autoRelease = new CmComAutoRelease())
            {
                var objOpContext = CmOpContext.NewTransaction();
                autoRelease.Add(objOpContext);
                try
                {
                    // Pass 0 searches the all-servers container and pass 1 the visible one, so the
                    // server is removed from both; a missing container just skips its pass.
                    for (int i = 0; i < 2; ++i)
                    {
                        CmDbRef serverContainer;
                        EvraVan.ICyDbObj cySvrCtrtitle;
                        if (i == 0)
                            cySvrCtrtitle = GetAllServerCntr(out serverContainer);
                        else
                            cySvrCtrtitle = GetVisServerCntr(out serverContainer);

                        if (cySvrCtrtitle == null)
                            continue;
                        autoRelease.Add(cySvrCtrtitle);
                        // Get it's children
                        System.Collections.Generic.List<CmDbRef> vecRelatives;
                        if (!CyCom.GetRelatives(cySvrCtrtitle, CmRelationEnum.DESCENDANT | CmRelationEnum.ANY, CmClassId.Server, out vecRelatives))
                            continue;
                        for (int k = 0; k < vecRelatives.Count; k++)
                        {
                            EvraVan.ICyDbObj cyServer = (EvraVan.ICyDbObj)CmOpContext.GetObjIfcByClassId(vecRelatives[k], CmClassId.Server);
                            autoRelease.Add(cyServer);
                            string name = cyServer.Name;
                            // The match ignores case, so every descendant whose name differs only
                            // in case is removed too.
                            if (string.Compare(name, serverName, true) == 0)
                            {
                                cySvrCtrtitle.RemoveDescendant(cyServer);
                            }
                        }
                    }


                    // Both removals are committed together in one transaction; any exception
                    // aborts them all.
                    objOpContext.Commit();
                }
                catch (Exception exc)
                {
                    objOpContext.Abort();
                    CmLog.WriteException("Exception in ConfigureServers.RemoveServer.", exc);
                    int ret = Marshal.GetHRForException(exc);
                    // Returns the exception's HRESULT, mapping 0 to -1 so a failure is never
                    // mistaken for success.
                    return ret == 0 ? -1 : ret;
                }
            }
            return 0;
        }

        /// <summary>
        /// Both containers must exist, or -1 is returned before anything changes. change is not
        /// reset here, so the caller's count accumulates across calls.
        /// </summary>
        public int AttachServers(List<string> serverNames, bool show, ref int change )
        {
            using (CmComAutoRelease autoRelease = new CmComAutoRelease())
            {
                CmDbRef allSvrCntrtitleRef;
                ICyDbObj cySvrCtrtitle = GetAllServerCntr(out allSvrCntrtitleRef);
                if (cySvrCtrtitle == null)
                    return -1;
                autoRelease.Add(cySvrCtrtitle);
                CmDbRef visSvrCtrtitleRef;
                ICyDbObj cyCSSvrCtrtitle = GetVisServerCntr(out visSvrCtrtitleRef);
                if (cyCSSvrCtrtitle == null)
                    return -1;
                autoRelease.Add(cyCSSvrCtrtitle);
                // Get it's children
                List<CmDbRef> vecRelatives;
                if (!CyCom.GetRelatives(cySvrCtrtitle, CmRelationEnum.DESCENDANT | CmRelationEnum.ANY, CmClassId.Server, out vecRelatives))
                    return -1;
                // Only servers already under the all-servers container can be shown or hidden;
                // names not found there are silently ignored.
                CmSet<string> srvNames = new CmSet<string>(serverNames);
                for (int k = 0; k < vecRelatives.Count; k++)
                {
                    ICyDbObj cyServer = (ICyDbObj)CmOpContext.GetObjIfcByClassId(vecRelatives[k], CmClassId.Server);
                    string name = cyServer.Name;
                    if (srvNames.Contains(name))
                    {
                        if (show)
                            cyCSSvrCtrtitle.AddDescendant(cyServer);
                        else
                            cyCSSvrCtrtitle.RemoveDescendant(cyServer);
                        // Counted once per matching server, whether or not the add or remove
                        // actually altered the visible container.
                        change = change + 1;
                    }
                }
            }
            return 0;
        }

        public int VerifyServerDirectory(string serverName)
        {
            CmConfigureDatabases databasesObjRef = new CmConfigureDatabases();
            int nRet = databasesObjRef.SetServer(serverName);
            if (nRet == (int)CmResult.E_DatasvrUnavailable)
            {
                // Error details are copied only for the unavailable-server result; other codes are
                // returned without updating LastErrorNo or LastErrorMsg.
                mLastErrorNo = databasesObjRef.GetLastError;
                mLastErrorMsg = databasesObjRef.GetLastErrorMsg;
            }
            return nRet;
            
        }

        public int UpdateSvrVisibilities()
        {
            // Cleared first, so any early -1 return below leaves the map empty rather than stale.
            this._MapSvrVisibility.Clear();

            using (CmComAutoRelease autoRelease = new CmComAutoRelease())
            {
                CmDbRef allSvrCntrtitleRef;
                ICyDbObj cySvrCtrtitle = GetAllServerCntr(out allSvrCntrtitleRef);
                if (cySvrCtrtitle == null)
                    return -1;
                autoRelease.Add(cySvrCtrtitle);
                CmDbRef visSvrCtrtitleRef;
                ICyDbObj cyCSSvrCtrtitle = GetVisServerCntr(out visSvrCtrtitleRef);
                if (cyCSSvrCtrtitle == null)
                    return -1;
                autoRelease.Add(cyCSSvrCtrtitle);
                // Get it's children
                List<CmDbRef> allRelatives;
                if (!CyCom.GetRelatives(cySvrCtrtitle, CmRelationEnum.DESCENDANT | CmRelationEnum.ANY, CmClassId.Server, out allRelatives))
                    return -1;
                List<CmDbRef> csRelatives;
                if (!CyCom.GetRelatives(cyCSSvrCtrtitle, CmRelationEnum.DESCENDANT | CmRelationEnum.ANY, CmClassId.Server, out csRelatives))
                    return -1;

                CmSet<CmDbRef> allOldSvr = new CmSet<CmDbRef>(allRelatives);
                CmSet<CmDbRef> csOldSvr = new CmSet<CmDbRef>(csRelatives);

                #region UpdateMapSvrVisibility
                // Each server under the all-servers container gets an entry, true when the same
                // reference is also under the visible container. If two servers share a name, the
                // one enumerated later wins.
                foreach (CmDbRef svrRef in allOldSvr)
                {
                    EvraVan.ICyDbObj cyServer = (EvraVan.ICyDbObj)CmOpContext.GetObjIfcByClassId(svrRef, CmClassId.Server);
                    autoRelease.Add(cyServer);
                    string name = cyServer.Name;

                    bool bVisible = csOldSvr.Contains(svrRef);//If exist in cs container, visible
                    this._MapSvrVisibility[name] = bVisible;//update the map
                }
                #endregion

                #region RemoveOldCsServer
                // Removes visible-container entries whose server is no longer under the
                // all-servers container, so visible stays a subset of all.
                foreach (CmDbRef svrRef in csOldSvr)//To remove non-exist cs server
                {
                    if (!allOldSvr.Contains(svrRef))
                    {
                        EvraVan.ICyDbObj cyServer = (EvraVan.ICyDbObj)CmOpContext.GetObjIfcByClassId(svrRef, CmClassId.Server);
                        autoRelease.Add(cyServer);
                        cyCSSvrCtrtitle.RemoveDescendant(cyServer);
                    }
                }
                #endregion
            }

            return 0;
        }

        //Both Find All and Find CS server container
        private static EvraVan.ICyDbObj GetAllServerCntr(out CmDbRef serverContainer)
        {
            // The out reference is set even when null is returned; callers must check the return
            // value, not the reference.
            int error = CmHierModel.GetTopLevelContainerByName("SERVERS (all)", out serverContainer);
            if (error != 0 || serverContainer.IsNull)
                return null;
            else
                return (EvraVan.ICyDbObj)CmOpContext.GetObjIfc(serverContainer, IID.ICyDbObj);
        }
        private static EvraVan.ICyDbObj GetVisServerCntr(out CmDbRef serverContainer)
        {
            int error = CmHierModel.GetTopLevelContainerByName("SERVERS", out serverContainer);
            if (error != 0 || serverContainer.IsNull)
                return null;
            else
                return (EvraVan.ICyDbObj)CmOpContext.GetObjIfc(serverContainer, IID.ICyDbObj);
        }

        #endregion
    }
}
