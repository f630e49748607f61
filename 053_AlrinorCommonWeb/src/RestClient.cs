/*
 * Sends HTTP requests to a base endpoint plus a relative URI, writing a request object into the
 * body through an IRestSerialize and turning the reply body back into an object the same way. The
 * work is done by static methods; the lazily created singleton Instance exposes them through
 * IRestClient, and each explicit interface member just forwards to its static counterpart.
 * Synchronous verbs go RequestSync → GetWebRequest → GetSyncResponse, while asynchronous verbs go
 * RequestAsync → BeginGetResponse → RespCallback → GetRawResponseState.Complete, which hands a
 * result or an exception to the caller's ResponseCallback. Two streaming methods copy raw bytes
 * between a caller stream and the HTTP body in fixed-size chunks and report progress through a
 * StreamingCallback that can cancel the transfer. The static HttpProxySettings is applied by
 * GetWebRequest to every verb request; the streaming methods build their requests directly and do
 * not use it.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using log4net;

//Usage: for restful communication to device from PC, based on default xmlserialization.
namespace Alrinor.Common.Web
{
    public class RestClient : IRestClient
    {
        private static object m_instanceLock = new object();

        private static RestClient m_instance = null;
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test inside the lock ensures that two threads racing past the outer test
        /// create only one instance.
        /// </summary>
        public static RestClient Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_instanceLock)
                    {
                        if (m_instance == null)
                            m_instance = new RestClient();
                    }
                }
                return m_instance;
            }
        }

        public static System.Net.ICertificatePolicy CustomCertificatePolicy { get; set; }

        /// <summary>
        /// Read by GetWebRequest on each request; when it is null or its host name is empty, no
        /// proxy is set on the request.
        /// </summary>
        public static HttpProxySettings HttpProxySettings { get; set; }

        internal static readonly ILog m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Receives the running stream position (the stream's start position plus the bytes moved
        /// so far); returning false stops the transfer.
        /// </summary>
        public delegate bool StreamingCallback(long lTranferedSize);

        /// <summary>
        /// Returns false without sending anything when the target is not writable or the endpoint
        /// is empty, and also when the response has no stream; it returns true both after a full
        /// copy and after the callback cancels.
        /// </summary>
        public static bool GetSyncDownloadStream(string strEndpoint, string strUri, Stream streamTarget,
            int iTransferBufferSize, StreamingCallback streamingCb)
        {
            if (!streamTarget.CanWrite || String.IsNullOrEmpty(strEndpoint))
                return false;


            var request = (HttpWebRequest)WebRequest.Create(strEndpoint + strUri);
            // 20 seconds to obtain the response, then 10 seconds allowed for each read from it.
            request.Timeout = 20000;
            request.ReadWriteTimeout = 10000;
            request.Method = "GET";

            var response = (HttpWebResponse)request.GetResponse();
            using (var responseStream = response.GetResponseStream())
            {
                if(responseStream == null)
                    return false;

                // The buffer size is floored at 1024 bytes, so a request for 0 or 512 still reads
                // 1024-byte chunks.
                if (iTransferBufferSize < 1024)
                    iTransferBufferSize = 1024;
                var buffer = new Byte[iTransferBufferSize];
                // The count starts at the target's current position, so the callback sees absolute
                // positions: starting at 100, the first full 1024-byte chunk reports 1124.
                var iOffset = streamTarget.Position;

                int iReadSize = responseStream.Read(buffer, 0, buffer.Length);
                while (iReadSize > 0)
                {
                    streamTarget.Write(buffer, 0, iReadSize);
                    iOffset += iReadSize;
                    if (streamingCb != null)
                    {
                        // On cancel the response stream is closed and the request aborted before
                        // leaving the loop, so no further bytes are read.
                        if (!streamingCb(iOffset))
                        {
                            responseStream.Close();
                            request.Abort();
                            break;
                        }
                    }

                    iReadSize = responseStream.Read(buffer, 0, buffer.Length);
                }
            }
            return true;
        }


        /// <summary>
        /// Each explicit IRestClient member below only forwards to the static method of the same
        /// name, so behaviour is the same through Instance or through the class.
        /// </summary>
        object IRestClient.PostSyncUploadStream(string strEndpoint, string strUri, Stream StreamSource, int iTransferBufferSize, StreamingCallback StreamingCb, IRestSerialize Serializer)
        {
            return PostSyncUploadStream(strEndpoint, strUri, StreamSource, iTransferBufferSize, StreamingCb, Serializer);
        }
        object IRestClient.GetSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return GetSync(strEndpoint, strUri, requestObject, serializer);
        }
        object IRestClient.PutSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return PutSync(strEndpoint, strUri, requestObject, serializer);
        }
        object IRestClient.PostSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return PostSync(strEndpoint, strUri, requestObject, serializer);
        }
        object IRestClient.DeleteSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return DeleteSync(strEndpoint, strUri, requestObject, serializer);
        }
        bool IRestClient.GetAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return GetAsync(strEndpoint, strUri, requestObject, serializer, responseCb);
        }
        bool IRestClient.PutAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return PutAsync(strEndpoint, strUri, requestObject, serializer, responseCb);
        }
        bool IRestClient.PostAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return PostAsync(strEndpoint, strUri, requestObject, serializer, responseCb);
        }
        bool IRestClient.DeleteAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return DeleteAsync(strEndpoint, strUri, requestObject, serializer, responseCb);
        }
        HttpProxySettings IRestClient.HttpProxySettings
        {
            get
            {
                return HttpProxySettings;
            }
            set
            {
                HttpProxySettings = value;
            }
        }
        bool IRestClient.GetSyncDownloadStream(string strEndpoint, string strUri, Stream streamTarget, int iTransferBufferSize, StreamingCallback streamingCb)
        {
            return GetSyncDownloadStream(strEndpoint, strUri, streamTarget, iTransferBufferSize, streamingCb);
        }
        /// <summary>
        /// Returns null when the source is unreadable, the endpoint is empty or the callback
        /// cancels; otherwise it returns what GetSyncResponse makes of the reply, which is null
        /// without a serializer that can deserialize.
        /// </summary>
        public static object PostSyncUploadStream(string strEndpoint, string strUri, Stream StreamSource, int iTransferBufferSize, StreamingCallback StreamingCb, IRestSerialize Serializer)
        {
            if (!StreamSource.CanRead || String.IsNullOrEmpty(strEndpoint))
                return null;

            var request = (HttpWebRequest)WebRequest.Create(strEndpoint + strUri);
            // With write buffering off and chunked transfer on, each chunk is sent as it is
            // written, so the total length never has to be known or held in memory.
            request.AllowWriteStreamBuffering = false;
            request.SendChunked = true;
            request.Method = "POST";
            request.ContentType = "application/octet-stream";
            // 60 * 4 * 1000 * 60 ms = 14,400,000 ms, which is four hours.
            request.Timeout = 60 * 4 * 1000 * 60;

            if (iTransferBufferSize < 1024)
                iTransferBufferSize = 1024;
            var buffer = new Byte[iTransferBufferSize];

            using (var requestStream = request.GetRequestStream())
            {
                var iOffset = StreamSource.Position;

                int iReadSize = StreamSource.Read(buffer, 0, buffer.Length);
                while (iReadSize > 0)
                {
                    requestStream.Write(buffer, 0, iReadSize);
                    iOffset += iReadSize;
                    if (StreamingCb != null)
                    {
                        if (!StreamingCb(iOffset))
                        {
                            requestStream.Close();
                            request.Abort();
                            return null;
                        }
                    }
                    iReadSize = StreamSource.Read(buffer, 0, buffer.Length);
                }
            }
            // The response is requested only after the using block has disposed the request
            // stream, which ends the chunked body.
            return GetSyncResponse(request, Serializer);
        }


        public static object GetSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return RequestSync(strEndpoint + strUri, "GET", requestObject, serializer);
        }
        public static object PutSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return RequestSync(strEndpoint + strUri, "PUT", requestObject, serializer);
        }


        public static object PostSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return RequestSync(strEndpoint + strUri, "POST", requestObject, serializer);
        }
        public static object DeleteSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer)
        {
            return RequestSync(strEndpoint + strUri, "DELETE", requestObject, serializer);
        }
        public static bool GetAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return RequestAsync(strEndpoint + strUri, "GET", requestObject, serializer, responseCb);
        }
        public static bool PutAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return RequestAsync(strEndpoint + strUri, "PUT", requestObject, serializer, responseCb);
        }
        public static bool PostAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return RequestAsync(strEndpoint + strUri, "POST", requestObject, serializer, responseCb);
        }
        public static bool DeleteAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            return RequestAsync(strEndpoint + strUri, "DELETE", requestObject, serializer, responseCb);
        }

        /// <summary>
        /// Returns false only for an empty URI; once the response is requested it returns true, and
        /// failures of the response arrive later through responseCb, while exceptions from writing
        /// the body in GetWebRequest reach the caller directly.
        /// </summary>
        private static bool RequestAsync(string uri, string strMethod, Object requestObject, IRestSerialize serializer, ResponseCallback responseCb)
        {
            if (string.IsNullOrEmpty(uri))
                return false;

            var request = GetWebRequest(uri, strMethod, requestObject, serializer);

            request.BeginGetResponse(RespCallback, new GetRawResponseState() { Request = request, Serializer = serializer, ClientResponseCallback = responseCb });
            return true;
        }

        /// <summary>
        /// An endpoint and URI that are both null concatenate to an empty string, which this check
        /// turns into a null result.
        /// </summary>
        private static Object RequestSync(string uri, string strMethod, Object requestObject, IRestSerialize serializer)
        {
            if (string.IsNullOrEmpty(uri))
                return null;

            var request = GetWebRequest(uri, strMethod, requestObject, serializer);
            return GetSyncResponse(request, serializer);
        }

        /// <summary>
        /// Reads and deserializes the body only when the serializer can deserialize; otherwise the
        /// response is closed unread and null is returned, and exceptions from GetResponse pass to
        /// the caller after the finally block closes any response.
        /// </summary>
        private static Object GetSyncResponse(HttpWebRequest httpRequest, IRestSerialize serializer)
        {
            WebResponse response = null;
            Object res = null;
            try
            {
                response = httpRequest.GetResponse();
                if (serializer != null && serializer.CanDeserialize())
                {
                    Stream stream = response.GetResponseStream();
                    // The body is read as text and re-encoded as UTF-8 into a MemoryStream, so the
                    // deserializer gets a complete, seekable stream rather than the network
                    // stream.
                    using (var reader = new StreamReader(stream))
                    using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(reader.ReadToEnd())))
                    {
                        res = serializer.DeserializeStreamToObject(memStream);
                    }
                }
            }
            finally
            {
                if (response != null)
                    response.Close();
            }

            return res;
        }

        /// <summary>
        /// Builds the request with proxy, method and a one-minute timeout, and when there is both a
        /// request object and a serializer able to serialize, writes the XML body right away, so
        /// the body is sent before the caller asks for the response.
        /// </summary>
        private static HttpWebRequest GetWebRequest(string uri, string strMethod, Object requestObject, IRestSerialize serializer)
        {
            m_log.InfoFormat("Sending request: {0} {1}", strMethod, uri);
            var request = (HttpWebRequest)WebRequest.Create(uri);

            if (HttpProxySettings != null && !String.IsNullOrEmpty(HttpProxySettings.HttpProxyHostName))
            {
                request.Proxy = new WebProxy(HttpProxySettings.HttpProxyHostName, HttpProxySettings.HttpProxyPort);
                request.Proxy.Credentials = new NetworkCredential(HttpProxySettings.HttpProxyUserName, HttpProxySettings.HttpProxyPassword);
            }
            request.Method = strMethod;
            request.Timeout = 60 * 1000;//1min

            if (requestObject != null && (serializer != null && serializer.CanSerialize()))
            {
                request.ContentLength = 0;
                request.ContentType = "application/xml";
                request.SendChunked = true;
                request.AllowWriteStreamBuffering = true;
                // KeepAlive off closes the connection after this request instead of reusing it for
                // later ones.
                request.KeepAlive = false;
                using (var writeStream = request.GetRequestStream())
                {
                    serializer.SerializeObjectToStream(writeStream, requestObject);
                }
            }
            else
            {
                request.ContentLength = 0;
            }

            return request;
        }

        /// <summary>
        /// Carried through BeginGetResponse as the async state, so RespCallback knows which request
        /// to end, how to deserialize, and whom to notify.
        /// </summary>
        private class GetRawResponseState
        {
            public WebRequest Request { get; set; }
            public IRestSerialize Serializer { get; set; }
            public ResponseCallback ClientResponseCallback { get; set; }

            /// <summary>
            /// An exception passed in goes straight to the callback; otherwise the text is
            /// deserialized and passed on. If that deserialization or the callback throws, the
            /// error is logged and, on the success path only, the callback is called again with
            /// that exception, so it may be called twice.
            /// </summary>
            public void Complete(string strXmlResult, Exception except)
            {
                try
                {
                    if (except != null)
                    {
                        ClientResponseCallback(null, except);
                        return;
                    }
                    ClientResponseCallback(XmlToObject(strXmlResult), null);
                }
                catch (Exception e)
                {
                    m_log.Error("client response problem", e);
                    if (except != null)
                        return;
                    try
                    {
                        ClientResponseCallback(null, e);
                    }
                    catch (Exception e2)
                    {
                        m_log.Error("client response problem", e2);
                    }
                }
            }

            /// <summary>
            /// Returns null when there is no serializer; unlike the synchronous path it does not
            /// check CanDeserialize before deserializing.
            /// </summary>
            public Object XmlToObject(string xmlString)
            {
                if (Serializer == null)
                    return null;
                using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString)))
                {
                    return Serializer.DeserializeStreamToObject(memStream);
                }
            }
        }
        /// <summary>
        /// On failure except is set and returnValue is null; on success except is null, though
        /// returnValue can still be null.
        /// </summary>
        public delegate void ResponseCallback(object returnValue, Exception except);

        /// <summary>
        /// EndGetResponse throws for a failed request, and reading the body can throw too; both are
        /// caught here and passed to Complete, so the caller's callback is where every outcome is
        /// reported.
        /// </summary>
        private static void RespCallback(IAsyncResult asynchronousResult)
        {
            var state = (GetRawResponseState)asynchronousResult.AsyncState;
            try
            {
                Stream stream = state.Request.EndGetResponse(asynchronousResult).GetResponseStream();
                using (var reader = new StreamReader(stream))
                {
                    state.Complete(reader.ReadToEnd(), null);
                }
            }
            catch (Exception e)
            {
                state.Complete(null, e);
            }
        }
    }
}
