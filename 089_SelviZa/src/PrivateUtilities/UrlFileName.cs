using System;
using System.Collections.Generic;
using System.IO;

using System.Text;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    #region file documentation

    /*! \page UrlFileName
     *  \section UrlFileName_overview UrlFileName overview
     *
     *  UrlFileName contains various methods for 
     *  converting URLs to filenames and vice versa.
     */

    #endregion file documentation

    /*! \if PrivateDocu \file UrlFileName.cs
     *  File with UrlFileName class and member documentation. \endif. */

    /// <summary>
    /// Handling file names and URLs
    /// </summary>
    /// 
    public static class UrlFileName
    {
        private static DA hosts = new DA();
        /// <summary>
        /// Accepts only 'A'-'Z' and 'a'-'z'. Characters lying between the two ranges, such as '['
        /// or '_', return false.
        /// </summary>
        private static bool IsAsciiLetter(char character)
        {
            if (character < 'a')
            {
                if (character < 'A')
                {
                    return false;
                }
                else
                {
                    return character <= 'Z';
                }
            }
            else
            {
                return character <= 'z';
            }
        }
        /// <summary>
        /// Returns the text between the prefix and the first '/' after it. This is null when no '/'
        /// follows.
        /// </summary>
        private static string GetHost(string url, string prefix)
        {
            int slashIndex = url.IndexOf('/', prefix.Length);
            if (slashIndex <= 0)
                return null;
            return url.Substring(prefix.Length, slashIndex - prefix.Length);
        }
        private static bool IsLocalHost(string host)
        {
            if (host == null)
            {
                return false;
            }
            // A host is local when it is in hosts.D(), equals hosts.C(), or is accepted by
            // hosts.A(host). Null is never local.
            if (hosts.D().Contains(host))
            {
                return true;
            }
            if (hosts.C().Equals(host))
            {
                return true;
            }
            return hosts.A(host);
        }

        private const string FileUrlPrefix = "file://";
        private const string MemUrlPrefix = "mem://";
        private const string UncPrefix = "\\\\";
        public static bool IsUncPath(string path)
        {
            return path.StartsWith(UncPrefix);
        }

        public static bool IsLocalWithPrefix(string url, string prefix)
        {
            if (url == null)
            {
                return false;
            }
            if (url.Length <= prefix.Length)
            {
                return false;
            }
            if (!url.StartsWith(prefix))
            {
                return false;
            }
            return hosts.A(GetHost(url, prefix));
        }

        /// <summary>
        /// Path.GetFullPath rejects an empty string, so an empty path is resolved as "." (the
        /// current directory).
        /// </summary>
        private static string GetFullPath(string path)
        {
            string fullPath;
            // Relative paths resolve against the current working directory of the process, so
            // results depend on it.
            if (path.Length == 0)
            {
                fullPath = ".";
            }
            else
            {
                fullPath = path;
            }
            return Path.GetFullPath(fullPath);
        }

        public static bool IsFileUrl(string url)
        {

            if (url != null)
            {
                return url.StartsWith(FileUrlPrefix);
            }
            return false;
        }

        public static bool IsUrl(string url)
        {
            if (url != null)
            {
                return FT.E(url);
            }
            return false;
        }

        private static bool IsSeparator(char character)
        {
            if (character == '\\')
            {
                return true;
            }
            return character == '/';
        }

        /// <summary>
        /// Requires the four characters "/X:/" at the given index, where X is an ASCII letter.
        /// Strings too short to hold them give false rather than an index error.
        /// </summary>
        private static bool IsRootedDriveAt(string path, int index)
        {
            if (path == null)
            {
                return false;
            }
            if (path.Length < index + 4)
            {
                return false;
            }
            if (path[index] != '/')
            {
                return false;
            }
            if (!IsAsciiLetter(path[index + 1]))
            {
                return false;
            }
            if (path[index + 2] != ':')
            {
                return false;
            }
            return path[index + 3] == '/';
        }

        /// <summary>
        /// Needs a letter, a ':' and a '\' or '/' in the first three characters, for example "C:\x"
        /// or "c:/x". "C:x" is rejected because it is relative to that drive.
        /// </summary>
        public static bool IsDiscRootedPath(string path)
        {
            if (path == null)
            {
                return false;
            }
            if (path.Length < 3)
            {
                return false;
            }
            if (!IsAsciiLetter(path[0]))
            {
                return false;
            }
            if (path[1] != ':')
            {
                return false;
            }
            if (!IsSeparator(path[2]))
            {
                return false;
            }
            return Path.IsPathRooted(path);
        }
        public static bool IsLocalFileUrl(string url)
        {
            if (url == null)
                return false;
            if (!url.StartsWith(FileUrlPrefix))
                return false;
            // GetHost returns null when no '/' follows the prefix. IsLocalHost(null) is false, so
            // host.Length below is never reached with null.
            string host = GetHost(url, FileUrlPrefix);
            if (IsLocalHost(host))
            {
                int pathIndex = FileUrlPrefix.Length + host.Length;
                return IsRootedDriveAt(url, pathIndex);
            }
            return false;
        }

        public static bool IsLocalFile(string url)
        {
            if (url == null)
                return false;
            // Any string that is not a URL counts as a local file, including relative names.
            if (IsUrl(url))
                return IsLocalFileUrl(url);
            return true;
        }

        public static bool IsLocalMemUrl(string url)
        {

            return IsLocalWithPrefix(url, MemUrlPrefix);
        }

        public static bool IsServiceUrl(string url)
        {
            if (url != null)
            {
                return FT.D(url) != null;
            }
            return false;
        }


        private static string UncPathToUrl(string uncPath)
        {
            StringBuilder hostBuilder = new StringBuilder();
            int index;
            string host;

            // Starts at 2 to skip the two leading backslashes. The loop stops at the first '\' or
            // '/' and steps past it, so the index then points at the first character of the path.
            for (index = 2; index < uncPath.Length; index++)
            {

                if (IsSeparator(uncPath[index]))
                {
                    index++;
                    break;
                }
                hostBuilder.Append(uncPath[index]);
            }

            // Throws when there is no separator after the host, when the separator is the last
            // character ("\\srv\"), or when the host is empty ("\\\x").
            if (index >= uncPath.Length || hostBuilder.Length == 0)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName(
                       uncPath);
            }

            host = hostBuilder.ToString();
            // The two host values from hosts.E() and hosts.F() are written as they are. Every
            // other host is IDN-encoded before it goes into the URL.
            if (!host.Equals(hosts.E()) && !host.Equals(hosts.F()))
            {
                host = Idn.EncodeFullName(hostBuilder.ToString());
            }

            string path = UriEscape.ConstructPathForm(uncPath.Substring(index));

            return FileUrlPrefix + host + "/" + path;
        }

        /// <summary>Converts a filename to a string URL</summary>
        /// <param name="fileName">Name of local file</param>
        /// <returns>URL containing the specified file name.</returns>
        /// <remarks>
        /// URLs are returned unchanged. UNC paths keep their host name,
        /// other paths get the local host name.
        /// </remarks>

        public static string FileNameToUrl(string fileName)
        {
            if (fileName == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("fileName");
            }

            if (IsUrl(fileName))
            {
                return fileName;
            }

            if (IsUncPath(fileName))
            {
                return UncPathToUrl(fileName);
            }

            if (IsDiscRootedPath(fileName))
            {
                return "file:///" + UriEscape.ConstructPathForm(fileName);
            }

            fileName = UriEscape.ConstructPathForm(fileName);

            // Relative or rooted-without-drive paths are given the host string from hosts.A(). A
            // '/' is inserted only when the escaped path lacks one.
            if (fileName.StartsWith("/"))
            {
                return FileUrlPrefix + hosts.A() + fileName;
            }
            else
            {
                return FileUrlPrefix + hosts.A() + "/" + fileName;
            }
        }

        /// <summary>
        /// Converts a filename to a string URL, but also handles
        /// absolute paths
        /// </summary>
        /// <param name="fileName">Name of local file</param>
        /// <returns>URL containing the specified file name</returns>
        public static string FileNameToAbsoluteUrl(string fileName)
        {
            if (fileName == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("fileName");
            }

            if (IsUrl(fileName))
            {
                return fileName;
            }

            string absolutePath;

            // Drive and UNC paths are already absolute. Only other paths are resolved against the
            // current directory before conversion.
            if (IsDiscRootedPath(fileName) || IsUncPath(fileName))
            {
                absolutePath = fileName;
            }
            else
            {
                absolutePath = GetFullPath(fileName);
            }

            return FileNameToUrl(absolutePath);
        }

        /// <summary>
        /// Convert an HTTP URL pointing to a local host to our internal
        /// representation using our host name instead of "localhost",
        /// "127.0.0.1" etc.
        /// </summary>
        /// <param name="url">Local HTTP service URL using
        /// "localhost" or similar as host name</param>
        /// <returns>Service URL using the actual local host's host name</returns>
        public static string LocalUrlToUrlWithHost(string url)
        {
            // Plain file names are first turned into absolute file URLs, so a local path comes
            // back with the local host as well.
            url = FileNameToAbsoluteUrl(url);

            FT.cj hostPart = FT.A(url);

            // The host is replaced in place using its start index B and its length. Everything
            // before and after it, including port and path, is copied unchanged.
            if (hostPart != null && IsLocalHost(hostPart.A))
            {
                url = url.Substring(0, hostPart.B) + hosts.A() +
                    url.Substring(hostPart.B + hostPart.A.Length);
            }

            return url;
        }

        /// <summary>Converts a string URL to a filename</summary>
        /// <param name="url">URL</param>
        /// <returns>Local system file name</returns>

        public static string UrlToFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            // Strings that are not URLs are returned unchanged, with no separator conversion.
            if (!IsUrl(url))
            {
                return url;
            }

            string path = FT.B(url);
            if (path == null)
            {
                throw IllegalArgumentExceptionFactory.
                            ConstructFromArgumentName("url");
            }

            path = UriEscape.StringForm(path);

            // a leading '/' in front of a drive letter is dropped
            if (IsRootedDriveAt(path, 0))
            {
                path = path.Substring(1);
            }

            return path.Replace('/', '\\');
        }

        /// <summary>
        /// Converts a file URL to an absolute filename.
        /// </summary>
        /// <param name="url">URL to be converted</param>
        /// <returns>Absolute filename</returns>

        public static string UrlToAbsoluteFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            if (!IsUrl(url))
            {
                if (IsDiscRootedPath(url) || IsUncPath(url))
                {
                    return url;
                }

                return GetFullPath(url);
            }

            string fileName = UrlToFileName(url);

            if (!IsFileUrl(url))
            {
                if (IsDiscRootedPath(fileName))
                {
                    return fileName;
                }

                return GetFullPath(fileName);
            }

            string host = GetHost(url, FileUrlPrefix);
            // A local host with a drive path gives the plain drive path. Any other host is rebuilt
            // as a UNC path "\\host\path".
            if (IsLocalHost(host) && IsDiscRootedPath(fileName))
            {
                return fileName;
            }

            string uncHost;
            // The hosts.F() value is kept literally. A host accepted by hosts.A(host) becomes
            // hosts.E(). Any other host is IDN-decoded back to its display form.
            if (hosts.F().Equals(host))
            {
                uncHost = hosts.F();
            }
            else if (hosts.A(host))
            {
                uncHost = hosts.E();
            }
            else
            {
                uncHost = Idn.DecodeFullName(host);
            }

            // Adds a backslash only when the file name does not already start with a separator, so
            // the result never gets "\\host\\path".
            string separator;
            if (IsSeparator(fileName[0]))
            {
                separator = "";
            }
            else
            {
                separator = "\\";
            }

            return UncPrefix + uncHost + separator + fileName;
        }

        /// <summary>
        /// Tests, if a URL points to a local file and converts the URL
        /// to a filename
        /// </summary>
        /// <param name="url">URL pointing to the file</param>
        /// <returns>Filename</returns>

        public static string LocalFileUrlToFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            if (!IsLocalFileUrl(url))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(
                    StringTable.NotLocalFile, url);
            }

            return UrlToFileName(url);
        }

        /// <summary>
        /// Converts a file URL to a local absolute filename.
        /// </summary>
        /// <param name="url">URL to be converted</param>
        /// <returns>Absolute filename</returns>

        public static string LocalFileUrlToAbsoluteFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            if (!IsLocalFileUrl(url))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(
                    StringTable.NotLocalFileUrl, url);
            }

            return UrlToAbsoluteFileName(url);
        }

        /// <summary>
        /// Tests if a URL is actually a file URL and converts
        /// it to an absolute filename.
        /// </summary>
        /// <param name="url">Local file URL</param>
        /// <returns>Absolute file name</returns>
        public static string FileUrlToAbsoluteFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            if (!url.StartsWith(FileUrlPrefix))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(
                    StringTable.NotFileUrl, url);
            }

            return UrlToAbsoluteFileName(url);
        }

        /// <summary>
        /// Tests if an URL points to a local file and converts it
        /// to a filename.
        /// </summary>
        /// <param name="url">File URL or filename</param>
        /// <returns>Filename</returns>

        public static string LocalFileToFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            // Plain file names pass this check, as do local file URLs.
            if (!IsLocalFile(url))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(
                            StringTable.NotLocalFileUrl, url);
            }

            return UrlToFileName(url);
        }

        /// <summary>
        ///  Tests if an URL points to a local file and converts it
        ///  to an absolute filename.
        /// </summary>
        /// <param name="url">Local file URL or filename</param>
        /// <returns>Absolute file name</returns>

        public static string LocalFileToAbsoluteFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            if (!IsLocalFile(url))
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(
                    StringTable.NotLocalFile, url);
            }

            return UrlToAbsoluteFileName(url);
        }

        /// <summary>
        /// Converts a filename or a file URL to its absolute filename.
        /// </summary>
        /// <param name="url">File URL or filename</param>
        /// <returns>Aboslute file name</returns>

        public static string FileToAbsoluteFileName(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            if (IsUrl(url))
            {
                if (!url.StartsWith(FileUrlPrefix))
                {
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource(
                        StringTable.NotFile, url);
                }
            }

            return UrlToAbsoluteFileName(url);
        }

        /// <summary>
        /// Extracts an URL scheme from an service URL and
        /// converts it to a filename.
        /// </summary>
        /// <param name="url">URL of the service</param>
        /// <returns>Filename</returns>

        public static string ServiceUrlToFileName(string url)
        {
            string path = FT.D(url);
            // URLs without a service path fall back to the ordinary URL conversion.
            if (path == null) return UrlToFileName(url);
            // Drops the first character of the returned path and turns '/' into '\'. An empty path
            // would throw here.
            return UriEscape.StringForm(path.Substring(1)).Replace('/', '\\');
        }

        /// <summary>
        /// Extracts an URL scheme from the service URL and
        /// converts it to an absolute filename.
        /// </summary>
        /// <param name="url">URL of the service with URL scheme</param>
        /// <returns>Absolute filename</returns>
        /// 
        public static string ServiceUrlToAbsoluteFileName(string url)
        {
            string fileName = ServiceUrlToFileName(url);
            return GetFullPath(fileName);
        }

        /// <summary>
        /// Extracts an URL scheme from a service URL.
        /// </summary>
        /// <param name="url">URL of the service</param>
        /// <returns>URL scheme name without leading "/" and tailing ":" or
        /// "/".</returns>
        /// 
        public static string GetServiceUrlScheme(string url)
        {
            return FT.C(url);
        }

        /// <summary>
        /// Simple method to distinguish the parts of the URL
        /// </summary>
        /// <remarks>The order of the members in the result is 
        /// the part in front of the query, the query and the fragment</remarks>
        public static UriParts GetParts(string url)
        {
            if (url == null)
                throw SyroNo<IllegalArgumentException>.
                    ConstructFromResource(StringTable.BadUrl);

            int length = url.Length;

            int queryIndex, fragmentIndex;
            // GetParts example: "a/b?x=1#top" gives path "a/b", query "x=1" and fragment "top". A
            // part that is missing stays null, while a part that is present but empty ("a?") gives
            // "". The '?' and '#' separators themselves are never included in any part.
            fragmentIndex = url.IndexOf('#', 0, length);
            queryIndex = url.IndexOf('?', 0, fragmentIndex == -1 ? length : fragmentIndex);

            String path, query, fragment;
            path = null;
            query = null;
            fragment = null;

            // With no '?', everything before '#' is the path and the query stays null.
            if (queryIndex == -1)
            {
                if (fragmentIndex == -1)
                {
                    path = url;
                }
                else
                {
                    path = url.Substring(0, fragmentIndex);
                    fragment = url.Substring(fragmentIndex + 1, length - fragmentIndex - 1);
                }
                return new UriParts(path, query, fragment);
            }

            path = url.Substring(0, queryIndex);

            if (fragmentIndex == -1)
            {
                query = url.Substring(queryIndex + 1, length - queryIndex - 1);
            }
            else
            {
                query = url.Substring(queryIndex + 1, fragmentIndex - queryIndex - 1);
                fragment = url.Substring(fragmentIndex + 1, length - fragmentIndex - 1);
            }

            return new UriParts(path, query, fragment);
        }

        public static IEnumerable<string> SubstituteLocalDnsHost(string url)
        {
            if (url == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("url");
            }

            FT.cj hostPart = FT.A(url);
            if (hostPart == null)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("url");
            }
            // A host found in hosts.B(), or equal to hosts.C(), is returned as the only entry.
            if (hosts.B().Contains(hostPart.A))
            {
                return new string[] { url };
            }
            if (hosts.C().Equals(hostPart.A))
            {
                return new string[] { url };
            }
            // A host listed in hosts.D() yields one URL per entry, with only the host text
            // swapped. The result keeps the order of hosts.D().
            if ((hosts.D().Count > 0) && hosts.D().Contains(hostPart.A))
            {
                string head = url.Substring(0, hostPart.B);
                string tail = url.Substring(hostPart.B + hostPart.A.Length);

                var urls = new List<string>(hosts.D().Count);
                foreach (string host in hosts.D())
                {
                    urls.Add(head + host + tail);
                }
                return urls;
            }
            // Any host not matched above throws, so callers never get an empty sequence.
            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("url");

        }

    }
}
