/*
 * Wraps the toolkit's COM database configuration manager for a single server. It turns that
 * manager's exceptions into integer HRESULT-style return codes plus a stored error number and
 * message. A caller picks the server through a constructor or SetServer, which calls Init to
 * release any earlier manager and bind a new one to that server. Each database command records the
 * current logical and physical names, forwards the call, and on DatabaseError calls
 * ProcessErrorMsg, which uses those names as message arguments. UpdateDbVisibilities searches the
 * hierarchy under the top-level "SERVERS" container for this server and fills three name-keyed
 * maps that the lookup methods read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EvraVan;

namespace SelviZa.CloudWorx.Cyclone
{
    using Com;

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CmConfigureDatabases : IDisposable
    {
        /// <summary>
        /// The HRESULT that the methods here treat as carrying details in the manager's error info;
        /// they compare Marshal.GetHRForException results against it before calling
        /// ProcessErrorMsg.
        /// </summary>
        public const int DatabaseError = -2561;

        // For AddDb, RemoveDb, AttachDb, etc.
        public const int OPT_CLOUD = 0x1;
        public const int OPT_TEMPORARY = 0x2;
        public const int OPT_LOWLEVEL = 0x4;
        public const int OPT_SETOVERLAP = 0x8;
        public const int OPT_SETSIMPLIFY = 0x10;
        public const int OPT_NOFAIL_PSCONV = 0x20;
        public const int OPT_RECONSTRUCT_BAD = 0x40;
        public const int OPT_CHECK_FOR_BAD_BASES = 0x80;
        public const int OPT_COMPRESSNORMALS = 0x100;
        /// <summary>
        /// CmConfigureDbUtils.OpenDatabases adds this flag for its second AddDb attempt after the
        /// first fails with one of the error numbers it checks.
        /// </summary>
        public const int OPT_IGNORE_POET_RECOVERY = 4;
        /// <summary>
        /// CmConfigureDbUtils.OpenDatabases sets this flag when it is called with verifyOnly.
        /// </summary>
        public const int OPT_OPEN_ONLY = 0x00008000;

        // For OptimizeDb
        public const int OPT_MAKE_BACKUP = 0x1;
        #region Variables

        private string _ServerName = null;
        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; }
        }
        private string _LocalServerName = null;
        public string LocalServerName
        {
            get { return _LocalServerName; }
            set { _LocalServerName = value; }
        }
        /// <summary>
        /// Uses ordinal, case-sensitive string equality, or the literal name "LOCAL". Two null
        /// names also compare equal, which is the state before any SetServer call.
        /// </summary>
        public bool IsLocalServer
        {
            get { return this.ServerName == this.LocalServerName || this.ServerName == "LOCAL"; }
        }
        private ICyDbConfigMgr _IDbConfigMgr = null;
        public ICyDbConfigMgr DbConfigMgr
        {
            get { return _IDbConfigMgr; }
            set { _IDbConfigMgr = value; }
        }
        /// <summary>
        /// Returns the live dictionary, so callers see it cleared and refilled by the next
        /// UpdateDbVisibilities.
        /// </summary>
        public Dictionary<string, bool> MapDbVisibility { get { return _MapDbVisibility; } }
        /// <summary>
        /// Keyed by database name (case-sensitive default comparer). The value is true when
        /// UpdateDbVisibilities found a DB info object for that name under this server, and false
        /// when the name came only from the manager's name list.
        /// </summary>
        private readonly Dictionary<string, bool> _MapDbVisibility = new Dictionary<string, bool>();
        /// <summary>
        /// The DB info reference for each database name that UpdateDbVisibilities marked true.
        /// </summary>
        private readonly Dictionary<string, CmDbRef> _MapDbInfo = new Dictionary<string, CmDbRef>();
        /// <summary>
        /// The root reference taken from each DB info object's RefEx, for the same names as
        /// _MapDbInfo.
        /// </summary>
        private readonly Dictionary<string, CmDbRef> _MapDbRoot = new Dictionary<string, CmDbRef>();

        /// <summary>
        /// Set by SetCurrentDb before each database command and read only by ProcessErrorMsg for
        /// message arguments. Commands that skip SetCurrentDb, such as AdminLogin, see the names
        /// from the previous command.
        /// </summary>
        private string _DbName = null;
        private string _PhysicalDbName = null;
        #endregion

        #region Constructors

        public CmConfigureDatabases() { }
        public CmConfigureDatabases(string serverName)
        {
            SetServer(serverName);
        }
        public CmConfigureDatabases(CmDbRef serverInfoRef)
        {
            SetServer(serverInfoRef);
        }
        /// <summary>
        /// Passes false, so Release is skipped here. The COM reference is released only through
        /// Dispose() or a later Init.
        /// </summary>
        ~CmConfigureDatabases()
        {
            Dispose(false);
        }
        #endregion

        #region Release

        /// <summary>
        /// Drops this wrapper's reference to the COM manager and nulls the field, so a second call
        /// does nothing. Init calls it first so that switching servers does not keep the old
        /// manager.
        /// </summary>
        private void Release()
        {
            if (_IDbConfigMgr != null)
            {
                Marshal.ReleaseComObject(_IDbConfigMgr);
                _IDbConfigMgr = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private bool _Disposed = false;
        /// <summary>
        /// _Disposed is set before releasing, so repeated Dispose calls release at most once.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (_Disposed) return;
            _Disposed = true;
            if (isDisposing)
            {
                // Release our managed resources.
                Release();
            }
        }
        #endregion Release

        #region Init

        /// <summary>
        /// A null or empty name falls back to the session's local server name. Returns Init's code,
        /// which is 0 on success.
        /// </summary>
        public int SetServer(string serverName)
        {
            _LocalServerName = (string)CmCycloneCom.SessionUtils.LocalServerName;
            _ServerName = !string.IsNullOrEmpty(serverName) ? serverName : _LocalServerName;
            return Init();
        }

        /// <summary>
        /// The name is read inside the auto-release scope, before the tracked object is released. A
        /// null reference, or one that does not yield an ICyDbObj, falls through to SetServer(""),
        /// which selects the local server.
        /// </summary>
        public int SetServer(CmDbRef rServer)
        {
            if (!rServer.IsNull)
            {
                using (var cs = new CmComAutoRelease())
                {
                    var pObj = cs.GetAndTrack<ICyDbObj>(rServer, IID.ICyDbObj);
                    if (pObj != null)
                    {
                        var name = (string)pObj.Name;
                        return SetServer(name);
                    }
                }
            }
            return SetServer("");
        }

        /// <summary>
        /// Obtains the manager by toolkit name and binds it to _ServerName. The GetDbNames result
        /// is discarded, so its only effect here is that an exception it throws makes Init fail.
        /// </summary>
        private int Init()
        {
            Release();

            try
            {
                _IDbConfigMgr = (ICyDbConfigMgr)CmOpContext.GetToolkitByName("Cyclone.DbConfigMgr");

                object serverName = _ServerName;
                _IDbConfigMgr.InitToServer(ref serverName);

                object v;
                _IDbConfigMgr.GetDbNames(out v);
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.Init.", err);
                // DatabaseError is returned after the message is built. Any other exception whose
                // HRESULT is 0 is reported as -1, so a caught exception never reads as success.
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError)
                {
                    ProcessErrorMsg(false);
                    return hResult;
                }
                return (hResult == 0) ? -1 : hResult;
            }
        }
        #endregion

        #region Export via Visibility

        /// <summary>
        /// Clears all three maps first, so a failure at any later step leaves them empty or partly
        /// filled. Example: the manager lists "A" and "B", and only "B" has a DB info object under
        /// this server. Then MapDbVisibility is {A: false, B: true}, and only "B" has info and root
        /// references.
        /// </summary>
        public int UpdateDbVisibilities()
        {
            _MapDbVisibility.Clear();
            _MapDbInfo.Clear();
            _MapDbRoot.Clear();

            try
            {
                CmDbRef topLevelContRef;
                int status = CmHierModel.GetTopLevelContainerByName("SERVERS", out topLevelContRef);
                if (status != 0) return status;

                CmDbRef serverRef = new CmDbRef();
                using (var cs = new CmComAutoRelease())
                {
                    ICyDbObj pTopObj = cs.GetAndTrack<ICyDbObj>(topLevelContRef, IID.ICyDbObj);
                    if (pTopObj == null) return -1;
                    List<CmDbRef> rDescendantList;
                    // First pass: looks through every descendant of SERVERS for an object whose
                    // name matches _ServerName, ignoring case. The first match wins.
                    if (CyCom.GetRelatives(pTopObj, CmRelationEnum.DESCENDANT | CmRelationEnum.ANY, COOR_CLASS_ID.CLASS_ID_INVALID, out rDescendantList))
                    {
                        for (int i = 0; i < rDescendantList.Count; ++i)
                        {
                            ICyDbObj pServerObj = cs.GetAndTrack<ICyDbObj>(rDescendantList[i], IID.ICyDbObj);
                            if (pServerObj != null)
                            {
                                string name = (string)pServerObj.Name;
                                if (String.Compare(name, _ServerName, true) == 0)
                                {
                                    serverRef = rDescendantList[i];
                                    break;
                                }
                            }
                        }
                    }
                }
                // serverRef is still the empty reference when nothing matched, so the method
                // returns -1 with the maps cleared.
                if (serverRef.IsNull) return -1;

                object v;
                _IDbConfigMgr.GetDbNames(out v);
                var names = CyCom.VariantToStringList(v);
                // Every name the manager knows starts as false; the second pass flips those found
                // under the server.
                for (int i = 0; i < names.Count; ++i)
                    _MapDbVisibility[names[i]] = false;

                using (var cs = new CmComAutoRelease())
                {
                    ICyDbObj pServerObj = cs.GetAndTrack<ICyDbObj>(serverRef, IID.ICyDbObj);
                    if (pServerObj == null) return -1;

                    List<CmDbRef> rDescendants;
                    if (!CyCom.GetRelatives(pServerObj, CmRelationEnum.DESCENDANT | CmRelationEnum.ANY,
                                            COOR_CLASS_ID.CLASS_DESIGN_ASSET, out rDescendants))
                        return -1;

                    for (int i = 0; i < rDescendants.Count; ++i)
                    {
                        var rd = rDescendants[i];
                        // Only DB info descendants count. Ones without a usable root reference or
                        // with an empty name are skipped. A name found here that GetDbNames did
                        // not list is still added as true.
                        if (rd.ClsId != COOR_CLASS_ID.CLASS_DB_INFO) continue;
                        ICyDbInfo pDbInfo = cs.GetAndTrack<ICyDbInfo>(rd, IID.ICyDbInfo);
                        if (pDbInfo == null) continue;
                        CmDbRef dbRef = new CmDbRef(pDbInfo.RefEx);
                        if (dbRef.IsNull) continue;
                        string name = (string)pDbInfo.Name;
                        if (name.Length == 0) continue;
                        _MapDbVisibility[name] = true;
                        _MapDbInfo[name] = rd;
                        _MapDbRoot[name] = dbRef;
                    }
                }
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.UpdateDbVisibilities.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError) ProcessErrorMsg(false);
                // Unlike Init, the HRESULT is returned unchanged.
                return hResult;
            }
        }
        /// <summary>
        /// False both for unknown names and for names known only from the manager's list. A null
        /// name makes TryGetValue throw ArgumentNullException.
        /// </summary>
        public bool IsDbVisible(string dbName)
        {
            bool b;
            return _MapDbVisibility.TryGetValue(dbName, out b) && b;
        }
        /// <summary>
        /// True for any name in the map, whether it was marked visible or not.
        /// </summary>
        public bool IsDbInDirectory(string dbName)
        {
            return _MapDbVisibility.ContainsKey(dbName);
        }
        /// <summary>
        /// Returns a newly constructed empty reference when the name is absent; this is the same
        /// empty value that UpdateDbVisibilities tests with IsNull.
        /// </summary>
        public CmDbRef GetDbInfoRef(string dbName)
        {
            CmDbRef rd;
            return !_MapDbInfo.TryGetValue(dbName, out rd) ? new CmDbRef() : rd;
        }
        public CmDbRef GetDbRootRef(string dbName)
        {
            CmDbRef rd;
            return !_MapDbRoot.TryGetValue(dbName, out rd) ? new CmDbRef() : rd;
        }
        #endregion

        #region Path Conversion

        /// <summary>
        /// Any exception from the manager is logged and turned into "", so callers such as
        /// SetCurrentDb and CmConfigureDbUtils can receive an empty physical name.
        /// </summary>
        public string ToPhysical(string dbName)
        {
            object s = dbName;
            try
            {
                return (string)_IDbConfigMgr.ToPhysical(ref s);
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.ToPhysical.", err);
                return "";
            }
        }

        public string ToLogical(string dbName)
        {
            object s = dbName;
            try
            {
                return (string)_IDbConfigMgr.ToLogical(ref s);
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.ToLogical.", err);
                return "";
            }
        }
        #endregion

        #region Database Commands

        /// <summary>
        /// A null or empty physicalDbName is replaced by ToPhysical(dbName). Commands that pass
        /// null therefore still have a physical name to put into error messages.
        /// </summary>
        public void SetCurrentDb(string dbName, string physicalDbName)
        {
            _DbName = dbName;
            if (!string.IsNullOrEmpty(physicalDbName))
                _PhysicalDbName = physicalDbName;
            else
                _PhysicalDbName = ToPhysical(dbName);
        }

        /// <summary>
        /// Records the names for error messages, then forwards them to the manager. A positive
        /// HRESULT also triggers ProcessErrorMsg here, and is returned as is;
        /// CmConfigureDbUtils.OpenDatabases counts it as a warning.
        /// </summary>
        public int AddDb(string dbName, string physicalDbName, int options)
        {
            SetCurrentDb(dbName, physicalDbName);

            try
            {
                object s1 = dbName;
                object s2 = physicalDbName;

                _IDbConfigMgr.AddDb(ref s1, ref s2, options);

                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.AddDb.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError || hResult > 0)
                    ProcessErrorMsg(true);
                return hResult;
            }
        }
        /// <summary>
        /// Follows the same pattern as the other commands: the manager call, 0 on success,
        /// otherwise the exception's HRESULT, with the message built only for DatabaseError.
        /// </summary>
        public int RemoveDb(string dbName, int options)
        {
            SetCurrentDb(dbName, null);

            try
            {
                object s = dbName;
                _IDbConfigMgr.RemoveDb(ref s, options);
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.RemoveDb.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError) ProcessErrorMsg(true);
                return hResult;
            }
        }
        public int DestroyDb(string dbName, int options)
        {
            SetCurrentDb(dbName, null);

            try
            {
                object s = dbName;
                _IDbConfigMgr.DestroyDb(ref s, options);
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.DestroyDb.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError) ProcessErrorMsg(true);
                return hResult;
            }
        }
        /// <summary>
        /// The progress updater is installed for this call only and is set back to null on both the
        /// success and the failure path. The cast happens inside the try, so a progress object of
        /// another type becomes a returned failure code instead of an exception.
        /// </summary>
        public int CompactDb(string dbName, int options, ICyProgressUpdater progress)
        {
            SetCurrentDb(dbName, null);

            try
            {
                object s = dbName;
                _IDbConfigMgr.SetProgressUpdater((CyProgressUpdater)progress);
                _IDbConfigMgr.CompactDb(ref s, options);
                _IDbConfigMgr.SetProgressUpdater(null);
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.CompactDb.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError) ProcessErrorMsg(true);
                _IDbConfigMgr.SetProgressUpdater(null);
                return hResult;
            }
        }
        /// <summary>
        /// The same progress-updater handling as CompactDb. Options here come from the
        /// OPT_MAKE_BACKUP set.
        /// </summary>
        public int OptimizeDb(string dbName, int options, ICyProgressUpdater progress)
        {
            SetCurrentDb(dbName, null);

            try
            {
                object s = dbName;
                _IDbConfigMgr.SetProgressUpdater((CyProgressUpdater)progress);
                _IDbConfigMgr.OptimizeDb(ref s, options);
                _IDbConfigMgr.SetProgressUpdater(null);
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.OptimizeDb.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError) ProcessErrorMsg(true);
                _IDbConfigMgr.SetProgressUpdater(null);
                return hResult;
            }
        }
        /// <summary>
        /// Forwards to the manager's SetVisible with the show value and options unchanged.
        /// </summary>
        public int AttachDb(string dbName, int show, int options)
        {
            SetCurrentDb(dbName, null);

            try
            {
                object s = dbName;
                _IDbConfigMgr.SetVisible(ref s, show, options);
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.AttachDb.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError) ProcessErrorMsg(true);
                return hResult;
            }
        }
        /// <summary>
        /// Does not call SetCurrentDb, and passes false to ProcessErrorMsg, so the second
        /// GetErrorInfo read is skipped.
        /// </summary>
        public int AdminLogin(string password)
        {
            try
            {
                object s = password;
                _IDbConfigMgr.AdminLogin(ref s);
                return 0;
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.AttachDb.", err);
                int hResult = Marshal.GetHRForException(err);
                if (hResult == DatabaseError) ProcessErrorMsg(false);
                return hResult;
            }
        }
        #endregion

        #region Error Message

        /// <summary>
        /// Written only by ProcessErrorMsg. A successful command does not reset them, so they hold
        /// the values from the last processed error.
        /// </summary>
        public int GetLastError { get { return mLastErrorNo; } }
        public string GetLastErrorMsg { get { return mLastErrorMsg; } }
        private int mLastErrorNo;
        private string mLastErrorMsg;

        /// <summary>
        /// Reads a message code, an error number and an argument string from the manager. The code
        /// selects the CmDBC message and which stored names fill it. For example, the first group
        /// of codes formats the error number, then appends a newline and the argument text; 7126
        /// converts the physical name back to a logical one first; unlisted codes get a message
        /// with no arguments. If GetErrorInfo throws, the number stays 0 and the message stays "".
        /// </summary>
        protected void ProcessErrorMsg(bool clearError)
        {
            mLastErrorNo = 0;
            mLastErrorMsg = "";

            try
            {
                int hrESCT, hrERROR;
                object vARG;
                _IDbConfigMgr.GetErrorInfo(out hrESCT, out hrERROR, out vARG);
                mLastErrorNo = hrERROR;

                // mLastErrorNo is already set at this point, so a failing cast keeps the number
                // with an empty message.
                var args = (string)vARG;
                var serverName = _ServerName;
                var dbName = _DbName;
                var physicalDbName = _PhysicalDbName;

                switch (hrESCT)
                {
                    case 7000:
                    case 7001:
                    case 7002:
                    case 7006:
                    case 7008:
                    case 7009:
                    case 7010:
                    case 7014:
                    case 7015:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {hrERROR});
                        mLastErrorMsg += "\n";
                        mLastErrorMsg += args;
                        break;
                    case 7035:
                    case 7122:
                    case 7125:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {dbName});
                        break;
                    case 7123:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {dbName, physicalDbName});
                        break;
                    case 7126:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {ToLogical(physicalDbName)});
                        break;
                    case 7025:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {serverName});
                        break;
                    case 7034:
                    case 7036:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {dbName, serverName});
                        break;
                    case 7142:
                    case 7143:
                    case 7145:
                    case 7153:
                    case 7154:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {serverName});
                        break;
                    case 7056:
                    case 7140:
                    case 7141:
                    case 7144:
                    case 7149:
                    case 7150:
                    case 7151:
                    case 7152:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {dbName});
                        break;
                    case 7147:
                    case 7148:
                        mLastErrorMsg = CmDBC.Message(hrESCT, new object[] {dbName, physicalDbName});
                        break;
                    default:
                        mLastErrorMsg = CmDBC.Message(hrESCT);
                        break;
                }
                CmLog.WriteLine(args);
            }
            catch (Exception err)
            {
                CmLog.WriteException("Exception in ConfigureDatabase.ProcessErrorMgr.", err);
            }

            // When clearError is set, the error info is read once more and the results are
            // discarded. This read sits outside the try, so an exception from it is not caught in
            // this method.
            if (clearError)
            {
                int hrESCT, hrERROR;
                object vARG;
                _IDbConfigMgr.GetErrorInfo(out hrESCT, out hrERROR, out vARG);
            }
        }

        #endregion
    }
}
