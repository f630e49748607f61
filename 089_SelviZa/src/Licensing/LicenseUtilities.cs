/*
 * Enforces the library's licensing. When the type is first used, it records the executing
 * assembly's public key and loads license XML files into one shared PceLicenseContext; callers
 * then ask about modules or validate themselves against that context. The LicenseFile setter
 * chooses between loading a single file and a wildcard search that merges every valid match, and
 * VerifyLoadLicense repeats the last kind of load once the reload interval has passed.
 * ValidateCaller and ValidateLicenseeKey walk the call stack, checking build-date limits on
 * assemblies signed with the library's key and privilege or licensee keys on the first other
 * assembly. Failures are written through LicenseLogging, a lazily opened log file in TEMP, and
 * raised as LicensingException.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using SelviZa.Exceptions;


namespace SelviZa.Licensing {

    /// <summary>
    /// License Utilities
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=false)]
    public class LicenseUtilities {

        /// <summary>
        /// license file
        /// </summary>
        static string _LicenseFile = null;

        /// <summary>
        /// license path
        /// </summary>
        static string _LicensePath = null;

        /// <summary>
        /// Measured in DateTime ticks of 100 ns, so 600000000 ticks is 60 seconds;
        /// VerifyLoadLicense reloads only once more than this has passed since _LastLoadTime.
        /// </summary>
        const long _LoadInterval = 600000000L;
        /// <summary>
        /// Starts at MinValue; the static constructor's load overwrites it, and every later load
        /// resets it.
        /// </summary>
        static DateTime _LastLoadTime = DateTime.MinValue; 

        /// <summary>
        /// assema verified as PCE
        /// </summary>
        static Dictionary<string, bool> _TrustedPceAssemblies = new Dictionary<string, bool> (32);
        
        /// <summary>
        /// Pce Public Key
        /// </summary>
        static byte[] _PcePublicKey = null;

        /// <summary>
        /// assemblies already written to the log by licensee key validation
        /// </summary>
        static Dictionary<Assembly, bool> LoggedAssemblies = new Dictionary<Assembly, bool> ();

        /// <summary>
        /// One shared context for the whole process; the loaders reset and refill this same object
        /// instead of replacing it, so License and PceLicense always return the same instance.
        /// </summary>
        static PceLicenseContext _License = new PceLicenseContext ();

        /// <summary>
        /// Constructor 
        /// </summary>
        static LicenseUtilities() {
            // Public key of this library's own assembly; IsPCEAssembly compares other assemblies'
            // keys against it.
            _PcePublicKey = Assembly.GetExecutingAssembly().GetName ().GetPublicKey ();
            // Both path fields are still null here, so FindLicenseFiles searches the four default
            // locations.
            LoadLicenseFiles (logging: true);
        }

        #region Properties

        /// <summary>
        /// used externally to specify license file pathname
        /// </summary>
        [Obfuscation(Exclude=true)]
        public static string LicenseFile {

            set {
                // A null or empty value goes to the else branch, which resets to the default
                // search locations.
                if (value != null && value.Length > 0) {
                    var folder = Path.GetDirectoryName (value);
                    var fileName = Path.GetFileName (value);
                    // The value counts as a search pattern only if the wildcard is in the file
                    // name and not the folder. For example, "C:\lic\Pce.*.xml" is searched and all
                    // matches are merged, while "C:\lic\a.xml" or a '*' in the folder part is
                    // loaded as one file.
                    if (folder.IndexOf ('*') < 0 && fileName.IndexOf ('*') >= 0) {
                        // _LicenseFile is emptied so that VerifyLoadLicense later reloads by
                        // searching this pattern.
                        _LicensePath = value; _LicenseFile = "";
                        LoadLicenseFiles (logging: true);
                    } else {
                        // _LicensePath keeps any earlier pattern, but VerifyLoadLicense uses
                        // single-file mode as long as _LicenseFile is non-empty.
                        _LicenseFile = value;
                        LoadLicenseFile (logging: true);
                    }
                }else {
                    // Clearing both fields sends FindLicenseFiles back to its default locations
                    // and VerifyLoadLicense into search mode.
                    _LicensePath = "";
                    _LicenseFile = "";
                    LoadLicenseFiles (logging: true);
                }
            }
        }

        /// <summary>
        /// the license context, exposed for both Visual Basic and C#
        /// </summary>
        [Obfuscation(Exclude=true)]
        public static LicenseContext License {
            [Obfuscation(Exclude=true)]
            get {return _License;}
        }

        /// <summary>
        /// the license context
        /// </summary>
        internal static PceLicenseContext PceLicense {
            get {return _License;}
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// determine if caller assembly is licensed,
        /// exposed for both Visual Basic and C#,
        /// </summary>
        /// <returns></returns>
        [Obfuscation(Exclude=true)]
        public static bool IsCallerLicensed () {
            // Only LicensingException is turned into false; any other exception from the
            // validation propagates to the caller.
            try {
                ValidateCaller();
                return true;
            } catch (SelviZa.Exceptions.LicensingException) {
                return false;
            }
        }

        /// <summary>
        /// check if a module is supported
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        [Obfuscation(Exclude=true)]
        public static bool SupportsModule (string moduleName) {
            // Answered entirely by the shared context as last loaded; no term or stack check is
            // made here.
            return _License.HasModule (moduleName);
        }

        /// <summary>
        /// check if a module is supported, throw exception if not
        /// </summary>
        /// <param name="moduleName"></param>
        [Obfuscation(Exclude=true)]
        public static void ValidateModule (string moduleName) {
            if (!_License.HasModule (moduleName)) {
                // The error names the file of the assembly that called ValidateModule, not the
                // module itself.
                ThrowLicenseException (Path.GetFileName (Assembly.GetCallingAssembly().Location), "Module " + moduleName + " is not supported");
            }
        }

        /// <summary>
        /// exposed for both Visual Basic and C#,
        /// does the license validation, 
        /// throws exception if validation fails,
        /// otherwise, no throw exception
        /// </summary>
        [Obfuscation(Exclude=true)]
        public static void ValidateCaller () {
            // The term check runs first and unconditionally, and it throws if the term has expired
            // before any stack inspection.
            ValidateTerm (Assembly.GetCallingAssembly ());
            // The stack walk happens only when the license restricts privileged assemblies or
            // build dates; otherwise passing the term check is enough.
            if (_License.HasPrivilegedAssembly || _License.HasLimitBuildDate) { // check assemblies on callstack
                var st = new StackTrace();
                var assemblyC = Assembly.GetExecutingAssembly();
                // Frame 0 is ValidateCaller itself, so the walk starts at the frame that called
                // it.
                for (int kframe = 1; kframe < st.FrameCount; ++kframe) {
                    var sf = st.GetFrame (kframe);
                    var met = sf.GetMethod ();
                    var assembly = met.Module.Assembly;
                    // assemblyC holds the last assembly examined and starts as this library, so
                    // runs of frames from one assembly are checked once, and this library's own
                    // leading frames are skipped.
                    if (assembly == assemblyC)
                        continue;
                    assemblyC = assembly;
                    if (met.ReflectedType != null ) {
                        var typeName = met.ReflectedType.FullName;
                        // Frames whose reflected type name starts with "System" are passed over,
                        // although assemblyC has already moved to their assembly.
                        if (typeName.StartsWith ("System"))
                            continue; // skip if system assemblies on stack, they are not the cause anyway
                    }
                    // Assemblies signed with this library's key get only the build-date check, and
                    // the walk continues outward past them.
                    if (IsPCEAssembly (assembly)) {
                        if (_License.HasLimitBuildDate)
                            ValidatePCEBuildLimitDate (assembly);
                    } else if (_License.HasPrivilegedAssembly) {
                        // The first assembly not signed with this library's key must be
                        // privileged; the walk ends there whether the check throws or passes.
                        ValidatePrivilegeAssembly (assembly);
                        break; // once a non-PCE assembly is found, no more check needed
                    }
                } // end this callstack
            }
        }

        /// <summary>
        /// register assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="key"></param>
        [Obfuscation (Exclude=true)]
        public static void RegisterAssembly (Assembly assembly, string key) {
            // Delegates to PceLicenseContext, which keeps the assembly-and-key registration.
            PceLicenseContext.RegisterAssembly (assembly, key);        
        }

        #endregion

        /// <summary>
        /// Cpp wrapper type
        /// </summary>
        /// <returns></returns>
        static string CppWrapperType () {
            // A code table is read back to front to form the type name that ValidateLicenseeKey
            // looks for in a calling assembly.
            var rev = new int[]{101, 116,  97, 103, 101, 108, 101,  68,  101,  99,
                                 97, 112,  83, 117, 114,  84, 119,  67,  46,  87,
                                 67,  71,  76};
            var s = new System.Text.StringBuilder ();
            for (var k = rev.Length - 1; k >= 0; --k)
                s.Append ((char) rev[k]);
            return s.ToString ();
        }

        /// <summary>
        /// validate licensee key
        /// </summary>
        /// <param name="encoded"></param>
        [Obfuscation (Exclude=true)]
        public static void ValidateLicenseeKey (string encoded) {
            // Without a privileged-assembly restriction the method returns at once and the key is
            // not examined.
            if (_License.HasPrivilegedAssembly) {
                var st = new StackTrace();
                var assemblyC = Assembly.GetExecutingAssembly();
                // Uses the same frame walk as ValidateCaller: it skips this library's own frames,
                // repeated assemblies and "System" types, and checks build dates on assemblies
                // signed with the same key.
                for (int kframe = 1; kframe < st.FrameCount; ++kframe) {
                    var sf = st.GetFrame (kframe);
                    var met = sf.GetMethod ();
                    var assembly = met.Module.Assembly;
                    if (assembly == assemblyC)
                        continue;
                    assemblyC = assembly;
                    if (met.ReflectedType != null ) {
                        var typeName = met.ReflectedType.FullName;
                        if (typeName.StartsWith ("System"))
                            continue; // not used in System assemblies
                    }
                    if (IsPCEAssembly (assembly)) {
                        if (_License.HasLimitBuildDate)
                            ValidatePCEBuildLimitDate (assembly);
                    } else if (assembly.GetType (CppWrapperType (), false) != null) {
                        // LoggedAssemblies keeps each assembly from being logged more than once
                        // per process, though the key is verified on every call.
                        if (!LoggedAssemblies.ContainsKey (assembly)) {
                            LicenseLogging.WriteLine ("Validate licensee call from:");
                            LicenseLogging.WriteLine ("  +assembly[{0}]", assembly.FullName);
                            LicenseLogging.WriteLine ("  +location[{0}]", assembly.Location);
                            LoggedAssemblies[assembly] = true;
                        }
                        if (_License.VerifyLicenseeKey (encoded))
                            return;
                        ThrowLicenseException (Path.GetFileName (Assembly.GetCallingAssembly().Location), "Licensee key is invalid.");
                    } else {
                        // Any other assembly ends the walk without a key check; it is written to
                        // the log only the first time it is seen.
                        if (LoggedAssemblies.ContainsKey (assembly))
                            break;
                        LicenseLogging.WriteLine ("Validate licensee call from:");
                        LicenseLogging.WriteLine ("  #assembly[{0}]", assembly.FullName);
                        LicenseLogging.WriteLine ("  #location[{0}]", assembly.Location);
                        LoggedAssemblies[assembly] = true;
                        break;
                    }
                } // end this callstack
            }
        }

        /// <summary>
        /// load license file
        /// </summary>
        static void LoadLicenseFile (bool logging) {
            // The shared context is reset through Invalidate before the new file is read into it.
            _License.Invalidate (false, "");
            if (!File.Exists (_LicenseFile)) {
                if (logging)
                    LicenseLogging.WriteLine ("Did not find license file [{0}]", _LicenseFile );  
            } else {
                if (logging)
                    LicenseLogging.WriteLine ("Loading file [{0}]", _LicenseFile );  
                // The loader writes straight into the shared _License rather than into a separate
                // context.
                var loader = new PceLicenseLoader (_License);
                loader.LoadLicense (_LicenseFile);
                // A load is treated as good only if the context is set, has no failure text, is
                // not expired and is compatible; otherwise the outcome is only logged.
                if (_License.IsSet && _License.Failure.Length == 0 && !_License.Expired && _License.Compatible) {
                    if (logging) {
                        LicenseLogging.WriteLine ("Loaded file [{0}]", _LicenseFile);
                        LicenseLogging.WriteLine ("Summary of license(s):");
                        LicenseLogging.WriteLine (_License.ToString ());
                    }
                } else if (logging) {
                    // The reason joins the failure text with flag markers; for example, an empty
                    // failure on an expired, incompatible file gives ";Expired;Incompatible".
                    string _failureReason = _License.Failure;
                    if (_License.Expired) _failureReason += ";Expired";
                    if (!_License.Compatible) _failureReason += ";Incompatible";
                    LicenseLogging.WriteLine ("Failed file [{0}], reason: [{1}]", _LicenseFile, _failureReason);  
                }
            }
            // The timestamp is updated even when the file is missing or fails, so the next retry
            // waits another full interval.
            _LastLoadTime = DateTime.Now;
        }            
    
        /// <summary>
        /// load license files
        /// </summary>
        static void LoadLicenseFiles (bool logging) {
            // Each found file is parsed into its own context, and only fully valid ones are
            // appended to the shared one, so a bad file is skipped without discarding the others.
            _License.Invalidate (false, "");
            if (logging)
                LicenseLogging.WriteLine ("Start searching for all PCE licenses...");        
            var numberLicenseFilesProcessed = 0;
            var files = FindLicenseFiles (logging);
            while (files.MoveNext ()) {
                var fileName = files.Current;
                var _Context = new PceLicenseContext (fileName);
                if (_Context.IsSet && _Context.Failure.Length == 0 && !_Context.Expired && _Context.Compatible) {
                    ++numberLicenseFilesProcessed;
                    if (logging) {
                        LicenseLogging.WriteLine ("Loaded file [{0}]", fileName);
                        LicenseLogging.Write ("  ");
                        LicenseLogging.WriteLine (_Context.ToString ());
                    }
                    _License.Append (_Context);
                } else if (logging) {
                    string _failureReason = _Context.Failure;
                    if (_Context.Expired) _failureReason += ";Expired";
                    if (!_Context.Compatible) _failureReason += ";Incompatible";
                    LicenseLogging.WriteLine ("Failed file [{0}], reason: [{1}]", fileName, _failureReason);            
                }
            }
            // The count covers only appended contexts, so files that were found but all failed
            // still report that no valid license was found.
            if (numberLicenseFilesProcessed == 0) {
                if (logging)
                    LicenseLogging.WriteLine ("Did not find any valid license file.");
            } else if (logging) {
                LicenseLogging.WriteLine ("Summary of license(s):");
                LicenseLogging.Write ("  ");
                LicenseLogging.WriteLine (_License.ToString ());
            }
            _LastLoadTime = DateTime.Now;
        }

        /// <summary>
        /// find license files from all locations
        /// </summary>
        /// <returns></returns>
        static IEnumerator<string> FindLicenseFiles (bool logging) {
            // A null or empty _LicensePath means four default locations with the fixed pattern;
            // otherwise one folder with the pattern taken from the user's path.
            bool hasNoUserSpecifiedLicenseFile = (_LicensePath == null || _LicensePath.Length == 0);
            var paths = new string[hasNoUserSpecifiedLicenseFile ? 4 : 1];
            string fileNameFormat;
            if (hasNoUserSpecifiedLicenseFile) {
                // Trailing backslashes are trimmed, and the name is appended by plain
                // concatenation rather than Path.Combine.
                var nameFolder = StringTable.LicenseFolderFormat().TrimEnd ('\\');
                paths[0] = Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData) + nameFolder;
                paths[1] = Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData) + nameFolder;
                paths[2] = Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData) + nameFolder;
                // The fourth location is the folder of the running program, taken from the first
                // command-line argument.
                paths[3] = Path.GetDirectoryName (Environment.GetCommandLineArgs ()[0]);
                fileNameFormat = "Pce.*.xml";
            } else {
                // A bare pattern such as "Pce.*.xml" has an empty directory, which the loop below
                // maps to the current directory.
                paths[0] = Path.GetDirectoryName (_LicensePath);
                fileNameFormat = Path.GetFileName (_LicensePath);
            }

            var fileList = new List<string> ();
            foreach (var folder in paths) {
                // The empty-folder case maps to "." so Directory.Exists and GetFiles use the
                // current directory.
                string key = folder.Length == 0 ? "." : folder;
                if (logging)
                    LicenseLogging.WriteLine ("Search path [{0}] matching [{1}]", folder, fileNameFormat);
                if (Directory.Exists (key)) {
                    try {
                        // If a folder throws during listing, it is logged and skipped, and the
                        // remaining folders are still searched.
                        var files = Directory.GetFiles (key, fileNameFormat);
                        foreach (var fileName in files) {
                            fileList.Add (fileName);
                            if (logging)
                                LicenseLogging.WriteLine ("  Found file [{0}]", fileName);
                        }
                    } catch {
                        if (logging)
                            LicenseLogging.WriteLine ("Exception in searching license files in [{0}]", key);
                    }
                }
            } // end for each path

            // As an iterator, the whole search runs on the first MoveNext, and every path is
            // collected before the first one is yielded.
            foreach (var fileName in fileList)
                yield return fileName;
        } 

        /// <summary>
        /// verify to see if it has been too long time since license is loaded
        /// </summary>
        internal static void VerifyLoadLicense () {
            // For example, with the last load at time T, a call at T+61 s reloads and a call at
            // T+59 s does nothing; reloads made here are not logged.
            if (DateTime.Now.Ticks - _LastLoadTime.Ticks > _LoadInterval) {
                // An empty _LicenseFile means search mode, which covers both the default state and
                // a wildcard set through LicenseFile.
                if (_LicenseFile == null || _LicenseFile.Length == 0) {
                    LoadLicenseFiles (false);
                } else {
                    LoadLicenseFile (false);
                }
            }
        }

        /// <summary>
        /// check if the assembly is signed with the PCE public key
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        static bool IsPCEAssembly (System.Reflection.Assembly assembly) {
            string fullName = assembly.FullName;
            // The cache is keyed by full name and stores only matches, so assemblies with a
            // different key are compared again on every call.
            if (_TrustedPceAssemblies.ContainsKey (fullName))
                return true;

            byte[] publicKey = assembly.GetName().GetPublicKey ();
            // Trust rests only on the public key equalling this library's own.
            bool trusted = PceLicenseContext.KeyEqual (publicKey, _PcePublicKey);
            if (trusted)
                _TrustedPceAssemblies.Add (fullName, true);
            return trusted;
        }

        #region Validation

        /// <summary>
        /// invoke license context to see if term has expired
        /// </summary>
        /// <param name="assembly"></param>
        static void ValidateTerm (Assembly assembly) {
            // Throws when the shared context reports that the term is no longer valid.
            if (!_License.ValidateTerm ())
                ThrowLicenseException(Path.GetFileName(assembly.Location), "Term expired");
        }

        /// <summary>
        /// check build limit date
        /// </summary>
        /// <param name="assembly"></param>
        static void ValidatePCEBuildLimitDate (Assembly assembly) {
            Version v = assembly.GetName().Version;
            int build = v.Build;
            DateTime bldt;
            // Builds below 2191 use the file's creation time; from 2191 up, the build number
            // counts days after the base date in the code, so build 3000 means that base plus 3000
            // days.
            if (build < 2191) {
                string location = assembly.Location;
                if (location == null) // if it is ram based compile, assume that it will 
                    return; //                                            succeed
                bldt = File.GetCreationTime (location);
            } else {
                bldt = new DateTime (2000, 1, 1) + new TimeSpan (build, 0, 0, 0);
            }
            // Throws when the derived build date is later than the license's build limit.
            if (bldt > _License.DateLimitBuild)
                ThrowLicenseException (Path.GetFileName (assembly.Location), StringTable.ExceedBuildLimitDateFormat());
        }

        /// <summary>
        /// check that the assembly is privileged
        /// </summary>
        /// <param name="assembly"></param>
        static void ValidatePrivilegeAssembly (Assembly assembly) {
            // The decision on whether the assembly is privileged rests with the shared context.
            if (!_License.ValidateAssembly (assembly))
                ThrowLicenseException(Path.GetFileName(assembly.Location), StringTable.NotPrivilegedAssemblyFormat());
        }

        /// <summary>
        /// throw license exception
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="reason"></param>
        static void ThrowLicenseException(string assemblyName, string reason) {
            // Every failure is logged before it is thrown.
            LicenseLogging.WriteLine ("License Error: assembly [{0}], reason [{1}]", assemblyName, reason);
            // The context's own failure text takes priority over the given reason, and the generic
            // message is used only when both are absent.
            if (_License.Failure.Length > 0)
                throw SyroNo<LicensingException>.ConstructFromResource (StringTable.LicenseCreationFailureReason, new object[] { assemblyName, _License.Failure });
            else if (reason != null)
                throw SyroNo<LicensingException>.ConstructFromResource (StringTable.LicenseCreationFailureReason, new object[] { assemblyName, reason });
            else
                throw SyroNo<LicensingException>.ConstructFromResource (StringTable.LicenseCreationFailure, new object[] { assemblyName });
        }
        #endregion
    }
    #region LicenseLogging 
    /// <summary>
    /// Lazily opened log file used by LicenseUtilities through the static WriteLine and Write on a
    /// single shared instance.
    /// </summary>
    class LicenseLogging:IDisposable {
        #region constructor, desctructor, public methods
        ~LicenseLogging () { 
            Dispose (false);
        }
        public void Dispose () {
            Dispose (true);
            GC.SuppressFinalize (this);
        }
        /// <summary>
        /// On the finalizer path it only drops the reference; only an explicit Dispose closes the
        /// writer.
        /// </summary>
        protected virtual void Dispose (bool disposing) {
            if (_Writer != null) {
                if (disposing) {
                    _Writer.Dispose ();
                }
                _Writer = null;
            }
        }
        #endregion
        #region properties
        private string LogFile {
            get {
                var namePath = Path.GetFileNameWithoutExtension (Environment.GetCommandLineArgs ()[0]);
                // For example, a program run as "C:\app\Tool.exe" logs to TEMP +
                // "\PcwLicense(Tool).log"; each new StreamWriter overwrites the file.
                return Environment.GetEnvironmentVariable ("TEMP")+"\\PcwLicense("+namePath+").log";
            }
        }
        public StreamWriter Writer {
            get {
                // After one failed open, _SuppressWrite stays true, no more opens are tried, and
                // every later write is silently dropped.
                if (!_SuppressWrite && _Writer == null) {
                    try {
                        _Writer = new StreamWriter (LogFile);
                        _SuppressWrite = false;
                    } catch {
                        _Writer = null;
                        _SuppressWrite = true;
                    }
                }
                return _Writer;
            }
        }
        #endregion 
        #region fields
        static LicenseLogging _Logging = new LicenseLogging ();
        StreamWriter _Writer = null;
        bool _SuppressWrite = false;
        #endregion
        #region methods
        /// <summary>
        /// The writer is flushed after every line, so the log is complete up to the last call even
        /// if the process ends abruptly.
        /// </summary>
        public static void WriteLine (string format, params object[] args) {
            var writer = _Logging.Writer;
            if (writer != null) {
                writer.WriteLine (String.Format (format, args));
                writer.Flush ();
            }
        }
        /// <summary>
        /// Writes without a newline, so LoadLicenseFiles uses it to indent the context summary that
        /// follows it.
        /// </summary>
        public static void Write (string format, params object[] args) {
            var writer = _Logging.Writer;
            if (writer != null) {
                writer.Write (String.Format (format, args));
                writer.Flush ();
            }
        }
        #endregion
    }
    #endregion
}
