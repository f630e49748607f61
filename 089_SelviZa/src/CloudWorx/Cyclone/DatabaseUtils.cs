/*
 * Runs batch operations over a fixed list of databases through one CmConfigureDatabases, recording
 * each outcome in a CmDbConnectionDesc. State 0 means success, a positive state a warning, and a
 * negative state a failure with a stored message. The list is set at construction, either from
 * names alone (physical names come from ToPhysical) or from parallel name and path lists. Each
 * batch method calls the matching manager command per entry and maps its return code to a state.
 * Open, remove and destroy then refresh the manager's visibility maps, and every batch logs a
 * summary from GetErrorCounts.
 */
using System.Collections.Generic;
using EvraVan;

namespace SelviZa.CloudWorx.Cyclone
{
    using Com;

    /// <summary>
    /// State starts at 0, which GetErrorCounts counts as success.
    /// </summary>
    public class CmDbConnectionDesc
    {
        public int State;
        public string DbName;
        public string DbPhysicalName;
        public string ErrorMsg;

        public CmDbConnectionDesc()
        {
            State = 0;
        }

        public CmDbConnectionDesc(string dbName, string dbPhysicalName)
        {
            State = 0;
            DbName = dbName;
            DbPhysicalName = dbPhysicalName;
        }
    }

    public class CmConfigureDbUtils
    {
        /// <summary>
        /// These accessors index the list directly, so i must be between 0 and the number of
        /// databases minus 1, or the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public int States(int i) { return _DbConnections[i].State; }
        public string DbNames(int i) { return _DbConnections[i].DbName; }
        public string DbPhysicalNames(int i) { return _DbConnections[i].DbPhysicalName; }
        public string ErrorMsgs(int i) { return _DbConnections[i].ErrorMsg; }

        private readonly CmConfigureDatabases _DbConfigMgr;

        private readonly List<CmDbConnectionDesc> _DbConnections = new List<CmDbConnectionDesc>();

        /// <summary>
        /// With no names the list stays empty, and every batch method returns at once without
        /// logging.
        /// </summary>
        public CmConfigureDbUtils(CmConfigureDatabases pMgr)
        {
            _DbConfigMgr = pMgr;
        }

        public CmConfigureDbUtils(CmConfigureDatabases pMgr, IList<string> db_names)
        {
            _DbConfigMgr = pMgr;
            SetDatabases(db_names);
        }

        public CmConfigureDbUtils(CmConfigureDatabases pMgr, IList<string> db_names, IList<string> db_paths)
        {
            _DbConfigMgr = pMgr;
            SetDatabases(db_names, db_paths);
        }

        /// <summary>
        /// Physical names come from ToPhysical, which yields "" when the manager throws.
        /// </summary>
        private void SetDatabases(IList<string> db_names)
        {
            _DbConnections.Clear();
            for (int i = 0; i < db_names.Count; ++i)
            {
                string sDbPhysicalName = _DbConfigMgr.ToPhysical(db_names[i]);
                _DbConnections.Add(new CmDbConnectionDesc(db_names[i], sDbPhysicalName));
            }
        }
        /// <summary>
        /// db_paths must have at least as many entries as db_names; any extra paths are ignored.
        /// </summary>
        private void SetDatabases(IList<string> db_names, IList<string> db_paths)
        {
            _DbConnections.Clear();
            for (int i = 0; i < db_names.Count; ++i)
                _DbConnections.Add(new CmDbConnectionDesc(db_names[i], db_paths[i]));
        }

        /// <summary>
        /// For example, states [0, 1, -1, 0] give 2 successes, 1 warning and 1 failure.
        /// </summary>
        public void GetErrorCounts(out int nSuccess, out int nFail, out int nWarn)
        {
            nSuccess = 0; nFail = 0; nWarn = 0;
            for (int i = 0; i < _DbConnections.Count; ++i)
            {
                CmDbConnectionDesc pDbc = _DbConnections[i];
                if (pDbc.State == 0) ++nSuccess;
                else if (pDbc.State > 0) ++nWarn;
                else ++nFail;
            }
        }
        /// <summary>
        /// errHead gets a newline, but warnHead is appended as given. Failures with no stored
        /// message are left out, though the header still appears. Example: one failure "A" with
        /// message "m" yields errHead, "\n", "Database: A\n  m\n\n".
        /// </summary>
        public void GetErrorMsg(string errHead, string warnHead, out string errorMsg)
        {
            errorMsg = "";
            int nSuccess, nFail, nWarn;
            GetErrorCounts(out nSuccess, out nFail, out nWarn);

            if (nFail > 0)
            {
                errorMsg += errHead + "\n";
                for (int i = 0; i < _DbConnections.Count; ++i)
                {
                    CmDbConnectionDesc pDbc = _DbConnections[i];
                    if (pDbc.State >= 0) continue;
                    if (string.IsNullOrEmpty(pDbc.ErrorMsg)) continue;
                    errorMsg += "Database: ";
                    errorMsg += pDbc.DbName;
                    errorMsg += "\n  ";
                    errorMsg += pDbc.ErrorMsg;
                    errorMsg += "\n\n";
                }
            }
            if (nWarn > 0)
            {
                errorMsg += warnHead;
                for (int i = 0; i < _DbConnections.Count; ++i)
                {
                    CmDbConnectionDesc pDbc = _DbConnections[i];
                    if (pDbc.State <= 0) continue;
                    errorMsg += "  ";
                    errorMsg += pDbc.DbName;
                    errorMsg += "\n";
                }
            }
        }

        /// <summary>
        /// Returning true requests a retry of AddDb with OPT_IGNORE_POET_RECOVERY added; returning
        /// false records the failure.
        /// </summary>
        public delegate bool RetryNoRecoveryFolder(CmDbConnectionDesc dbc);

        /// <summary>
        /// Makes at most two AddDb attempts per entry. Options accumulate across the attempts for
        /// that entry, and start from 0 again for the next entry.
        /// </summary>
        public void OpenDatabases(bool verifyOnly, RetryNoRecoveryFolder retryCallback)
        {
            if (_DbConnections.Count == 0) return;

            for (int i = 0; i < _DbConnections.Count; ++i)
            {
                CmDbConnectionDesc pDbc = _DbConnections[i];

                CmLog.WriteLine2("Adding database [{0}] as [{1}].", pDbc.DbPhysicalName, pDbc.DbName);

                int options = 0;
                if (verifyOnly) options |= CmConfigureDatabases.OPT_OPEN_ONLY;

                /* first time call with CORRECT options */
                for (int j = 0; j < 2; ++j)
                {
                    int hr = _DbConfigMgr.AddDb(pDbc.DbName, pDbc.DbPhysicalName, options);

                    if (hr == 0)
                    {
                        pDbc.State = 0;
                    }
                    if (hr > 0) // Upgraded db is always reported with a (positive) hr
                    {
                        pDbc.State = 1;
                    }
                    // Retrying is decided only after the first attempt. For -2255, a null callback
                    // or one returning true retries; false falls through to failure, because the
                    // range test is in the else branch. Example: a first failure with -2260 adds
                    // the flag and retries; if the retry returns 0, State becomes 0. A second
                    // failure, or any other number, stores the message and sets State to -1.
                    if (hr == CmConfigureDatabases.DatabaseError)
                    {
                        long errNo = _DbConfigMgr.GetLastError;
                        if (j == 0)
                        {
                            if (errNo == -2255)
                            {
                                if (retryCallback == null || retryCallback(pDbc))
                                {
                                    options |= CmConfigureDatabases.OPT_IGNORE_POET_RECOVERY;
                                    continue;
                                }
                            }
                            else if ((errNo <= -2250 && errNo > -2300) ||
                                     errNo == -2612 ||
                                     errNo == -2614 ||
                                     errNo == -2617)
                            {
                                options |= CmConfigureDatabases.OPT_IGNORE_POET_RECOVERY;
                                continue;
                            }
                        }
                        pDbc.ErrorMsg = _DbConfigMgr.GetLastErrorMsg;
                        pDbc.State = -1;
                    }
                    // Reached after success, a warning or a recorded failure, and ends the
                    // attempts; only the retry paths skip it with continue.
                    break;
                }
            }

            // Update the database list in the browser
            _DbConfigMgr.UpdateDbVisibilities();

            // Give a summary
            int iSuccess, iFail, iWarn;
            // The warning count is logged as databases needing optimization.
            GetErrorCounts(out iSuccess, out iFail, out iWarn);
            CmLog.WriteLine("Summary of adding database: {0} successful, {1} failed, {2} need optimization.",
                            iSuccess, iFail, iWarn);
        }

        /// <summary>
        /// Positive codes count as success here, so the summary reports only successes and
        /// failures.
        /// </summary>
        public void RemoveDatabases()
        {
            if (_DbConnections.Count == 0) return;

            for (int i = 0; i < _DbConnections.Count; ++i)
            {
                CmDbConnectionDesc pDbc = _DbConnections[i];
                string v = pDbc.DbName;
                CmLog.WriteLine("Removing database [{0}]", v);

                int hr = _DbConfigMgr.RemoveDb(v, 0);

                if (hr == 0) pDbc.State = 0;
                if (hr > 0) // Upgraded db is always reported with a (positive) hr
                    pDbc.State = 0;  // for removal success
                if (hr == CmConfigureDatabases.DatabaseError)
                {
                    pDbc.ErrorMsg = _DbConfigMgr.GetLastErrorMsg;
                    pDbc.State = -1;
                }
            }

            // Update the database list in the browser
            _DbConfigMgr.UpdateDbVisibilities();

            // Give a summary
            int iSuccess, iFail, iWarn;
            GetErrorCounts(out iSuccess, out iFail, out iWarn);
            CmLog.WriteLine("Summary of removing databases: {0} successful, {1} failed.", iSuccess, iFail);
        }

        /// <summary>
        /// Uses the same state mapping as RemoveDatabases, calling DestroyDb instead.
        /// </summary>
        public void DestroyDatabases()
        {
            if (_DbConnections.Count == 0) return;

            for (int i = 0; i < _DbConnections.Count; ++i)
            {
                CmDbConnectionDesc pDbc = _DbConnections[i];
                string v = pDbc.DbName;
                CmLog.WriteLine("Removing database [{0}]", v);

                int hr = _DbConfigMgr.DestroyDb(v, 0);

                if (hr == 0) pDbc.State = 0;
                if (hr > 0) // Upgraded db is always reported with a (positive) hr
                    pDbc.State = 0; // for destroy success
                if (hr == CmConfigureDatabases.DatabaseError)
                {
                    pDbc.ErrorMsg = _DbConfigMgr.GetLastErrorMsg;
                    pDbc.State = -1;
                }
            }

            // Update the database list in the browser
            _DbConfigMgr.UpdateDbVisibilities();

            // Give a summary
            int iSuccess, iFail, iWarn;
            GetErrorCounts(out iSuccess, out iFail, out iWarn);
            CmLog.WriteLine("Summary of destroying databases: {0} successful, {1} failed.", iSuccess, iFail);
        }

        /// <summary>
        /// A positive code is recorded as State 1 and reported as "repaired" in the summary.
        /// Visibility is not refreshed after compacting.
        /// </summary>
        public void CompactDatabases(int options, ICyProgressUpdater progress)
        {
            if (_DbConnections.Count == 0) return;

            for (int i = 0; i < _DbConnections.Count; ++i)
            {
                CmDbConnectionDesc pDbc = _DbConnections[i];
                string v = pDbc.DbName;

                CmLog.WriteLine("Compacting database [{0}]", v);

                int hr = _DbConfigMgr.CompactDb(v, options, progress);

                if (hr == 0)
                {
                    pDbc.State = 0;
                }
                if (hr > 0)  // Upgraded db is always reported with a (positive) hr
                {
                    pDbc.State = 1; // for special success report;
                }
                if (hr == CmConfigureDatabases.DatabaseError)
                {
                    pDbc.ErrorMsg = _DbConfigMgr.GetLastErrorMsg;
                    pDbc.State = -1;
                }
            }

            // Give a summary
            int iSuccess, iFail, iWarn;
            GetErrorCounts(out iSuccess, out iFail, out iWarn);
            CmLog.WriteLine("Summary of compacting databases: {0} successful, {1} repaired, {2} failed.", iSuccess,
                            iWarn, iFail);
        }

        /// <summary>
        /// A positive code counts as success. As with compacting, no visibility refresh follows.
        /// </summary>
        public void OptimizeDatabases(int options, ICyProgressUpdater progress)
        {
            if (_DbConnections.Count == 0) return;

            for (int i = 0; i < _DbConnections.Count; ++i)
            {
                CmDbConnectionDesc pDbc = _DbConnections[i];
                string v = pDbc.DbName;

                CmLog.WriteLine("Optimizing database [{0}] (options={1})\n", v, options);

                int hr = _DbConfigMgr.OptimizeDb(v, options, progress);

                if (hr == 0) pDbc.State = 0;
                if (hr > 0) // Upgraded db is always reported with a (positive) hr
                    pDbc.State = 0; // for optimize success
                if (hr == CmConfigureDatabases.DatabaseError)
                {
                    pDbc.ErrorMsg = _DbConfigMgr.GetLastErrorMsg;
                    pDbc.State = -1;
                }
            }

            // Give a summary
            int iSuccess, iFail, iWarn;
            GetErrorCounts(out iSuccess, out iFail, out iWarn);
            CmLog.WriteLine("Summary of optimizing databases: {0} successful, {1} failed.", iSuccess, iFail);
        }
    }
}
