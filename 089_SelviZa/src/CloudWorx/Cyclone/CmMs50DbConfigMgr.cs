using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// Configure and manager the Cyclone MS50 databases.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CmMs50DbConfigMgr : CmConfigureDatabases
    {
        /// <summary>
        /// The database is matched by this name case-insensitively, and the name is also used for
        /// its directory and .imp file.
        /// </summary>
        internal const string MwDatabaseName = "TSScanDatabase";
        private const string MinCycloneVersionForMs50 = "8.1";

        /// <summary>
        /// Initializes with a specific machine.
        /// </summary>
        public CmMs50DbConfigMgr() : base("LOCAL")
        {
            UpdateDbVisibilities();
        }

        /// <summary>
        /// Check whether the specified database exists.
        /// </summary>
        /// <returns>true if the specified database exists; otherwise false.</returns>
        public bool IsDatabaseConfigured()
        {
            foreach (var item in MapDbVisibility)
            {
                // Database names are compared case-insensitively.
                if (String.Compare(MwDatabaseName, item.Key, true) == 0)
                {
                    if (!item.Value)
                    {
                        // Bugfix 58939: if it hides the disk database for a accidental reason, should make it visible again.
                        return ForceDatabaseVisible() == 0;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Make the MS50 database visible in the Cyclone DB manager.
        /// </summary>
        private int ForceDatabaseVisible()
        {
            string name = MwDatabaseName;
            string fileName = ToPhysical(name);

            // Opens the existing database file only, so no new database is created here.
            int hr = AddDb(name, fileName, OPT_OPEN_ONLY);
            if (hr != 0) return hr;

            // Bugfix 58940: update all database items at once for a little poor design of the legacy Cyclone DBServer.
            hr = AttachDb(name, 1 /*attach*/, 0 /*recursive*/);
            if (hr != 0) return hr;

            return hr;
        }

        private int CreateDatabase()
        {
            // Build the full path: C:/ProgramData/SelviZa/Cyclone/xx/Databases/TSScanDatabase/TSScanDatabase.imp
            string dbname = MwDatabaseName;
            string dbDir = CmSessionUtils.DbDirectory;
            dbDir = Path.Combine(dbDir, "Databases");
            if (!Directory.Exists(dbDir)) 
            { 
                Directory.CreateDirectory(dbDir); 
            }
            dbDir = Path.Combine(dbDir, CmMs50DbConfigMgr.MwDatabaseName);
            if (!Directory.Exists(dbDir))
            {
                Directory.CreateDirectory(dbDir);
            }
            dbDir = Path.Combine(dbDir, dbname + ".imp");

            // Option 0 creates the database, whereas ForceDatabaseVisible opens it only.
            int hr = AddDb(dbname, dbDir, 0);
            if (hr != 0) return hr;

            // Bugfix 58940: update all database items at once for a little poor design of the legacy Cyclone DBServer.
            hr = AttachDb(dbname, 1/*attach*/, 0 /*recursive*/);
            if (hr != 0) return hr;

            // Bugfix 58081: update the configuration properly regardless or whether the cwDB is visible now.
            UpdateDbVisibilities();

            // Done.
            return 0;
        }

        private bool GuaranteeDatabaseConfigured()
        {
            if (IsDatabaseConfigured()) { return true; }
            // Its result is ignored; the second check below decides whether configuring succeeded.
            CreateDatabase();
            return IsDatabaseConfigured();
        }

        /// <summary>
        /// Import the MS50 file in to the MW database.
        /// </summary>
        /// <param name="ms50File">The MS50 file to be imported.</param>
        /// <returns>S_OK if succeeds; otherwise HRESULT error code.</returns>
        public int ImportToDatabase(string ms50File, out string viewConnString)
        {
            viewConnString = "";

            // Returns -1 when the database can be neither found nor created.
            if (!GuaranteeDatabaseConfigured()) { return -1; }

            var ms50Dbs = new CmImportedMs50Files();
            // An MS50 file that was already imported reuses its stored view connection string
            // instead of being imported again.
            if (ms50Dbs.Find(ms50File, out viewConnString))
            {
                CmLog.WriteLine("Found matching import record, skip importing.");
                return 0; // done.
            }

            // Bugfix: MS50 COM interface is not supported before Cyclone 8.1.
            string appKey, appName, appVersion;
            int buildNumber;
            CmCycloneCom.GetAppInfo(out appKey, out appName, out appVersion, out buildNumber);
            // Expects the app version as two space-separated words with the number second; any
            // other shape falls back to "6.0", which counts as too old.
            string[] littleBits = appVersion.Split(new[] { ' ' });
            string versionOnly = littleBits.Length == 2 ? littleBits[1] : "6.0";
            Version parsedVersion;
            // A version that cannot be parsed is compared as a string, for example "10.0" versus
            // "8.1" sorts as older.
            bool isOldVersion = Version.TryParse(versionOnly, out parsedVersion)
                ? parsedVersion < new Version(MinCycloneVersionForMs50)
                : String.Compare(versionOnly, MinCycloneVersionForMs50) < 0;
            if (isOldVersion)
            {
                CmLog.WriteLine("Cyclone version ({0}) is old - COM interface not supported.", versionOnly);
                return -2;
            }

            var dbRef = GetDbRootRef(MwDatabaseName);
            if (dbRef.IsNull)
            {
                return -3;
            }

            object importDbFile = ms50File;
            S_CyDbRef cDb, cMwDb;
            CmDbRef mwDb;
            try
            {
                cDb = (S_CyDbRef)dbRef;                
                cMwDb = DbConfigMgr.ImportFileEx(ref importDbFile, 0, ref cDb);                
                mwDb = new CmDbRef(cMwDb);
                if (mwDb.IsNull)
                {
                    CmLog.WriteLine("Import MS50 to Cyclone DB failed in Cyclone.");
                    return 2;
                }
            }
            catch (Exception ex)
            {
                CmLog.WriteException("Exception in DbConfigMgr.ImportFileEx.", ex);
                // Turns the COM exception into an HRESULT so the caller gets the same kind of
                // error code as on the other paths.
                int hr = Marshal.GetHRForException(ex);
                if (hr == DatabaseError)
                    ProcessErrorMsg(true);
                return hr;
            }

            CmLog.WriteLine("Import MS50 to Cyclone DB successfully.");

            // retrieve the MW database
            CmHierModel treeModel = new CmHierModel();

            // These class ids must be visible for GetObjectInfo to return the children searched
            // for below (20 and 30).
            treeModel.SetClassVisible(20);
            treeModel.SetClassVisible(29);
            treeModel.SetClassVisible(30);
            treeModel.SetClassVisible(31);

            // retrieve the place coordname
            CmDbRef placesCoordName = new CmDbRef();
            string name;
            List<CmDbRef> refs;
            if (treeModel.GetObjectInfo(mwDb, out name, out refs) == 0)
            {
                foreach (CmDbRef cand in refs)
                {
                    // The model-space folder is found as a class-20 child named exactly
                    // "ModelSpaces".
                    if (cand.ClsId == 20)
                    {
                        if (CyCom.GetName(cand) == "ModelSpaces")
                        {
                            placesCoordName = cand;
                            break;
                        }
                    }
                }
            }

            // verify the coordname is not null!
            if (placesCoordName.IsNull)
            {
                return -4;
            }

            // retrieve the place image
            CmDbRef placesImage = new CmDbRef();
            if (treeModel.GetObjectInfo(placesCoordName, out name, out refs) == 0)
            {
                foreach (CmDbRef cand in refs)
                {
                    // Takes the first class-30 child of ModelSpaces as the image to build the view
                    // from.
                    if (cand.ClsId == 30)
                    {
                        placesImage = cand;
                        break;
                    }
                }
            }

            if (placesImage.IsNull)
            {
                return -5;
            }

            var placesView = new CmDbRef();

            // create places view
            if (!CmHierModel.CreateModelSpaceView(placesImage, out placesView))
            {
                return -6;
            }

            // convert the view ref to a connection string
            viewConnString = CyCom.DbRefToConnectionString(placesView);
            // Both a failed view creation and a null connection string return -6.
            if (viewConnString == null)
            {
                return -6;
            }

            // Update the MS50 import file.
            if (ms50Dbs.Add(ms50File, viewConnString))
            {
                CmLog.WriteLine("Import record added to map.");
            }
            else
            {
                CmLog.WriteLine("Failed to add import record to map.");
            }

            // Done.
            return 0;
        }

    }
}
