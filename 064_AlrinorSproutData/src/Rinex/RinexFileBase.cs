/*
 * Keeps the directory, full name, satellite system description, RINEX version and compact,
 * observation and navigation flags of a RINEX file. These are filled in by GetRinexFileProperties
 * when the object is built from a directory and name or from an existing file, or copied from
 * another instance. The type also runs external converters: InvokeConvbinExecutable and
 * InvokeCrx2rnxExecutable copy the input to a temp file, build a command line and pass it to
 * InvokeExecutable. InvokeExecutable waits for the process, checks its exit code, deletes the temp
 * copy and, if no output name was set, finds the single result file by name prefix. Static helpers
 * map RinexVersions to and from major and minor version bytes, and disposal only sets a flag that
 * ThrowIfDisposed checks.
 */
namespace Alrinor.Sprout.Data.Rinex
{
    using Alrinor.Sprout.Dom.Data;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Runtime.ExceptionServices;

    internal partial class RinexFileBase : IDisposable
    {
        public static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A resource manager shared by all instances; whichever constructor runs while it is still
        /// null creates it, and the static ResourceManager property can replace it.
        /// </summary>
        private static ResourceManager s_resources;
        private string _path;
        private string _fullName;
        private string _constellation;
        private RinexVersions _rinexVersion;
        private bool _isCompactFormat;
        private bool _isObservationFile;
        private bool _isNavigationFile;

        protected RinexFileBase(RinexFileBase rinexFileBase)
        {
            if (rinexFileBase == null)
            {
                throw new ArgumentNullException(nameof(rinexFileBase));
            }

            if (s_resources == null)
            {
                ResourceManager resources = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(RinexFileBase).Assembly);
                s_resources = resources;
            }

            // Copying from a disposed instance throws ObjectDisposedException; otherwise the
            // cached properties are taken over as they are, without reading the file again.
            rinexFileBase.ThrowIfDisposed();

            _path                    = rinexFileBase._path;
            _fullName                = rinexFileBase._fullName;
            _constellation           = rinexFileBase._constellation;
            _rinexVersion            = rinexFileBase._rinexVersion;
            _isCompactFormat         = rinexFileBase._isCompactFormat;
            _isObservationFile       = rinexFileBase._isObservationFile;
            _isNavigationFile        = rinexFileBase._isNavigationFile;
        }

        /// <summary>
        /// Used for a file that is to be written: the directory must exist, but this constructor
        /// does not require the file itself to exist before its properties are read from the
        /// combined path.
        /// </summary>
        protected RinexFileBase(string fileName, DirectoryInfo directoryInfo)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (directoryInfo == null)
            {
                throw new ArgumentNullException(nameof(directoryInfo));
            }

            if (!directoryInfo.Exists)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Directory {0} does not exist", directoryInfo.FullName), nameof(directoryInfo));
            }

            if (s_resources == null)
            {
                ResourceManager resources = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(RinexFileBase).Assembly);
                s_resources = resources;
            }

            _path = directoryInfo.FullName;
            string fullName = System.IO.Path.Combine(directoryInfo.FullName, fileName);
            _fullName = fullName;

            string constellation = null;
            RinexVersions rinexVersion = 0;
            bool isCompactFormat = false;
            bool isObservationFile = false;
            GetRinexFileProperties(
                fullName,
                ref rinexVersion,
                ref constellation,
                ref isCompactFormat,
                ref isObservationFile);

            // The satellite system description read from the file is stored with the other
            // properties.
            _constellation = constellation;
            _rinexVersion = rinexVersion;
            _isCompactFormat = isCompactFormat;
            _isObservationFile = isObservationFile;
            // The navigation flag is the inverse of the observation flag, so any file not detected
            // as an observation file is treated as a navigation file.
            _isNavigationFile = !isObservationFile;
        }

        protected RinexFileBase(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }

            // Unlike the directory-based constructor, this one requires the file to exist.
            if (!fileInfo.Exists)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "File {0} does not exist", fileInfo.FullName), nameof(fileInfo));
            }

            if (s_resources == null)
            {
                ResourceManager resources = new ResourceManager("Alrinor.Sprout.Data.Rinex.Properties.Resources", typeof(RinexFileBase).Assembly);
                s_resources = resources;
            }

            // _path gets the containing directory and _fullName the absolute file path, the same
            // pair the directory-based constructor builds with Path.Combine.
            _path = fileInfo.DirectoryName;
            string fullName = fileInfo.FullName;
            _fullName = fullName;

            string constellation = null;
            RinexVersions rinexVersion = 0;
            bool isCompactFormat = false;
            bool isObservationFile = false;
            GetRinexFileProperties(
                fullName,
                ref rinexVersion,
                ref constellation,
                ref isCompactFormat,
                ref isObservationFile);

            // As in the directory-based constructor, the satellite system description read here is
            // stored.
            _constellation = constellation;
            _rinexVersion = rinexVersion;
            _isCompactFormat = isCompactFormat;
            _isObservationFile = isObservationFile;
            _isNavigationFile = !isObservationFile;
        }
        #region IDisposable
        /// <summary>
        /// No resources are released here; both branches end in MarkDisposed, which only sets the
        /// flag that ThrowIfDisposed reads.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                MarkDisposed();
            }
            else
            {
                // On the finalizer path ReleaseOnFinalize calls Dispose(true), so the flag is set
                // the same way as for explicit disposal.
                ReleaseOnFinalize();
            }
        }

        ~RinexFileBase()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization keeps the finalizer from running the disposal path a second
            // time.
            GC.SuppressFinalize(this);
        }

        private void MarkDisposed()
        {
            this.disposed = true;
        }

        private void ReleaseOnFinalize()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        private bool disposed = false;
        /// <summary>
        /// The exception carries the runtime type's full name, so derived classes report their own
        /// type.
        /// </summary>
        protected void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        #region Protected
        /// <summary>
        /// The setters let derived classes change values detected at construction; nothing here
        /// reads the file again when they do.
        /// </summary>
        protected static ResourceManager ResourceManager
        {
            get { return s_resources; }
            set { s_resources = value; }
        }
        protected string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        protected string FullPath
        {
            get { return _fullName; }
            set { _fullName = value; }
        }
        protected string SatelliteSystemDescription
        {
            get { return _constellation; }
            set { _constellation = value; }
        }
        protected RinexVersions RinexVersion
        {
            get { return _rinexVersion; }
            set { _rinexVersion = value; }
        }
        protected bool IsCompactObservationFile
        {
            get { return _isCompactFormat; }
            set { _isCompactFormat = value; }
        }
        protected bool IsObservationFile
        {
            get { return _isObservationFile; }
            set { _isObservationFile = value; }
        }
        protected bool IsNavigationFile
        {
            get { return _isNavigationFile; }
            set { _isNavigationFile = value; }
        }
        protected void InvokeConvbinExecutable(string inputFileName, ref string convertedFileName, RinexVersions targetRinexVersion)
        {
            if (!String.IsNullOrEmpty(inputFileName) && File.Exists(inputFileName))
            {
                string targetRinexVersionString;
                // Only RINEX 2.11 and 3.02 are accepted as targets; any other version throws
                // before a temp file is created.
                switch (targetRinexVersion)
                {
                    case RinexVersions.Version211:
                        targetRinexVersionString = RinexConversion.Convbin_ParameterTargetRinexVersion211;
                        break;
                    case RinexVersions.Version302:
                        targetRinexVersionString = RinexConversion.Convbin_ParameterTargetRinexVersion302;
                        break;
                    default:
                        throw new RinexException(RinexConversion.ConvbinExecutableName + ": invalid target rinex version encountered");
                }

                // The input is copied over a fresh temp file so the tool works on a copy;
                // GetTempFileName has already created an empty file at that path, which is why
                // overwrite is set.
                string tempFileName = System.IO.Path.GetTempFileName();
                File.Copy(inputFileName, tempFileName, true);
                FileAttributes fileAttributes = File.GetAttributes(tempFileName);
                // The copy keeps the source's read-only attribute, which would make the later
                // File.Delete in InvokeExecutable fail, so the attribute is cleared.
                if ((fileAttributes & FileAttributes.ReadOnly) != 0)
                {
                    FileAttributes  removeReadOnly = fileAttributes & ~FileAttributes.ReadOnly;
                    File.SetAttributes(tempFileName, removeReadOnly);
                }

                string convbinOutputFileParameter = RinexConversion.ToConvbinOutputFileParameter(inputFileName, targetRinexVersion);
                string outputFile = null;
                // When the helper returns an output parameter, the tool writes to the temp name
                // plus .out, for example tmpA1.tmp.out; otherwise the output name stays null, and
                // InvokeExecutable searches for the result.
                if (!String.IsNullOrEmpty(convbinOutputFileParameter))
                {
                    outputFile = tempFileName + ".out";
                }

                convertedFileName = outputFile;

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = GetFilename(RinexConversion.ConvbinExecutableName);
                startInfo.Arguments = "-v " + targetRinexVersionString + " -r rinex -scan -od -os -oi -ot -ol \"" +
                                      tempFileName + "\" " +
                                      convbinOutputFileParameter + " \"" +
                                      outputFile + "\"";
                startInfo.CreateNoWindow = false;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                // The temp copy is the file deleted after the run; the original input name appears
                // only in error messages.
                InvokeExecutable(startInfo, inputFileName, tempFileName, ref convertedFileName);
            }
            else
            {
                throw new RinexException(RinexConversion.ConvbinExecutableName + ": invalid input file encountered");
            }
        }

        protected void InvokeCrx2rnxExecutable(string inputFileName, ref string convertedFileName)
        {
            if (!String.IsNullOrEmpty(inputFileName) && File.Exists(inputFileName))
            {
                // GetTempFileName creates an empty .tmp file, which is renamed to carry the
                // input's extension, for example tmpA1.tmp becomes tmpA1.tmp.crx, and then
                // overwritten with the input.
                string tempFile = System.IO.Path.GetTempFileName();

                string extension = System.IO.Path.GetExtension(inputFileName);
                string tempFileName = tempFile + extension;
                File.Move(tempFile, tempFileName);

                File.Copy(inputFileName, tempFileName, true);

                // The expected output name comes from the temp name. With the Hatanaka extension,
                // that extension is swapped for the observation extension in the same folder, so
                // tmpA1.tmp.crx leads to tmpA1.tmp plus that extension. Otherwise the last
                // character of the name is replaced by the identifier.
                if (extension.Equals(RinexConversion.HatanakaFileExtension))
                {
                    convertedFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempFileName), System.IO.Path.GetFileNameWithoutExtension(tempFileName) + RinexConversion.RinexObservationFileExtension);
                }
                else
                {
                    convertedFileName = tempFileName.Remove(tempFileName.Length - 1, 1) + RinexConversion.HatanakaObservationFileExtensionIdentifier;
                }

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = GetFilename(RinexConversion.Crx2rnxExecutableName);
                const string quote = "\"";
                // Only the quoted temp path is passed, so the result is expected in the temp
                // folder where convertedFileName points.
                startInfo.Arguments = quote + tempFileName + quote;
                startInfo.CreateNoWindow = false;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                InvokeExecutable(startInfo, inputFileName, tempFileName, ref convertedFileName);
            }
            else
            {
                throw new RinexException(RinexConversion.Crx2rnxExecutableName + ": invalid input file encountered");
            }
        }

        protected void InvokeExecutable(ProcessStartInfo startInfo, string inputFileName, string inputFileNameTempFolder, ref string convertedFileName)
        {
            // A leftover file at the expected output path is removed first, so any file found
            // afterwards comes from this run.
            if (!String.IsNullOrEmpty(convertedFileName) && File.Exists(convertedFileName))
            {
                File.Delete(convertedFileName);
            }

            Process p = null;
            try
            {
                // Process.Start can return null, in which case there is no wait and no exit-code
                // check; a nonzero exit code throws RinexException naming the tool and the
                // original input.
                p = Process.Start(startInfo);
                if(p !=null)
                     p.WaitForExit();
                if (p != null && p.ExitCode != 0)
                {
                    throw new RinexException(startInfo.FileName + ": failed to process " + inputFileName);
                }
            }
            catch (System.InvalidOperationException)
            {
                throw new RinexException("InvalidOperationException occured when executing " + startInfo.FileName);
            }
            catch (System.NotSupportedException)
            {
                throw new RinexException("NotSupportedException occured when executing " + startInfo.FileName);
            }
            finally
            {
                // The temp input copy is deleted whether the run succeeds or throws.
                if (p != null)
                {
                    p.Close();
                }
                // delete temp file
                File.Delete(inputFileNameTempFolder);
            }

            // With no expected name, the result is found by prefix in the temp folder: tmpA1.tmp
            // gives the pattern tmpA1*.*. Since the temp input was just deleted, exactly one match
            // is required, and none or several throw.
            if (String.IsNullOrEmpty(convertedFileName))
            {
                string searchPattern = System.IO.Path.GetFileNameWithoutExtension(inputFileNameTempFolder) + "*.*";
                string[] files = Directory.GetFiles(System.IO.Path.GetDirectoryName(inputFileNameTempFolder), searchPattern);
                if (files.Length != 1)
                {
                    throw new RinexException(startInfo.FileName + " failed for " + inputFileName + ", missing unique result");
                }
                convertedFileName = files[0];
            }
        }

        /// <summary>
        /// Compares the enum's underlying integers, so the answer depends on Version212 and
        /// Version304 closing the 2.x and 3.x ranges. Version211 gives 2 and Version302 gives 3;
        /// Unknown, anything below it and anything above Version304 give 0.
        /// </summary>
        protected static byte GetMajorRinexVersion(RinexVersions version)
        {
            byte rinexMajorVersion = 0x00;

            if ((int)version > (int)RinexVersions.Unknown)
            {
                if ((int)version <= (int)RinexVersions.Version212)
                {
                    rinexMajorVersion = 0x02;
                }
                else
                {
                    if ((int)version <= (int)RinexVersions.Version304)
                    {
                        rinexMajorVersion = 0x03;
                    }
                }
            }

            return (rinexMajorVersion);
        }

        /// <summary>
        /// The minor byte is the hundredths of the version number: 2.10 gives 0x0a (10), 2.11 gives
        /// 0x0b, 3.02 gives 0x02. Unlisted versions, Unknown included, give 0 like 2.00 and 3.00,
        /// so the major version must be checked as well.
        /// </summary>
        protected static byte GetMinorRinexVersion(RinexVersions version)
        {
            byte rinexMinorVersion = 0x00;

            switch (version)
            {
                case RinexVersions.Version200:
                case RinexVersions.Version300:
                    rinexMinorVersion = 0x00;
                    break;
                case RinexVersions.Version201:
                case RinexVersions.Version301:
                    rinexMinorVersion = 0x01;
                    break;
                case RinexVersions.Version210:
                    rinexMinorVersion = 0x0a;
                    break;
                case RinexVersions.Version211:
                    rinexMinorVersion = 0x0b;
                    break;
                case RinexVersions.Version212:
                    rinexMinorVersion = 0x0c;
                    break;
                case RinexVersions.Version302:
                    rinexMinorVersion = 0x02;
                    break;
                case RinexVersions.Version303:
                    rinexMinorVersion = 0x03;
                    break;
                case RinexVersions.Version304:
                    rinexMinorVersion = 0x04;
                    break;
            }

            return (rinexMinorVersion);
        }

        #endregion

        #region Private
        /// <summary>
        /// Reverses the two helpers above: (0x02, 0x0b) gives Version211 and (0x03, 0x04) gives
        /// Version304. A major other than 2 or 3, or a minor not listed for that major, gives
        /// Unknown.
        /// </summary>
        private static RinexVersions ToRinexVersions(byte majorVersion, byte minorVersion)
        {
            RinexVersions version = RinexVersions.Unknown;

            switch (majorVersion)
            {
                case 0x02:
                    {
                        switch (minorVersion)
                        {
                            case 0x00:
                                version = RinexVersions.Version200;
                                break;
                            case 0x01:
                                version = RinexVersions.Version201;
                                break;
                            case 0x0a:
                                version = RinexVersions.Version210;
                                break;
                            case 0x0b:
                                version = RinexVersions.Version211;
                                break;
                            case 0x0c:
                                version = RinexVersions.Version212;
                                break;
                        }
                        break;
                    }
                case 0x03:
                    {
                        switch (minorVersion)
                        {
                            case 0x00:
                                version = RinexVersions.Version300;
                                break;
                            case 0x01:
                                version = RinexVersions.Version301;
                                break;
                            case 0x02:
                                version = RinexVersions.Version302;
                                break;
                            case 0x03:
                                version = RinexVersions.Version303;
                                break;
                            case 0x04:
                                version = RinexVersions.Version304;
                                break;
                        }
                        break;
                    }
            }

            return version;
        }
        #endregion
    }
}
