/*
 * Talks to a WebDAV server through HttpWebRequest, sending Basic credentials on every request. It
 * lists the non-collection entries under the server URI, reads a file's size, and uploads,
 * downloads, deletes and moves files. Public methods call AddValidateFtpServerCertificate before
 * opening a request and RemoveValidateFtpServerCertificate once the request is handled. The two
 * PROPFIND methods send a small XML body with Depth 1 and read the reply by collecting DAV: prop
 * elements. Caught exceptions are logged and turned into a false return. When SSL is on and
 * certificate checking is off, a process-wide ServicePointManager callback is installed for the
 * call, and every instance shares that one static slot.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Web;
using System.Reflection;
using log4net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;


namespace Alrinor.Common.Web.WebDav
{
    /// <summary>
    /// Holds one server URI and one set of credentials. The instance itself is the target of its
    /// certificate callback, and ValidateFtpServerCertificate uses that to recognise its own
    /// requests.
    /// </summary>
    public class WebDAVClient
    {
        /// <summary>
        /// One logger, named after this class, is shared by all instances, and every public method
        /// sends the exceptions it catches here.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Base address: file names are appended to it, and the directory listing and the MOVE
        /// destination are built from it.
        /// </summary>
        private Uri _ServerUri;
        private string _User;
        private string _Password;
        /// <summary>
        /// Passed to HttpWebRequest.Timeout in milliseconds, where -1 means no timeout; the
        /// constructor always replaces these initial values.
        /// </summary>
        private int _Timeout = -1;
        private bool _KeepAlive = true;
        private bool _EnableSSL = false;
        /// <summary>
        /// Only matters when _EnableSSL is true; false then makes this client accept certificates
        /// that have validation errors.
        /// </summary>
        private bool _CheckServerCertificate = true;


        public WebDAVClient(Uri serverUri, string user, string password, int timeout, bool keepAlive,
            bool enableSSL, bool checkServerCertificate)
        {
            _ServerUri = serverUri;
            _User = user;
            _Password = password;
            _Timeout = timeout;
            _KeepAlive = keepAlive;
            _EnableSSL = enableSSL;
            _CheckServerCertificate = checkServerCertificate;
        }

        private HttpWebRequest OpenRequest(string remoteFilename, string method)
        {
            HttpWebRequest request = null;

            if(_ServerUri.AbsolutePath.EndsWith("/"))
            {
                request = (HttpWebRequest) WebRequest.Create(_ServerUri + remoteFilename);
            }
            else
            {
                request = (HttpWebRequest)WebRequest.Create(_ServerUri + "/" + remoteFilename);
            }

            request.Method = method;
            request.Timeout = _Timeout;
            request.KeepAlive = _KeepAlive;
            request.UserAgent = "GeoMoS WebDAV Client";

            // Basic credentials are the Base64 of the UTF-8 text user:password; for user a and
            // password b that gives YTpi.
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] bytes = encoding.GetBytes($"{_User}:{_Password}");
            string credentials = Convert.ToBase64String(bytes);

            request.Headers.Add("Authorization", $"Basic {credentials}");
            // Per-request override: with SSL on and checking off, this request's certificate check
            // goes to ValidateFtpServerCertificate, whose target test then accepts it.
            if (_EnableSSL && !_CheckServerCertificate)
                request.ServerCertificateValidationCallback = ValidateFtpServerCertificate;

            return request;
        }

        /// <summary>
        /// Same setup as the overload above, but it addresses the server URI itself, which
        /// GetFileListFromRemoteDir uses to list that collection.
        /// </summary>
        private HttpWebRequest OpenRequest(string method)
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(_ServerUri);
            request.Method = method;
            request.Timeout = _Timeout;
            request.KeepAlive = _KeepAlive;
            request.UserAgent = "GeoMoS WebDAV Client";

            UTF8Encoding encoding = new UTF8Encoding();
            byte[] bytes = encoding.GetBytes($"{_User}:{_Password}");
            string credentials = Convert.ToBase64String(bytes);

            request.Headers.Add("Authorization", $"Basic {credentials}");
            if (_EnableSSL && !_CheckServerCertificate)
                request.ServerCertificateValidationCallback = ValidateFtpServerCertificate;

            return request;
        }

        /// <summary>
        /// ServicePointManager.ServerCertificateValidationCallback is static, so assigning it
        /// affects every HttpWebRequest in the process and replaces any callback already set there.
        /// It is only set when SSL is on and checking is off.
        /// </summary>
        private void AddValidateFtpServerCertificate()
        {
            if (!_EnableSSL || _CheckServerCertificate) return;

            ServicePointManager.ServerCertificateValidationCallback =
                ValidateFtpServerCertificate;
        }

        /// <summary>
        /// Removes this instance's delegate from the static callback. Delegate removal matches both
        /// method and target, so a delegate installed by another instance stays in place. Skipped
        /// when nothing is set or when this client never installs one.
        /// </summary>
        private void RemoveValidateFtpServerCertificate()
        {
            if (ServicePointManager.ServerCertificateValidationCallback == null || !_EnableSSL ||
                _CheckServerCertificate) return;

            ServicePointManager.ServerCertificateValidationCallback -=
                ValidateFtpServerCertificate;
        }

        /// <summary>
        /// A request whose own callback points at this instance (set in OpenRequest) is accepted
        /// whatever its certificate. Every other sender, including requests made elsewhere while
        /// the static callback is installed, passes only when there are no SSL policy errors.
        /// </summary>
        private bool ValidateFtpServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sender is HttpWebRequest request && request.ServerCertificateValidationCallback?.Target == this) return true;

            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Read-only views of the constructor arguments.
        /// </summary>
        public Uri ServerUri => _ServerUri;

        public string User => _User;

        public string Password => _Password;

        public int Timeout => _Timeout;

        public bool KeepAlive => _KeepAlive;

        public bool EnableSSL => _EnableSSL;

        public bool CheckServerCertificate => _CheckServerCertificate;

        /// <summary>
        /// Sends a PROPFIND for the named resource and sets size from getcontentlength. Returns
        /// false when the request throws, the status is neither 200 nor 207, or the resource is a
        /// collection; in the last case size may already hold a parsed value.
        /// </summary>
        public bool GetFileSize(string remoteFilename, out long size)
        {
            bool ret = false;
            size = 0;

            AddValidateFtpServerCertificate();

            try
            {
                HttpWebRequest webFileRequest = OpenRequest(remoteFilename, "PROPFIND");

                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                sb.Append("<propfind xmlns=\"DAV:\">");
                sb.Append("<prop><displayname/></prop>");
                sb.Append("<prop><getcontentlength/></prop>");
                sb.Append("<prop><resourcetype/></prop>");
                sb.Append("</propfind>");

                byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());

                webFileRequest.ContentLength = bytes.Length;
                webFileRequest.ContentType = "text/xml";
                // Depth 1 asks for the resource and, if it is a collection, its direct members, so
                // the reply may hold several prop elements.
                webFileRequest.Headers.Add("Depth", "1");

                int readBytes = 0;
                int readSize = bytes.Length;

                // The whole body goes out in the first Write; readSize then drops to 0 and the
                // loop ends.
                using (Stream request = webFileRequest.GetRequestStream())
                {
                    do
                    {
                        request.Write(bytes, readBytes, readSize);
                        readBytes = readBytes + readSize;
                        readSize = bytes.Length - readBytes;
                    } while (readSize > 0);
                }

                if (readBytes != bytes.Length)
                {
                    throw new Exception($"GetFileSize: Bytes sent: {readSize}, Stream Size: {bytes.Length}");
                }

                string result = null;
                HttpWebResponse response = null;

                Stream responseStream = null;
                StreamReader stReader = null;

                try
                {
                    response = (HttpWebResponse) webFileRequest.GetResponse();
                    responseStream = response.GetResponseStream();
                    stReader = new StreamReader(responseStream);
                    result = stReader.ReadToEnd();

                    // HttpWebRequest reports most error statuses by throwing a WebException, which
                    // the outer catch logs, so this check only sees statuses that got through. 207
                    // is Multi-Status, the usual PROPFIND reply.
                    if (response.StatusCode != HttpStatusCode.OK &&
                        response.StatusCode != (HttpStatusCode) 207)
                    {
                        return false;
                    }
                }
                finally
                {
                    // Releases reader, stream and response, in that order, whether reading
                    // succeeds or throws, before the text is parsed.
                    if (stReader != null)
                    {
                        stReader.Dispose();
                    }

                    if (responseStream != null)
                    {
                        responseStream.Dispose();
                    }

                    if (response != null)
                    {
                        response.Close();
                    }
                }

                XmlDocument resultXml = new XmlDocument();
                // With no resolver, DTDs and external entities named in the reply are not fetched.
                resultXml.XmlResolver = null;
                resultXml.LoadXml(result);

                // Matching by local name plus namespace URI finds prop elements whatever prefix
                // the server uses, for example D:prop.
                XmlNodeList propNodes = resultXml.GetElementsByTagName("prop", "DAV:");

                foreach (XmlNode propFirstNode in propNodes)
                {
                    foreach (XmlNode propNode in propFirstNode.ChildNodes)
                    {
                        if (propNode.LocalName.Equals("getcontentlength"))
                        {
                            // If several entries report a length, the last one read wins.
                            // Convert.ToInt64 throws on non-numeric text, which ends in the catch
                            // and a false return.
                            size = Convert.ToInt64(propNode.InnerText);
                        }
                        else if (propNode.LocalName.Equals("resourcetype") && propNode.HasChildNodes &&
                                 propNode.FirstChild.LocalName.Equals("collection"))
                        {
                            // Thrown rather than returned so the catch logs it, which makes a
                            // collection's size a failure.
                            throw new Exception("GetFileSize: resource type is directory");
                        }
                    }
                }

                ret = true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            RemoveValidateFtpServerCertificate();

            return ret;
        }

        /// <summary>
        /// Collects the display names of the non-collection entries directly under the server URI.
        /// fileList is a fresh list even when false is returned.
        /// </summary>
        public bool GetFileListFromRemoteDir(out List<string> fileList)
        {
            bool ret = false;
            fileList = new List<string>();

            AddValidateFtpServerCertificate();

            try
            {
                // No file name is given, so the PROPFIND targets the configured server URI itself.
                HttpWebRequest webFileRequest = OpenRequest("PROPFIND");

                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                sb.Append("<propfind xmlns=\"DAV:\">");
                sb.Append("<prop><displayname/></prop>");
                sb.Append("<prop><resourcetype/></prop>");
                sb.Append("</propfind>");

                byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());

                webFileRequest.ContentLength = bytes.Length;
                webFileRequest.ContentType = "text/xml";
                webFileRequest.Headers.Add("Depth", "1");

                int readBytes = 0;
                int readSize = bytes.Length;

                using (Stream request = webFileRequest.GetRequestStream())
                {
                    do
                    {
                        request.Write(bytes, readBytes, readSize);
                        readBytes = readBytes + readSize;
                        readSize = bytes.Length - readBytes;
                    } while (readSize > 0);
                }

                if (readBytes != bytes.Length)
                {
                    throw new Exception($"GetFileListFromRemoteDir: Bytes sent: {readSize}, Stream Size: {bytes.Length}");
                }

                string result = null;
                HttpWebResponse response = null;

                Stream responseStream = null;
                StreamReader stReader = null;

                try
                {
                    response = (HttpWebResponse) webFileRequest.GetResponse();
                    responseStream = response.GetResponseStream();
                    stReader = new StreamReader(responseStream);
                    result = stReader.ReadToEnd();

                    if (response.StatusCode != HttpStatusCode.OK &&
                        response.StatusCode != (HttpStatusCode) 207)
                    {
                        return false;
                    }
                }
                finally
                {
                    if (stReader != null)
                    {
                        stReader.Dispose();
                    }

                    if (responseStream != null)
                    {
                        responseStream.Dispose();
                    }

                    if (response != null)
                    {
                        response.Close();
                    }
                }

                XmlDocument resultXml = new XmlDocument();
                resultXml.XmlResolver = null;
                resultXml.LoadXml(result);

                XmlNodeList rootNodes = resultXml.GetElementsByTagName("prop", "DAV:");

                // Each prop element stands for one entry. The listed collection reports
                // resourcetype collection itself, so it is left out together with its
                // subcollections.
                foreach (XmlNode rootNode in rootNodes)
                {
                    bool isDir = false;
                    string dirName = null;

                    foreach (XmlNode propNode in rootNode.ChildNodes)
                    {
                        if (propNode.LocalName.Equals("displayname"))
                        {
                            dirName = propNode.InnerText;
                        }
                        else if (propNode.LocalName.Equals("resourcetype") && propNode.HasChildNodes &&
                                 propNode.FirstChild.LocalName.Equals("collection"))
                        {
                            isDir = true;
                            // Once an entry is known to be a collection, its remaining properties
                            // are not needed.
                            break;
                        }
                    }

                    // An entry without a displayname leaves dirName null, and that null is added
                    // to the list.
                    if (!isDir)
                    {
                        fileList.Add(dirName);
                    }
                }

                ret = true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            RemoveValidateFtpServerCertificate();

            return ret;
        }

        /// <summary>
        /// Uploads a local file with PUT. A missing local file makes File.OpenRead throw, which is
        /// logged and returns false. Statuses 200, 201 and 204 count as success.
        /// </summary>
        public bool PushFile(string remoteFilename, string localFilePath)
        {
            FileStream fs = null;
            HttpWebResponse response = null;

            AddValidateFtpServerCertificate();

            try
            {
                HttpWebRequest webFileRequest = OpenRequest(remoteFilename, "PUT");

                fs = File.OpenRead(localFilePath);

                int bufferSize = 4096;
                byte[] bytes = new byte[bufferSize];

                int readBytesSum = 0;
                int readBytes = 0;

                using (Stream request = webFileRequest.GetRequestStream())
                {
                    // Copies the file in 4096-byte chunks; a Read result of 0 marks end of file.
                    do
                    {
                        readBytes = fs.Read(bytes, 0, bufferSize);

                        if (readBytes > 0)
                        {
                            request.Write(bytes, 0, readBytes);
                            readBytesSum += readBytes;
                        }
                    } while (readBytes > 0);
                }

                // Compares the total bytes copied with the length of the open file.
                if (readBytesSum != fs.Length)
                {
                    throw new Exception($"PushFile: Bytes sent: {readBytes}, Stream Size: {fs.Length}");
                }

                // The response is only requested after the using block has closed the request
                // stream.
                response = (HttpWebResponse) webFileRequest.GetResponse();

                if (response.StatusCode != HttpStatusCode.OK &&
                    response.StatusCode != HttpStatusCode.Created &&
                    response.StatusCode != HttpStatusCode.NoContent)
                {
                    throw new Exception($"PushFile: Got Http StatusCode {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return false;
            }
            finally
            {
                // Runs on success, on the return from the catch and on exceptions, so the
                // response, the file handle and the static callback are released in each case.
                if (response != null)
                {
                    response.Close();
                }

                if (fs != null)
                {
                    fs.Dispose();
                }

                RemoveValidateFtpServerCertificate();
            }

            return true;
        }

        /// <summary>
        /// Downloads with GET into localFilePath. FileMode.Create creates the file, or truncates an
        /// existing one, before any byte arrives.
        /// </summary>
        public bool DownloadFile(string remoteFilename, string localFilePath)
        {
            HttpWebResponse response = null;
            Stream responseStream = null;
            FileStream localFileStream = null;

            AddValidateFtpServerCertificate();

            try
            {
                HttpWebRequest webFileRequest = OpenRequest(remoteFilename, "GET");

                response = (HttpWebResponse) webFileRequest.GetResponse();
                responseStream = response.GetResponseStream();

                localFileStream = new FileStream(localFilePath, FileMode.Create,
                    FileAccess.Write);

                byte[] buffer = new byte[4096];

                int bytesRead = 0;
                do
                {
                    bytesRead = responseStream.Read(buffer, 0, buffer.Length);

                    if (bytesRead > 0)
                    {
                        localFileStream.Write(buffer, 0, bytesRead);
                    }
                } while (bytesRead > 0);

                // Only 200 is treated as success, and the body has already been copied to disk
                // when this is checked.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return false;
            }
            finally
            {
                // Closes the local file before the network stream and the response; this block
                // also runs on the return-false paths.
                if (localFileStream != null)
                {
                    localFileStream.Dispose();
                }

                if (responseStream != null)
                {
                    responseStream.Dispose();
                }

                if (response != null)
                {
                    response.Close();
                }
                RemoveValidateFtpServerCertificate();
            }

            return true;
        }

        /// <summary>
        /// Removes a remote resource with DELETE. Statuses 200 and 204 count as success; any other
        /// status that reaches this check is thrown so that it gets logged.
        /// </summary>
        public bool DeleteFile(string remoteFilename)
        {
            HttpWebResponse response = null;

            AddValidateFtpServerCertificate();

            try
            {
                HttpWebRequest webFileRequest = OpenRequest(remoteFilename, "DELETE");
                webFileRequest.Headers.Add("Depth", "1");

                response = (HttpWebResponse) webFileRequest.GetResponse();

                if (response.StatusCode != HttpStatusCode.OK &&
                    response.StatusCode != HttpStatusCode.NoContent)
                {
                    throw new Exception($"DeleteFile: Got Http StatusCode {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return false;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                RemoveValidateFtpServerCertificate();
            }

            return true;
        }

        public bool RenameFile(string oldRemoteFilename, string newRemoteFile)
        {
            HttpWebResponse response = null;

            AddValidateFtpServerCertificate();

            try
            {
                HttpWebRequest webFileRequest = OpenRequest(oldRemoteFilename, "MOVE");


                string destinationUri = $"{_ServerUri}/{newRemoteFile}";

                if (_ServerUri.AbsolutePath.EndsWith("/"))
                {
                    destinationUri = $"{_ServerUri}{newRemoteFile}";
                }

                // UrlPathEncode escapes characters such as spaces in the path, so new name.txt
                // becomes new%20name.txt in the header.
                destinationUri = HttpUtility.UrlPathEncode(destinationUri);

                webFileRequest.Headers.Add("Destination", destinationUri);

                response = (HttpWebResponse) webFileRequest.GetResponse();


                // Only 201 and 204 are accepted, so a 200 reply counts as failure here.
                if (response.StatusCode != HttpStatusCode.NoContent &&
                    response.StatusCode != HttpStatusCode.Created)
                {
                    throw new Exception($"RenameFile: Got Http StatusCode {response.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                return false;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                RemoveValidateFtpServerCertificate();
            }

            return true;
        }
    }
}
