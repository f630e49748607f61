using System;
using System.Collections.Generic;
using System.Security;
using System.Runtime.InteropServices;
using System.IO;


namespace SelviZa.CloudWorx.Cyclone.Com
{
  /// <summary>
  /// Static wrappers over the host session's SessionUtils COM object, plus a process-wide cache of
  /// registered database ids.
  /// </summary>
  public static class CmSessionUtils
  {
    #region Locals
    /// <summary>
    /// A shared cache with no locking. Concurrent callers of GetRegisteredDbs can interleave Clear
    /// and Add.
    /// </summary>
    private static readonly List<CmDbId> _DbIds = new List<CmDbId>();
    /// <summary>
    /// False until the first enumeration, which forces the cache to fill even when the count is
    /// zero.
    /// </summary>
    private static bool _DbIdInitialized = false;
    #endregion 

    #region Static Accessors
    /// <summary>
    /// ExecutableDirectory
    /// </summary>
    public static string ExecutableDirectory
		{
			get
			{
				return (string)CmCycloneCom.SessionUtils.ExecutableDir;
			}
		}
    /// <summary>
    /// Get the application or Launcher DB directory.
    /// </summary>
		public static string DbDirectory
		{
			get
			{
        string path = (string)CmCycloneCom.SessionUtils.DbDir;

        // Makes the path absolute and guarantees a trailing backslash, so callers can append file
        // names directly. An empty DbDir throws in GetFullPath.
        path = Path.GetFullPath(path);
        if( path[path.Length-1] != '\\' )
          path += "\\";

        return path;
      }
    }
    #endregion Static Accessors

    /// <summary>
    /// this should return SessionUtils::GetMachineName(), which returns the
    /// local machine name or 'LOCAL' if no wx ioservers are running.
    /// </summary>
    public static string LocalServerName
    {
      get
      {
        return (string)CmCycloneCom.SessionUtils.LocalServerName;
      }
    }
    /// <summary>
    /// Get a PrefsMgr object specific to the desired scope.
    /// </summary>
    /// <param name="prefsType">See Cyclone.Com.Common.ICySessionUtils_PrefsType for more</param>
    /// <returns>A SelviZa.CloudWorx.Cyclone.Com.CmCycloneCom.ICyPrefsMgr</returns>
    public static object GetPrefsMgr(EvraVan.ICySessionUtils_PrefsType prefsType)
    {
      // The interface id is passed by ref, as the COM signature requires.
      System.Guid guid = new Guid(SelviZa.CloudWorx.Cyclone.Com.IID.ICyPrefsMgr);
      return CmCycloneCom.SessionUtils.GetPrefsMgrEx((int)prefsType, ref guid);
    }
    /// <summary>
    /// Get one of the interfaces in ICySessionUtils_MgrType.
    /// </summary>
    /// <param name="mgrType"></param>
    /// <returns></returns>
    public static object GetManager(EvraVan.ICySessionUtils_MgrType mgrType)
    {
      return CmCycloneCom.SessionUtils.GetMgr((int)mgrType);
    }
    /// <summary>
    /// Launch a model space viewport for the given model space view.
    /// </summary>
    /// <param name="refModelSpaceView"></param>
    /// <returns></returns>
    public static object LaunchModelSpaceViewport(CmDbRef refModelSpaceView)
    {
      // The struct is copied locally because the COM call takes it by ref.
      EvraVan.S_CyDbRef s1 = (EvraVan.S_CyDbRef)refModelSpaceView;
      return CmCycloneCom.SessionUtils.LaunchModelSpaceViewportEx(ref s1);
    }
    /// <summary>
    /// Launch a Navigator.
    /// </summary>
    /// <returns>0 on Failure</returns>
    public static int LaunchNavigator()
    {
      int hwnd;
      // The window handle comes back through the out parameter. The documented failure value is 0.
      CmCycloneCom.SessionUtils.LaunchNavigatorEx(out hwnd);
      return hwnd;
    }

    /// <summary>
    /// Returns a ClassRegistry object (ICyClassRegistry), which is used to get ProxyImplementations.
    /// </summary>
    public static EvraVan.ICyClassRegistry ClassRegistry
    {
      get
      {
        return CmCycloneCom.SessionUtils.GetClassRegistry();
      }
    }

    /// <summary>
    /// Given a DbId, get its server, file name and logical file name.
    /// </summary>
    /// <param name="dbId"></param>
    /// <param name="server"></param>
    /// <param name="dbFileName"></param>
    /// <param name="dbLogicFileName"></param>
    /// <returns></returns>
    public static bool DescribeDatabase(CmDbId dbId,
      out string server, out string dbFileName, out string dbLogicFileName)
    {
      try
      {
        // The id is passed as a VARIANT because the COM method takes variants.
        object vDbId = CyCom.DbIdToVariant((EvraVan.S_CyDbId)dbId);
        object vServer, vDbFileName, vDbLogicFileName;

        CmCycloneCom.SessionUtils.DescribeDatabase(ref vDbId, out vServer, out vDbFileName, out vDbLogicFileName);

        server = (string)vServer;
        dbFileName = (string)vDbFileName;
        dbLogicFileName = (string)vDbLogicFileName;

        return true;
      }
      catch( Exception ex )
      {
        CmLog.WriteException("Exception in SessionUtils.DescribeDatabase.", ex);

        server = "";
        dbFileName = "";
        dbLogicFileName = "";
        return false;
      }
    }

    #region Static Users
    /// <summary>
    /// Get the active user account ref for this process from 
    /// SessionUtils.UserAccountRefEx.
    /// </summary>
    /// <returns></returns>
    public static CmDbRef UserAccountRef
    {
      get
      {
        return new CmDbRef(
          CmCycloneCom.SessionUtils.UserAccountRefEx);
      }
    }
    #endregion 

    #region Internal DbMethods
    /// <summary>
    /// Call SessionUtils.DbIdFromDbLocationEx.
    /// </summary>
    /// <param name="server"></param>
    /// <param name="dbName"></param>
    /// <param name="dbId"></param>
    /// <returns></returns>
    public static bool DbIdFromDbLocation(
      string server, 
      string dbName, 
      out CmDbId dbId)
    {
      // The strings are boxed into objects because the COM method takes ref VARIANT arguments.
      // Note that the name comes before the server in the call.
      object vServer = server;
      object vDbName = dbName;

      try
      {
        dbId = new CmDbId(
          CmCycloneCom.SessionUtils.DbIdFromDbLocationEx(
          ref vDbName, ref vServer));
        return true;
      }
      catch( System.Runtime.InteropServices.COMException )
      {
        dbId = new CmDbId();
        return false;
      }
    }
    /// <summary>
    /// Call SessionUtils.DbIdFromDbLocationEx.
    /// </summary>
    /// <param name="server"></param>
    /// <param name="dbLogicName"></param>
    /// <param name="dbId"></param>
    /// <returns></returns>
    public static bool DbIdFromDbLocationEx(
      string server,
      string dbLogicName,
      out CmDbId dbId)
    {

      // Tries, in order: the given server, the literal "LOCAL", then this machine's name, and
      // finally a bare-name match for ".imp" files. The first hit wins.
      string dbName;

      if( GetPhysicalDbName(server, dbLogicName, out dbName) )
        if( DbIdFromDbLocation(server, dbName, out dbId) )
          return true;

      // "LOCAL" is the name LocalServerName reports when no servers are running, so this is tried
      // explicitly.
      string machine = "LOCAL";
      if( GetPhysicalDbName(machine, dbLogicName, out dbName) )
        if( DbIdFromDbLocation(machine, dbName, out dbId) )
          return true;

      // Skipped when the local name equals the server, because that lookup was already tried
      // first.
      machine = LocalServerName;
      if( machine != server )
        if( GetPhysicalDbName(machine, dbLogicName, out dbName) )
          if( DbIdFromDbLocation(machine, dbName, out dbId) )
            return true;

      // Uses machine as left by the previous step, which is LocalServerName. The extension test
      // ignores case.
      if( string.Compare( Path.GetExtension(dbLogicName), ".imp", true ) == 0 &&
        GetPhysicalDbNameNoPath(machine, Path.GetFileName(dbLogicName), out dbName) )
        if( DbIdFromDbLocation(machine, dbName, out dbId) )
          return true;

      // All attempts failed, so an empty id is returned with false.
      dbId = new CmDbId();
      return false;
    }

    /// <summary>
    /// Get Registered Dbs and update the global list.
    /// </summary>
    /// <param name="forceUpdate">If true, ignore the comparison with 
    /// existing values</param>
    /// <returns>List of dbIds</returns>
    public static IList<CmDbId> GetRegisteredDbs(bool forceUpdate)
    {
      using( var arl = new CmComAutoRelease() )
			{
				// Direct feedback is switched off while the host enumerates the databases. An
				// exception in EnumDatabases would skip the restore.
				bool oldDirect = CmOpContext.AllowDirectFeedback;

				CmOpContext.AllowDirectFeedback = false;
				var cmDbList = CmCycloneCom.SessionUtils.EnumDatabases();
				// Registered for release when the using block ends, so the COM list is released
				// even if a later step throws.
				arl.Add(cmDbList);
				CmOpContext.AllowDirectFeedback = oldDirect;
  
				int nDb = cmDbList.Count;

				// The cache is refreshed only when forced, on first use, or when the count
				// changes. A swap of databases that keeps the count the same is not detected.
				if( forceUpdate || !_DbIdInitialized || nDb != _DbIds.Count )
				{
					_DbIds.Clear();

					_DbIdInitialized = true;
					for( int i = 0; i < nDb; i++ )
						_DbIds.Add( new CmDbId( CyCom.VariantToDbId(cmDbList[i]) ) );
				}

        // Don't return the _DbIds object directory.  It is a global that
        // will be modified each time this method is called.
        List<CmDbId> ret = new List<CmDbId>(_DbIds);

        // A copy is returned, so the next refresh cannot change a list the caller already holds.
        return ret;
      }
    }

    /// <summary>
    /// Force a reload of the registered db list.
    /// </summary>
    public static void ReloadRegisteredDbs()
    {
      // The returned copy is discarded; only the cache refresh matters here.
      GetRegisteredDbs(true);
    }

    /// <summary>
    /// Given the machine name and file name, attempt to find the
    /// logical db name from the file name.
    /// </summary>
    /// <param name="machine"></param>
    /// <param name="dbName"></param>
    /// <param name="dbLogicalName"></param>
    /// <returns>False if db not found</returns>
    public static bool GetLogicalDbName(string machine, string dbName, out string dbLogicalName)
    {
      // If we don't find something, return the parameter unchanged.
      dbLogicalName = dbName;

      // Every entry costs a COM DescribeDatabase call, so the lookup is linear in the number of
      // registered databases.
      IList<CmDbId> dbIds = GetRegisteredDbs(false);
      if( dbIds.Count == 0 )
        return false;

      // Now iterate through the db list and look for a match.
      int dbMatched = -1;   // A weak match index.
      // An exact match on a full path or logical name returns at once. Otherwise the first match
      // on the bare file name, ignoring case, is kept as a fallback.
      for (int iDb = 0; iDb < dbIds.Count; iDb++)
      {
        string dbMachine, dbFile, dbLogicalFile;

        if( !DescribeDatabase(dbIds[iDb],
          out dbMachine, out dbFile, out dbLogicalFile))
          continue;

        // Machine names must match exactly.
        if( string.Compare(dbMachine, machine, true) != 0 )
          continue;

        // Look for a full match, like a fully qualified path
        if( string.Compare(dbName, dbFile) == 0 ||
          string.Compare(dbName, dbLogicalFile) == 0)
        {
          // Exact comparisons here are case-sensitive, unlike the machine and file-name checks.
          dbLogicalName = dbLogicalFile;
          return true;
        }

        // Look for a file name match.
        if( dbMatched == -1 && 
          string.Compare(Path.GetFileNameWithoutExtension(dbName), 
          Path.GetFileNameWithoutExtension(dbFile),
          true) == 0)
        {
          // Only the first weak match is kept, because of the dbMatched == -1 guard.
          dbMatched = iDb;  // Use this if not fully qualified match found.
          dbLogicalName = dbLogicalFile;
        }
      }
      // Didn't find fully qualified path, but file names matched.
      if( dbMatched >= 0 )
        return true;

      // Nothing matched, and dbLogicalName still holds the input.
      return false;
    }
    /// <summary>
    /// Find the dbName from the logical db name.  If you can't find
    /// the logical db name, return it unchanged.
    /// </summary>
    /// <param name="machine"></param>
    /// <param name="dbLogicalName"></param>
    /// <param name="dbName"></param>
    /// <returns></returns>
    public static bool GetPhysicalDbName(string machine, string dbLogicalName, out string dbName)
    {
      // Change this value if we find a match.
      dbName = dbLogicalName;

      // Refreshes the cache only when the count has changed, via GetRegisteredDbs(false).
      IList<CmDbId> dbIds = GetRegisteredDbs(false);
      if( dbIds.Count == 0 )
        return false;

      // Next, attempt size partial match.
      int dbMatched = -1;
      for (int iDb = 0; iDb < dbIds.Count; iDb++)
      {
        string dbMachine, dbFile, dbFileLogical;

        if( !DescribeDatabase(dbIds[iDb],
          out dbMachine, out dbFile, out dbFileLogical) )
          continue;

        // Machine names must match exactly.
        if( string.Compare(dbMachine, machine, true) != 0 )
          continue;

        // Next, attempt full match
        if( string.Compare(dbLogicalName, dbFileLogical) == 0 ||
          string.Compare(dbLogicalName, dbFile) == 0 )
        {
          // An exact match on the logical name or the file path, case-sensitive.
          dbName = dbFile;
          return true;
        }

        // Next, attempt partial match.
        if( dbMatched == -1 && 
          string.Compare(Path.GetFileName(dbLogicalName), 
          Path.GetFileName(dbFile),
          true) == 0)
        {
          dbMatched = iDb;
          // Compares file names including the extension, ignoring case. dbName is updated to the
          // first partial match.
          dbName = dbFile;   // Return a full path
        }
      }
      // Didn't find a full match, but file names matched.
      if( dbMatched >= 0 )
        return true;

      return false;
    }
    /// <summary>
    /// Find the dbName from the logical db name.  If you can't find
    /// the logical db name, return it unchanged.
    /// </summary>
    /// <param name="machine"></param>
    /// <param name="dbLogicalName"></param>
    /// <param name="dbName"></param>
    /// <returns></returns>
    public static bool GetPhysicalDbNameNoPath(
      string machine, string dbLogicalName, out string dbName)
    {
      // Change this value if we find a match.
      dbName = dbLogicalName;

      // This variant matches the input against the stored file name without its extension,
      // ignoring case, and the first match returns.
      IList<CmDbId> dbIds = GetRegisteredDbs(false);
      if( dbIds.Count == 0 )
        return false;

      // Next, attempt size partial match.
      for (int iDb = 0; iDb < dbIds.Count; iDb++)
      {
        string dbMachine, dbFile, dbFileLogical;

        if( !DescribeDatabase(dbIds[iDb],
          out dbMachine, out dbFile, out dbFileLogical) )
          continue;

        // Machine names must match exactly.
        if( string.Compare(dbMachine, machine, true) != 0 )
          continue;

        // Next, attempt partial match.
        if( string.Compare(dbLogicalName, 
          Path.GetFileNameWithoutExtension(dbFile),
          true) == 0)
        {
          // Returns the full stored path, not the bare name that matched.
          dbName = dbFile;   // Return a full path
          return true;
        }
      }
      return false;
    }

    #endregion Internal DbMethods

    #region Viewport management

    /// <summary>
    /// Number of Viewports currently open
    /// </summary>
    public static int NumOpenViewport
    {
      get
      {
        // Both the manager and the collection are released when the block ends, including after
        // the return.
        using( var arl = new CmComAutoRelease() )
				{
					EvraVan.ICyViewerMgr mgr = (EvraVan.ICyViewerMgr)
						CmSessionUtils.GetManager(
						EvraVan.ICySessionUtils_MgrType.CY_MT_ViewerMgr);

					arl.Add(mgr);
					EvraVan.ICyCollectionViewport collectionViewport = mgr.OpenViewports;
					arl.Add(collectionViewport);;
					return collectionViewport.Count;
				}
      }
    }
    #endregion
  }
}
