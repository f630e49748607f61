using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Common.Web;
using Alrinor.Exchange.Services.ServiceInterface;
using NLog;
using System.IO.Compression;
using System.IO;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Telemetry.Contracts;

namespace Alrinor.Sprout.Web
{
    public sealed class AlrinorExchangeClient : IAlrinorExchangeClient
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IRestClient restClient = new RestClient();
        private readonly string serviceAddress;
        private string accessToken;
        private string dataAccessSvcAddr;
        private string dataExchangeSvcAddr;
        private string slaId;
        private string slaUrl;
        private LexUser user;

        /// <param name="serviceAddress">Base address of the LEX login service, ending with '/'.</param>
        public AlrinorExchangeClient(string serviceAddress)
        {
            this.serviceAddress = serviceAddress;
        }

        /// <summary>
        /// Has the user logged in?
        /// </summary>
        public bool IsLoggedIn
        {
            get { return !String.IsNullOrEmpty(accessToken); }
        }

        public string SlaId
        {
            get
            {
                return slaId;
            }

            private set
            {
                slaId = value;
            }
        }

        public string SlaUrl
        {
            get
            {
                return slaUrl;
            }

            private set
            {
                slaUrl = value;
            }
        }

        /// <summary>
        /// The logged-in user.
        /// </summary>
        public LexUser User
        {
            get { return user; }

            private set
            {
                user = value;
            }
        }

        /// <summary>
        /// Downloads the specified message synchronously.
        /// </summary>
        /// <param name="message">The message to download.</param>
        /// <param name="targetDirectory">Target directory to extract message files to.</param>
        public void DownloadMessage(LexMessage message, string targetDirectory)
        {
            // Wait wraps any failure in an AggregateException.
            DownloadMessageAsync(message, targetDirectory, NotificationSettings.Default).Wait();
        }

        /// <summary>
        /// Downloads the specified message asynchronously.
        /// </summary>
        /// <param name="message">The message to download.</param>
        /// <param name="targetDirectory">Target directory to extract message files to.</param>
        /// <param name="notificationSettings">Notification settings to use</param>
        /// <returns>A task that represents the asynchronous download operation.</returns>
        public Task DownloadMessageAsync(LexMessage message, string targetDirectory, NotificationSettings notificationSettings)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            if (string.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }

            ThrowIfNotLoggedIn();

            // Validation and the login check run on the caller's thread, so those errors are
            // thrown directly and not through the task. A token that is already cancelled means
            // the task never starts.
            return Task.Run(() => this.DownloadMessageInternal(message, targetDirectory, notificationSettings), notificationSettings.CancellationToken);
        }

        /// <summary>
        /// Returns all inbox messages the user is subscribed to, asynchronously.
        /// </summary>
        public Task<ICollection<LexMessage>> GetInboxMessagesAsync()
        {
            ThrowIfNotLoggedIn();

            try
            {
                var completion = new TaskCompletionSource<ICollection<LexMessage>>();

                RestClient.ResponseCallback callback = (o, e) =>
                {
                    // IsCompleted is true if the task has been aborted
                    if (completion.Task.IsCompleted)
                        return;

                    var result = o as InboxResult;
                    if (result == null || e != null)
                    {
                        completion.SetException(new AlrinorExchangeException("Unable to get inbox messages", e, ServiceResultCode.E_WRONG_RESPONSE));
                        return;
                    }

                    // A missing message list becomes an empty array, so callers never receive
                    // null.
                    completion.SetResult(result.Messages ?? new LexMessage[0]);
                };

                // GMT/UTC ticks
                string ticksStart = new DateTime(2011, 01, 01).Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture);

                string path = string.Format("inbox/{0}/{1}", accessToken, ticksStart);
                if (!this.restClient.GetAsync(this.dataAccessSvcAddr, path, null, GetSerializer(null, typeof(InboxResult)), callback))
                {
                    // The operation itself fails through the callback, so a false return here is
                    // treated as an internal error instead of a service error.
                    throw new AlrinorExchangeException("This should not be thrown. Otherwise, the RestClient implementation has changed", ServiceResultCode.E_FAIL);
                }

                return completion.Task;
            }
            catch (Exception ex)
            {
                // This catch also wraps the exception thrown just above, so callers always see it
                // as a AlrinorExchangeException.
                throw NewAlrinorExchangeException("Unable to get inbox messages", ex);
            }
        }

        /// <summary>
        /// Gets a list of users who we can invite to join a Lex User's Inbox
        /// </summary>
        public ICollection<LexUser> GetUsers()
        {
            ThrowIfNotLoggedIn();

            object response;
            try
            {
                response = this.restClient.GetSync(this.dataAccessSvcAddr, "invite/" + this.accessToken, null, GetSerializer(null, typeof(LexUser[])));
            }
            catch(Exception ex)
            {
                throw NewAlrinorExchangeException("Unable to get users.", ex);
            }

            var users = response as LexUser[];
            // A null response or one of the wrong type both end up here, because the "is" test
            // fails for null.
            if (!(response is LexUser[]))
            {
                throw new AlrinorExchangeException("Unable to get users.", ServiceResultCode.E_WRONG_RESPONSE);
            }

            return users;
        }

        /// <summary>
        /// Gets a list of users WITH a pairing key that we can invite to join a Lex User's Inbox
        /// </summary>
        /// <remarks>
        /// This call can be long-running. Due to the SLA being an HTTP Server,
        /// it requires requesting the LEX IDs, and then making requests to individual SLAs
        /// to get paring keys.
        /// </remarks>
        public Task<ICollection<LexUser>> GetUsersAsyc()
        {
            ThrowIfNotLoggedIn();

            try
            {
                var completion = new TaskCompletionSource<ICollection<LexUser>>();

                RestClient.ResponseCallback callback = (o, e) =>
                {
                    // IsCompleted is true if the task has been aborted
                    if (completion.Task.IsCompleted)
                        return;

                    var users = o as LexUser[];
                    if (users == null || e != null)
                    {
                        completion.SetException(new AlrinorExchangeException("Unable to get users.", e, ServiceResultCode.E_WRONG_RESPONSE));
                        return;
                    }

                    completion.SetResult(users);
                };

                if (!this.restClient.GetAsync(this.dataAccessSvcAddr, "invite/" + this.accessToken, null, GetSerializer(null, typeof(LexUser[])), callback))
                {
                    throw new AlrinorExchangeException("Unable to get users.", ServiceResultCode.E_WRONG_RESPONSE);
                }

                return completion.Task;
            }
            catch (Exception ex)
            {
                throw NewAlrinorExchangeException("Unable to get users.", ex);
            }
        }

        /// <summary>
        /// Log in to the LEX Service.
        /// </summary>
        /// <param name="userName">Whose LEX Id?</param>
        /// <param name="password">LEX password</param>
        /// <returns>True if the login process succeeds. Use the <see cref="IsLoggedIn"/> property to evaluate if the login has succeeded.</returns>
        public bool Login(string userName, string password)
        {
            return Login(userName, password, "alrinor");
        }

        /// <summary>
        /// Log in to the LEX Service.
        /// </summary>
        /// <param name="userName">Whose LEX Id?</param>
        /// <param name="password">LEX password</param>
        /// <param name="slaId">Pairing Key ID of this SLA</param>
        /// <returns>True if the login process succeeds. Use the <see cref="IsLoggedIn"/> property to evaluate if the login has succeeded.</returns>
        public bool Login(string userName, string password, string slaId)
        {
            if (string.IsNullOrEmpty(userName))
            {
                throw new ArgumentNullException("userName");
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("password");
            }

            try
            {
                var encodedIdString = userName.EncodeToBase64ForUrl();
                var encodedPassword = password.EncodeToBase64ForUrl();
                // The SLA fields are reset before the request, so after a failed login they only
                // hold values returned by this attempt.
                this.SlaUrl = null;
                this.SlaId = null;
                var loginResult = this.restClient.PostSync(this.serviceAddress, "login?loginid_enc=" + encodedIdString + "&password_enc=" + encodedPassword + "&slaid=" + slaId, null, GetSerializer(null, typeof(LogInResult))) as LogInResult;
                if (loginResult == null)
                {
                    Logger.Error("Failed Login");
                    this.User = null;
                    this.accessToken = null;
                    return false;
                }

                // A returned SLA URL counts as a failed login. Callers read SlaId and SlaUrl to
                // find out where to log in instead.
                if (!string.IsNullOrEmpty(loginResult.SlaUrl))
                {
                    Logger.Warn("Login returned an SLA URL.");
                    this.SlaId = loginResult.SlaId;
                    this.SlaUrl = loginResult.SlaUrl;
                    this.User = null;
                    this.accessToken = null;
                    return false;
                }

                var serviceVersion = typeof(LogInResult).Assembly.GetName().Version.ToString();
                // A version mismatch is only logged; login still goes ahead.
                if (!String.Equals(serviceVersion, loginResult.ServiceVersion))
                {
                    Logger.Error("SPROUT version '{0}' is incompatible with LEX service version '{1}'.", serviceVersion, loginResult.ServiceVersion);
                }

                this.dataAccessSvcAddr = loginResult.DataAccessServiceUri;
                this.dataExchangeSvcAddr = loginResult.DataExchangeServiceUri;
                this.User = loginResult.LoginUser;
                // The access token is set last, so IsLoggedIn turns true only after the service
                // addresses and user are in place.
                this.accessToken = loginResult.AccessToken;

                ((ITelemetryClient)TelemetryClient.Instance).TrackFeature(featureName: "Authentication", featureCategory: "Connect", properties: new Dictionary<string, string>() {
                    { "Type", "Login" }, { "Version", serviceVersion }, { "LexStatus", loginResult.ServiceVersion }
                });

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Login Failure");
                this.accessToken = null;
                this.User = null;
                return false;
            }
        }

        /// <summary>
        /// Logs out of the LEX Service.
        /// </summary>
        public void Logout()
        {
            if (!IsLoggedIn)
            {
                return;
            }

            try
            {
                // Local state is cleared even if the server call fails, so the client always ends
                // up logged out.
                restClient.DeleteSync(this.serviceAddress, "login?loginid=" + this.accessToken, null, null);
            }
            catch (Exception ex)
            {

                Logger.Error(ex, "Logout failed.");
            }

            this.accessToken = null;
            this.User = null;
        }

        /// <summary>
        /// Sends a message with the specified files to all recipients synchronously.
        /// </summary>
        /// <remarks>
        /// Does nothing if the message has no recipients and the user must be logged in (<see cref="IsLoggedIn"/>).
        /// </remarks>
        /// <param name="recipients">The list of recipients.</param>
        /// <param name="sourceDirectory">The directory containing files to upload.</param>
        /// <param name="messageType">The LEX message type.</param>
        /// <param name="notificationSettings">Notification settings to use</param>
        public void SendMessage(ICollection<LexUser> recipients, string sourceDirectory, Guid messageType, NotificationSettings notificationSettings)
        {
            if (string.IsNullOrWhiteSpace(sourceDirectory))
                throw new ArgumentNullException("sourceDirectory");

            if (!Directory.Exists(sourceDirectory))
                throw new ArgumentException("Source directory does not exist", "sourceDirectory");

            string[] files = Directory.GetFiles(sourceDirectory, "*", SearchOption.AllDirectories);
            LexMessage message = CreateMessage(sourceDirectory, files, messageType);
            
            SendMessage(recipients, message, sourceDirectory, notificationSettings);
        }

        /// <summary>
        /// Sends a message with the pre-initialised message object to all recipients synchronously.
        /// </summary>
        /// <remarks>
        /// Does nothing if the message has no recipients and the user must be logged in (<see cref="IsLoggedIn"/>).
        /// </remarks>
        /// <param name="recipients">The list of recipients.</param>
        /// <param name="message">The message to send.</param>
        /// <param name="baseDirectory">The directory to use a source of the files which are included in the <paramref name="message"/>.</param>
        /// <param name="notificationSettings">Notification settings to use</param>
        public void SendMessage(ICollection<LexUser> recipients, LexMessage message, string baseDirectory, NotificationSettings notificationSettings)
        {
            if (recipients == null)
                throw new ArgumentNullException("senders");

            if (message == null)
                throw new ArgumentNullException("message");

            this.SendMessageInternal(recipients, message, baseDirectory, notificationSettings);
        }

        private static LexMessage CreateMessage(object sourceDirectory, IEnumerable<string> sourceFiles, Guid messageType)
        {
            if (sourceFiles == null)
                throw new ArgumentNullException("sourceFiles");

            if (string.IsNullOrEmpty((string)sourceDirectory))
                throw new ArgumentNullException("sourceDirectory");

            var name = Path.GetFileName((string)sourceDirectory);
            if (name == null)
                throw new ArgumentException("Source directory does not exist", "sourceDirectory");

            var msg = new LexMessage
            {
                Type = messageType,
                Name = name,
                Text = name,
                ModificationDate = Directory.GetLastWriteTimeUtc((string)sourceDirectory),
                ExpirationDate = DateTime.UtcNow,
                UploadFinished = DateTime.UtcNow,
            };

            // Folder is a local type only, so each file inside one is sent as a data file.
            var dataType = messageType == DataType.Folder ? DataType.DataFile : messageType; // Overwrite Folder to individual files, if it's a folder. Folders are Sprout only.
            var files = new List<LexFile>();
            foreach (var sourceFile in sourceFiles)
            {
                var relativePath = GetRelativePath(sourceFile, sourceDirectory);
                var fileInfo = new FileInfo(sourceFile);

                // The id of -1 marks the file as not yet known to the server.
                var file = new LexFile(-1, relativePath, new FileInfo(sourceFile).Length, fileInfo.LastWriteTimeUtc, dataType);
                files.Add(file);
            }

            msg.Files = files.ToArray();
            return msg;
        }

        private static string GetRelativePath(object filespec, object folder)
        {
            var pathUri = new Uri((string)filespec);
            // The folder URI must end with a separator, otherwise MakeRelativeUri treats the last
            // folder as a file and leaves its name out of the result. For example, C:\a\b with
            // C:\a\b\x.txt gives x.txt only when the folder is written as C:\a\b\.
            if (!((string)folder).EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
                folder = (string)folder + Path.DirectorySeparatorChar;

            var folderUri = new Uri((string)folder);
            // Uri escapes characters such as spaces, so the result is unescaped to get back the
            // real file names.
            return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString().Replace('/', Path.DirectorySeparatorChar));
        }

        private static RestXmlSerializer GetSerializer(Type requestType, Type responseType)
        {
            return new RestXmlSerializer("messages", requestType, responseType);
        }

        /// <summary>
        /// Errors that are not HTTP errors count as connection errors. For HTTP errors, the coded
        /// status text takes priority, and the status code is used only when that text decodes to
        /// S_OK.
        /// </summary>
        private static AlrinorExchangeException NewAlrinorExchangeException(object description, object exception)
        {
            var webException = exception as WebException;
            if (webException == null)
            {
                return new AlrinorExchangeException((string)description, (Exception)exception, ServiceResultCode.E_COMMUNICATION);
            }

            var httpWebResponse = webException.Response as HttpWebResponse;
            if (httpWebResponse == null)
            {
                return new AlrinorExchangeException((string)description, webException, ServiceResultCode.E_COMMUNICATION);
            }

            ServiceResultCode serviceResultCode = ServiceResult.GetResultFromCodedMessage(httpWebResponse.StatusDescription);

            if (serviceResultCode == ServiceResultCode.S_OK)
            {
                var status = httpWebResponse.StatusCode;
                switch (status)
                {
                    case HttpStatusCode.InternalServerError:
                        serviceResultCode = ServiceResultCode.E_HTTP_500_INTERNAL_SERVER;
                        break;
                    case HttpStatusCode.Unauthorized:
                        serviceResultCode = ServiceResultCode.E_ACCESSTOKEN_INVALID;
                        break;
                    case HttpStatusCode.BadGateway:
                        serviceResultCode = ServiceResultCode.E_HTTP_FAIL;
                        break;
                    case HttpStatusCode.Forbidden:
                        serviceResultCode = ServiceResultCode.E_NOT_ALLOWED;
                        break;
                    case HttpStatusCode.NotFound:
                        serviceResultCode = ServiceResultCode.E_RESOURCE_NOT_FOUND;
                        break;
                    case HttpStatusCode.NotImplemented:
                        serviceResultCode = ServiceResultCode.E_NOTIMPL;
                        break;
                    case HttpStatusCode.ProxyAuthenticationRequired:
                    case HttpStatusCode.UseProxy:
                        serviceResultCode = ServiceResultCode.E_HTTP_PROXY_AUTHENTICATION;
                        break;
                }
            }

            return new AlrinorExchangeException((string)description, webException, serviceResultCode);
        }

        private void DownloadMessageInternal(LexMessage message, string targetDirectory, NotificationSettings notificationSettings)
        {
            var cancellationToken = notificationSettings.CancellationToken;
            var progress = notificationSettings.Progress;

            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            RestClient.StreamingCallback callback =
                l=>
                {
                    // Throwing from the streaming callback is how cancellation interrupts a
                    // download in progress. The exception then passes through the outer catch and
                    // is wrapped as a AlrinorExchangeException.
                    cancellationToken.ThrowIfCancellationRequested();
                   
                    if(progress != null)
                    progress.Report((int)((double)l / (double)message.PackedLength * 90.0F));
        
                    return true;
                };

            // The trailing 0L is the start offset, so every download begins from the first byte.
            var path = "download/" + this.accessToken + "/" + message.Id + "/" + 0L;

            try
            {
                using (var file = File.OpenWrite(tempFile))
                {
                    if (!this.restClient.GetSyncDownloadStream(this.dataExchangeSvcAddr, path, file, 4096, callback))
                    {
                        throw new AlrinorExchangeException("Unable to get list of users.", ServiceResultCode.E_FAIL);
                    }
                }

                // Checking cancellation again here stops the method before extraction when the
                // stream finished but cancel was requested late.
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    using (var archive = ZipFile.OpenRead(tempFile))
                    {
                        // ExtractToDirectory throws if an entry's file already exists in the
                        // target, so extraction into a folder that already holds these files fails
                        // as E_UNZIP.
                        archive.ExtractToDirectory(targetDirectory);
                    }
                }
                catch(Exception ex)
                {
                    throw new AlrinorExchangeException("Unable to extract LEX message to directory.", ex, ServiceResultCode.E_UNZIP);
                }

                if (progress != null)
                {
                    progress.Report(95);
                }

                // don't monitor progress of this call, it shouldn't take that long
                this.restClient.PutSync(this.dataExchangeSvcAddr, string.Format("upload/{0}/{1}", this.accessToken, message.Id), null, null);

                if (progress != null)
                {
                    progress.Report(100);
                }
            }
            catch (AlrinorExchangeException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw NewAlrinorExchangeException("Unable to get list of users.", ex);
            }
            finally
            {
                // The temp download file is deleted on every path, including a failed extraction.
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
            }
        }

        private void SendMessageInternal(ICollection<LexUser> recipients, LexMessage message, string baseDirectory, NotificationSettings notificationSettings)
        {
            var cancellationToken = notificationSettings.CancellationToken;
            var progress = notificationSettings.Progress;

            // An empty recipient list returns before the login check, so a send with no recipients
            // succeeds even when logged out.
            if (recipients.Count == 0)
            {
                return;
            }

            ThrowIfNotLoggedIn();

            var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // CreateNew throws if the random name already exists rather than overwriting
                // another file.
                using (var file = new FileStream(tempFile, FileMode.CreateNew))
                using (var archive = new ZipArchive(file, ZipArchiveMode.Create))
                {
                    foreach (var file2 in message.GetFiles())
                    {
                        // The stored path is trimmed of leading and trailing separators so that
                        // zip entries are relative and match the paths the download side extracts.
                        string trimmedLexPath = file2.Trim(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, '\\');
                        string[] lexPathSegments = trimmedLexPath.Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, '\\' }, StringSplitOptions.RemoveEmptyEntries);
                        // The message path is split on both separator kinds and rebuilt under the
                        // base directory, so paths written with either slash resolve to the same
                        // local file.
                        string filePath = Path.Combine(new[] { baseDirectory }.Concat(lexPathSegments).ToArray());

                        archive.CreateEntryFromFile(filePath, trimmedLexPath, CompressionLevel.Optimal);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AlrinorExchangeException($"Unable to zip message.", ex, ServiceResultCode.E_ZIP);
            }

            // The archive is fully written and closed before cancellation is checked, so a cancel
            // during zipping only takes effect here; the temp file is deleted first because
            // nothing later in this method would remove it on this path.
            if (cancellationToken.IsCancellationRequested)
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                cancellationToken.ThrowIfCancellationRequested();
            }

            if (progress != null) { progress.Report(10); }

            // User is set together with the access token at login, and ThrowIfNotLoggedIn above
            // has already passed, so User is expected to be present here.
            message.SenderId = User.Id;

            string uploadString;
            message.Recipients = recipients.Select(r => new LexRecipient(r.Id)).ToArray();
            message.PackedLength = new FileInfo(tempFile).Length;

            // The size check runs only when a handler is set and the threshold is positive, so a
            // threshold of zero or less never asks the caller. The handler sees the packed zip
            // size, not the sum of the raw file sizes, and returning false ends the send with an
            // OperationCanceledException before anything is posted.
            if (notificationSettings.SizeExceededHandler != null && notificationSettings.SizeThreshold > 0 && message.PackedLength > notificationSettings.SizeThreshold)
            {
                if (!notificationSettings.SizeExceededHandler(message.PackedLength))
                {
                    if (File.Exists(tempFile))
                    {
                        File.Delete(tempFile);
                    }

                    throw new OperationCanceledException();
                }
            }

            uploadString = $"upload/{accessToken}";

            UploadResult uploadResult;
            try
            {
                // The upload happens in two steps: this post registers the message metadata and
                // returns the server id, and the zip bytes are streamed afterwards under that id.
                // The order cannot be swapped because the stream path needs the id.
                uploadResult = this.restClient.PostSync(this.dataExchangeSvcAddr, uploadString, message, GetSerializer(typeof(LexMessage), typeof(UploadResult))) as UploadResult;
            }
            catch (Exception ex)
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                throw NewAlrinorExchangeException($"Unable to upload message.", ex);
            }

            if (uploadResult == null)
            {
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                throw new AlrinorExchangeException($"Unable to upload message.", ServiceResultCode.E_WRONG_RESPONSE);
            }

            // The returned id replaces whatever id the caller set, so the caller's message object
            // ends up describing the uploaded message.
            message.Id = uploadResult.LexMessageId;

            // mention chunksize in request path
            string putMessageString = string.Format("upload/{0}/{1}/{2}/{3}", accessToken, message.Id, 0, 4096);

            try
            {
                // Call Upload Service to send message to actual recipient
                using (var inputStream = new FileStream(tempFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    RestClient.StreamingCallback callback =
                        (l) =>
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            // Upload progress runs from 10 to 100, because 0 to 10 was reported
                            // for zipping. For example, 2048 of 4096 packed bytes sent reports 10
                            // + 45 = 55.
                            if (progress != null) progress.Report(10 + (int)(((double)l / (double)message.PackedLength) * 90.0F));
                            return true;
                        };

                    if ((this.restClient.PostSyncUploadStream(this.dataExchangeSvcAddr, putMessageString, inputStream, 4096, callback, 
                        GetSerializer(null,typeof(Alrinor.Exchange.Services.ServiceInterface.UploadResult))) as UploadResult) == null)
                    {
                        throw new AlrinorExchangeException("Uploading the message has failed with an unexpected reason.", ServiceResultCode.E_WRONG_RESPONSE);
                    }
                }
            }
            catch (Exception ex)
            {
                throw NewAlrinorExchangeException("Uploading the message has failed with an unexpected reason.", ex);
            }
            finally
            {
                // The temp zip is removed whether the stream upload succeeds, fails or is
                // cancelled from the callback.
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
            }
        }

        private void ThrowIfNotLoggedIn()
        {
            if (!IsLoggedIn)
            {
                throw new AlrinorExchangeException("This operation requires a user to be logged in.", ServiceResultCode.E_ACCESSTOKEN_INVALID);
            }
        }

        /// <summary>
        /// Object representing the settings of the notifications expected from methods of the Lex Client Library.
        /// </summary>
        public sealed class NotificationSettings
        {
            public static readonly NotificationSettings Default = new NotificationSettings();
            private CancellationToken cancellationToken = CancellationToken.None;
            private IProgress<int> progress;
            private Func<long, bool> sizeExceededHandler;
            private long sizeThreshold;

            /// <summary>
            /// Token which can be used to pass the cancellation event to the client library.
            /// </summary>
            public CancellationToken CancellationToken
            {
                get
                {
                    return this.cancellationToken;
                }

                set
                {
                    this.cancellationToken = value;
                }
            }

            /// <summary>
            /// Progress Informer object which allows to receive the progress informations to the client.
            /// </summary>
            public IProgress<int> Progress
            {
                get
                {
                    return this.progress;
                }

                set
                {
                    this.progress = value;
                }
            }

            /// <summary>
            /// Callback to be invoked when the message which will be actually uploaded to the remote server exceeds the specified threshold set in #SizeThreshold.
            /// </summary>
            public Func<long, bool> SizeExceededHandler
            {
                get
                {
                    return this.sizeExceededHandler;
                }

                set
                {
                    this.sizeExceededHandler = value;
                }
            }

            /// <summary>
            /// Sets the size which will cause the Client Library to invoke the callback specified in #SizeExceededHandler in order to continue with the upload process.
            /// </summary>
            public long SizeThreshold
            {
                get
                {
                    return this.sizeThreshold;
                }

                set
                {
                    this.sizeThreshold = value;
                }
            }
        }
    }
}
