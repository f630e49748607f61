/*
 * Opens and tears down one process-wide COM connection to an external session server, and keeps
 * every interface it acquires in static fields for the rest of the program. Initialize runs a
 * fixed chain of steps. It initializes COM and creates the session, then gets an operation context
 * through a challenge and response with a native helper. Next it takes the license manager from
 * the session and looks up session utils and thread data utils by interface GUID on the context.
 * Finally it parses the version to set the feature flags and refreshes visibility for each
 * top-level server container. Uninitialize releases those objects in reverse order, undoes COM
 * initialization and frees any raw interface pointers handed out, while the remaining methods find
 * the server process by name and classify failed HRESULTs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;


namespace SelviZa.CloudWorx.Cyclone.Com
{
    /// <summary>
    /// Manage Cyclone interface
    /// </summary>
    [Obfuscation(Exclude=true, ApplyToMembers=false)]
    public static class CmCycloneCom
    {
        /// <summary>
        /// Typed wrappers filled by Initialize and set back to null by Uninitialize; a null
        /// _Session is what both methods test to decide whether a connection exists.
        /// </summary>
        private static EvraVan.ICySession _Session = null;
        private static EvraVan.ICyOpContext _OpContext = null;
        private static EvraVan.ICyLicenseMgr _LicenseMgr = null;
        private static EvraVan.ICySessionUtils _SessionUtils = null;
        /// <summary>
        /// Holds the HRESULT from CoInitialize, or -1 when COM was not initialized here;
        /// Uninitialize calls CoUninitialize only for the two success codes, matching COM's rule
        /// that each successful CoInitialize needs one CoUninitialize.
        /// </summary>
        private static int _CoInitState = -1;// uninitialized
        /// <summary>
        /// Raw COM pointers created lazily by the Cyclone* getters below and cached, so repeated
        /// reads return the same pointer; each stays non-zero until Uninitialize releases it and
        /// resets it.
        /// </summary>
        private static IntPtr _SessionPtr = System.IntPtr.Zero;
        private static IntPtr _OpContextPtr = System.IntPtr.Zero;
        private static IntPtr _LicenseMgrPtr = System.IntPtr.Zero;
        private static IntPtr _SessionUtilsPtr = System.IntPtr.Zero;

        public static int CoInitState
        {
            get { return _CoInitState; }
        }
        
        [Obfuscation(Exclude = true)]
        public static EvraVan.ICySession Session
        {
            get { return _Session; }
        }

        [Obfuscation(Exclude = true)]
        public static EvraVan.ICyOpContext OpContext
        {
            get { return _OpContext; }
        }

        [Obfuscation(Exclude = true)]
        public static EvraVan.ICyLicenseMgr LicenseMgr
        {
            get { return _LicenseMgr; }
        }

        [Obfuscation(Exclude = true)]
        public static EvraVan.ICySessionUtils SessionUtils
        {
            get { return _SessionUtils; }
        }

        [Obfuscation(Exclude = true)]
        public static IntPtr CycloneSession
        {
            get 
            {
                // Zero marks a pointer not yet created; GetComInterfaceForObject returns a pointer
                // that carries its own reference, which Uninitialize later drops, so it is created
                // once rather than on every read.
                if(_SessionPtr == System.IntPtr.Zero)
                    _SessionPtr = System.Runtime.InteropServices.Marshal.GetComInterfaceForObject(_Session, typeof(EvraVan.ICySession));
                return _SessionPtr;
            }
        }

        [Obfuscation(Exclude = true)]
        public static IntPtr CycloneLicenseMgr
        {
            get
            {
                if(_LicenseMgrPtr == System.IntPtr.Zero)
                _LicenseMgrPtr = System.Runtime.InteropServices.Marshal.GetComInterfaceForObject(_LicenseMgr, typeof(EvraVan.ICyLicenseMgr));
                return _LicenseMgrPtr;
            }
        }

        [Obfuscation(Exclude = true)]
        public static IntPtr CycloneOpContext
        {
            get
            {
                if(_OpContextPtr == System.IntPtr.Zero)
                _OpContextPtr = System.Runtime.InteropServices.Marshal.GetComInterfaceForObject(_OpContext, typeof(EvraVan.ICyOpContext));
                return _OpContextPtr;
            }
        }

        [Obfuscation(Exclude = true)]
        public static IntPtr CycloneSessionUtils
        {
            get
            {
                if(_SessionUtilsPtr == System.IntPtr.Zero)
                _SessionUtilsPtr = System.Runtime.InteropServices.Marshal.GetComInterfaceForObject(_SessionUtils, typeof(EvraVan.ICySessionUtils));
                return _SessionUtilsPtr;
            }
        }
        
        /// <summary>
        /// Filled by ProcessCycloneService during Initialize; until then they hold these defaults,
        /// so every Support flag reads false before connecting.
        /// </summary>
        public static string CyclonePath = "";
        public static string CycloneProgramName = "";
        public static string CycloneVersionName = "";
        public static double CycloneVersion = 0.0;
        public static bool SupportPce = false;
        public static bool SupportNova = false;
        public static bool SupportStaticQuery = false;
        /// <summary>
        /// True only once both the session and the operation context exist; a session alone, left
        /// behind when GetOpContext throws, does not count.
        /// </summary>
        public static bool Connected { get { return (_Session != null && _OpContext != null); } }

        
        /// <summary>
        /// Connect to Cyclone and get the Cyclone operation context
        /// <remarks>
        /// this function must be called prior to use any of the Cyclone COM interface
        /// </remarks>
        /// </summary>
        public static void Initialize()
        {
            // A non-null session is taken as already initialized, so repeated calls do nothing.
            if (Session != null)
                return;

            // Order matters here: the context needs the session, the license manager and session
            // utils need those, ProcessCycloneService reads _SessionUtils and SetThreadDataUtils
            // reads _OpContext.
            InitializeCycloneService();
            GetOpContext();
            
            _LicenseMgr = Session.GetLicenseMgr();
            CmLog.WriteLine("Cyclone license manager obtained.");

            // Session utils are not a property of the context; they are requested by interface
            // GUID and cast to the typed wrapper.
            Guid iid = new Guid(IID.ICySessionUtils);
            _SessionUtils = (EvraVan.ICySessionUtils)OpContext.GetToolkitByIID(ref iid);
            CmLog.WriteLine("Cyclone session utils obtained.");
            
            ProcessCycloneService();
            
            SetThreadDataUtils();

            // Every container found under the name SERVERS+ gets its database visibilities
            // refreshed, each through a CmConfigureDatabases disposed at the end of its iteration.
            List<CmDbRef> server_list = new List<CmDbRef>();
            CmHierModel.GetTopLevelContainersByName("SERVERS+", ref server_list);
            foreach (CmDbRef server in server_list)
            {
                using (CmConfigureDatabases configDb = new CmConfigureDatabases(server))
                {
                    configDb.UpdateDbVisibilities();
                }
            }
        }
        
        public static void Uninitialize()
        {
            if (Session != null)
            {
                int ref_count = 0;

                // Releases in the reverse order of acquisition, so each object goes before the one
                // it was obtained from; the logged count is what ReleaseComObject returns for the
                // runtime wrapper.
                ref_count = System.Runtime.InteropServices.Marshal.ReleaseComObject(SessionUtils);
                CmLog.WriteLine("Cyclone session utils released, ref count = {0}.", ref_count);
                _SessionUtils = null;

                ref_count = System.Runtime.InteropServices.Marshal.ReleaseComObject(LicenseMgr);
                CmLog.WriteLine("Cyclone license manager released, ref count = {0}", ref_count);
                _LicenseMgr = null;

                ref_count = System.Runtime.InteropServices.Marshal.ReleaseComObject(OpContext);
                CmLog.WriteLine("Cyclone operation context released, ref count = {0}", ref_count);
                _OpContext = null;

                ref_count = System.Runtime.InteropServices.Marshal.ReleaseComObject(Session);
                CmLog.WriteLine("Cyclone session released, ref count = {0}", ref_count);

               _Session = null;

                // Reached only when a session existed, and the state is reset to -1 afterwards, so
                // a second Uninitialize does not call CoUninitialize again.
                if (_CoInitState == CyCom.S_OK || _CoInitState == CyCom.S_FALSE)
                {
                    CyCom.CoUninitialize();
                    _CoInitState = -1;       //uninitialized
                }

                // The log is closed only on this branch, so calling Uninitialize without a session
                // leaves it open.
                CmLog.Close();
            }

            // Pointer release runs even when no session exists, so pointers created by the getters
            // are still freed; the fields are then zeroed so the getters would create fresh ones.
            Release(_OpContextPtr);
            Release(_LicenseMgrPtr);
            Release(_SessionUtilsPtr);
            Release(_SessionPtr);
            
            _OpContextPtr = System.IntPtr.Zero;
            _LicenseMgrPtr = System.IntPtr.Zero;
            _SessionUtilsPtr = System.IntPtr.Zero;
            _SessionPtr = System.IntPtr.Zero;
        }
        
        /// <summary>
        /// Calls Marshal.Release until it reports a count of zero, so every outstanding reference
        /// on the pointer is dropped, not just one; a zero pointer is skipped.
        /// </summary>
        private static void Release(IntPtr intPtr)
        {
            if (intPtr != System.IntPtr.Zero)
            {
                while (System.Runtime.InteropServices.Marshal.Release(intPtr) > 0)
                {
                }
            }
        }
        
        #region CreateContext

        /// <summary>
        /// Gets application information from the Cyclone session
        /// </summary>
        /// <param name="appName">Output of application name</param>
        /// <param name="packageName">Output of package name</param>
        /// <param name="version">Output of version</param>
        /// <param name="buildNum">Output of build number</param>
        [Obfuscation(Exclude = true)]
        public static void GetAppInfo(out string appName, out string packageName, out string version, out int buildNum )
        {
            // Forwards to the live session without a null check, so Initialize must have succeeded
            // first.
            Session.GetAppInfo(out appName, out packageName, out version, out buildNum);
        }

        #endregion CreateContext
        
        /// <summary>
        /// Get the version from a dot-delimited string into a double
        /// </summary>
        /// <param name="versionStr"></param>
        /// <returns></returns>
        private static double ExtractVersionAsDbl(string versionStr)
        {
            string[] verstr_arr = versionStr.Split('.');
            // Each dot-separated part adds its leading digits divided by 1, 10, 100 and so on:
            // "7.2.1" gives 7 + 0.2 + 0.01 = 7.21, while "8.03" gives 8 + 3/10 = 8.3 and "9.16"
            // gives 9 + 16/10 = 10.6. The tiny starting value keeps a result equal to a threshold
            // such as 7.2 from falling just below it through rounding.
            double ever = 0.0000001;
            double idx = 1.0;
            foreach (string vstr in verstr_arr)
            {
                int vpos = 0;
                int vlen = vstr.Length;
                // Takes only the leading digits, so "10b" reads as 10; a part that is empty or
                // starts with a non-digit ends parsing, and the parts read so far stand.
                while (vpos < vlen && vstr[vpos] >= '0' && vstr[vpos] <= '9')
                    vpos++;
                if (vpos == 0)
                {
                    break;
                }
                string vs = vstr.Substring(0, vpos);
                int vi;
                // With only digits in the text, TryParse fails only when the run overflows an int,
                // which also ends parsing.
                if (Int32.TryParse(vs, out vi))
                {
                    ever = ever + (double)vi / idx;
                    idx = idx * 10.0;
                }
                else
                {
                    break;
                }
            }
            // An empty or non-numeric input returns just the starting value, which is below every
            // threshold in ProcessCycloneService.
            return ever;
        }

        /// <summary>
        /// Get Cyclone directory path and configuration parameters to determine which components 
        /// are supported
        /// </summary>
        private static void ProcessCycloneService()
        {
            CyclonePath = (string)_SessionUtils.ExecutableDir;
            CycloneProgramName = (string)_SessionUtils.programName;
            CycloneVersionName = (string)_SessionUtils.programVersion;
            // The version text must split into exactly two space-separated words for the second to
            // be used; otherwise "6.0" is assumed, giving about 6.0 and no supported features. For
            // "X 9.1.6" the value is about 9.16 and all three flags are set.
            string[] CycloneVersionNames = CycloneVersionName.Split(' ');
            string cycloneVersionStr = (CycloneVersionNames.Length == 2) ? CycloneVersionNames[1] : "6.0";
            CycloneVersion = ExtractVersionAsDbl(cycloneVersionStr);

            // Each flag is a plain threshold test on the parsed value, so it follows
            // ExtractVersionAsDbl's digit-by-digit sum exactly.
            SupportPce = (CycloneVersion >= 7.2);
            SupportNova = (CycloneVersion >= 8.03);
            SupportStaticQuery = (CycloneVersion >= 9.16);
        }

        /// <summary>
        /// CoInitialize and create the Cyclone session
        /// </summary>
        private static void InitializeCycloneService()
        {
            try
            {
                // Checked here as well as in Initialize, so a session is never created twice.
                if (Session == null)
                {
                    // The result is kept even when it is a failure code, and Uninitialize undoes
                    // it only when it is a success code.
                    _CoInitState = CyCom.CoInitialize(IntPtr.Zero);
                    CmLog.WriteLine("CoInitialize(0) returned 0x{0:X}.", _CoInitState);

                    _Session = new EvraVan.CySessionClass();
                    CmLog.WriteLine("Cyclone session obtained.");

                    string appName, packageName, version;
                    int buildNum;
                    _Session.GetAppInfo(out appName, out packageName, out version, out buildNum);
                    CmLog.WriteLine("Cyclone info: {0} {2} build {3}.", appName, packageName, version, buildNum);
                }
            }
            catch (System.Exception ex)
            {
                // A zero HRESULT from the exception is treated as a non-COM failure and rethrown
                // unchanged; any other value becomes an ApplicationException carrying the code in
                // hex.
                int hr = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
                if (hr == 0)
                {
                    //not COM error, unknown error
                    CmLog.WriteLine("exception:{0}", ex);
                    throw;
                }
                else
                {
                    string msg = string.Format("Failed to establish session with Cyclone, error 0x{0:X}", hr);
                    CmLog.WriteLine(msg);
                    throw new System.ApplicationException(msg);
                }
            }
        }

        /// <summary>
        /// Obtain the Cyclone operation context through the context creator challenge.
        /// </summary>
        private static void GetOpContext()
        {
            // as long as _Session is well established, there's no reason why not establishing _OpContext
            if (OpContext != null)
                return;


            // Retry up to 8 times, 1000 mS apart on failure
            int hr = 0;
            using (CmComAutoRelease autoRelease = new CmComAutoRelease())
            {
                EvraVan.ICyContextCreator ctxCreator = null;

                // hr is reset on each pass, so after the loop it reflects only the last attempt; a
                // null creator returned without an exception retries at once with no sleep.
                for (int i = 0; i < 8; i++)
                {
                    try
                    {
                        hr = 0;
                        ctxCreator = (EvraVan.ICyContextCreator)Session.GetContextCreator();
                        if (ctxCreator != null)
                            break;
                    }
                    catch (System.Exception ex)
                    {
                        hr = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
                        if (hr == 0)
                            CmLog.WriteLine("exception:{0}", ex);
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                if (ctxCreator == null)
                {
                    string msg = string.Format("Failed to connect to Cyclone COM service, error 0x{0:X}", hr);
                    // A zero hr means the last attempt failed without a COM code, so the message
                    // names the context instead of an error value.
                    if (hr == 0)
                        msg = "Failed to initialize CloudWorx Context";
                    CmLog.WriteLine(msg);
                    throw new System.ApplicationException(msg); 
                }
                // The creator is registered only once it is known to be non-null, and the using
                // block disposes the registrar whether the challenge steps succeed or throw.
                autoRelease.Add(ctxCreator);

                string challenge = (string)ctxCreator.Challenge;

                // Apply for a valid key
                System.Text.StringBuilder response = new System.Text.StringBuilder( 8192 );
                // The native helper writes its response into the builder, whose 8192-character
                // capacity is the room it is given; false means no usable response, and the
                // connection fails.
                bool applyChallenge = CyCom.ApplyChallenge(challenge, response);

                if (!applyChallenge)
                {
                    CmLog.WriteLine("Failed to obtain CloudWorx Context");
                    throw new System.ApplicationException("Failed to obtain CloudWorx Context");
                }

                // GetContext takes the response by reference as an object, so the string is first
                // stored in an object variable.
                object oResponse = response.ToString();
                _OpContext = (EvraVan.ICyOpContext)ctxCreator.GetContext(ref oResponse);
                CmLog.WriteLine("Cyclone operation Context obtained.");
            }
        }

        /// <summary>
        /// Obtain thread data utils, so that work requests can be issued in any thread
        /// </summary>
        private static void SetThreadDataUtils()
        {
            using (CmComAutoRelease autoRelease = new CmComAutoRelease())
            {
                Guid iid = new Guid(IID.ICyThreadDataUtils);
                // Like session utils, this toolkit is looked up by interface GUID; only the two
                // settings below are needed, so the reference goes to autoRelease and is not kept.
                EvraVan.ICyThreadDataUtils threadDataUtils = (EvraVan.ICyThreadDataUtils)_OpContext.GetToolkitByIID(ref iid);
                autoRelease.Add(threadDataUtils);
                CmLog.WriteLine("Cyclone Thread data utils interface obtained.");

                threadDataUtils.ContentionDialogMode = 2;
                threadDataUtils.SuppressUserDialogs = 1;
            }
        }

        #region Cyclone process

        private static bool FindRunningProcess(string process, out int processId)
        {
            processId = 0;
            // Only the first process with the given name is reported; the name has no extension,
            // as GetProcessesByName expects.
            Process[] processes = Process.GetProcessesByName(process);
            if (processes.Length == 0)
                return false;
            processId=processes[0].Id;
            return true;
        }

        [Obfuscation(Exclude = true)]
        public static int GetCycloneProcess()
        {
            int ret;
            // The || chain stops at the first name that matches, so ret holds that process's id;
            // when none match, the last call has left ret at 0.
            bool isRunning = 
                FindRunningProcess("Cyclone", out ret) ||
                FindRunningProcess("CycloneD", out ret) ||
                FindRunningProcess("CycloneD2", out ret);

            return (isRunning) ? (ret) : (0);
        }

        [Obfuscation(Exclude = true)]
        public static bool IsCycloneResponding(int millisec)
        {
            // The answer comes entirely from CmCycloneSMCounter.IsCycloneAlive, given the timeout
            // in milliseconds.
            return CmCycloneSMCounter.IsCycloneAlive(millisec);
        }

        // status: 0 = alive, 1 = dead, 2 = stuck
        private static int AnalyzeCycloneHResult(int hRes)
        {
            // Only failure codes with the high bit set, other than -1, are examined. Bits 16 to 26
            // are masked and must fall from 0x00010000 to 0x000F0000. For 0x80050001 the mask
            // gives 0x00050000, so the process lookup chooses 1 when no process is found and 2
            // when one exists. For 0x80100000 the mask gives 0x00100000 and the result is 0.
            if(hRes != -1 && (hRes & 0x80000000) != 0)
            {
                int workId = (hRes & 0x07FF0000);
                if (workId > 0 && workId < 0x00100000)
                {
                    //work id clue is found, process has been responsive after starting
                    int pid = CmCycloneCom.GetCycloneProcess();
                    return (pid == 0) ? (1) : (2);
                }
            }
            return 0;
        }

        public static string GetComErrorMessage(int hRes)
        {
            IntPtr msgPtr;
            // FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_ALLOCATE_BUFFER, default user language
            uint ret = CmSharedMemory.FormatMessage(
                0x1100u,
                System.IntPtr.Zero, (uint)hRes,
                0x0400u,
                out msgPtr,
                0,
                System.IntPtr.Zero);
            // Falls back to the bare hex code when the system has no message; -2147467259 prints
            // as "COM error 0x80004005", since X formats the int's two's-complement bits.
            if (ret > 0 && msgPtr != System.IntPtr.Zero)
            {
                string msgString = System.Runtime.InteropServices.Marshal.PtrToStringUni(msgPtr);
                // Trailing '\n' characters are trimmed before the prefix is added.
                if (msgString != null)
                    return string.Format("COM Error: {0}", msgString.TrimEnd('\n'));
            }
            return string.Format("COM error 0x{0:X}", hRes);
        }

        public static int IsCycloneServiceAlive(int hRes)
        {
            // The returned status is AnalyzeCycloneHResult's, unchanged; the responsiveness probe
            // for status 2 only chooses what gets logged.
            int status = AnalyzeCycloneHResult(hRes);
            if (status == 1)
            {
                CmLog.WriteLine("Cyclone process is killed.");
            }
            else if (status == 2)
            {
                // A 100 ms probe separates a main thread that does not answer from one that is
                // alive but returned an error, in which case the system text for the code is
                // logged.
                if (!IsCycloneResponding(100))
                {
                    CmLog.WriteLine("Cyclone main thread is not responding (possibly broken or is waiting for input).");
                }
                else
                {
                    CmLog.WriteLine(CmCycloneCom.GetComErrorMessage(hRes));
                }
            }
            return status;
        }

        #endregion Cyclone process 
    }
}
