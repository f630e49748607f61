/*
 * Declares the contract for a REST client. It offers synchronous streaming download and upload,
 * synchronous and callback-based GET, PUT, POST and DELETE calls that pass request and response
 * objects through a pluggable serializer, and a proxy setting shared by all calls.
 */
using System.IO;


namespace Alrinor.Common.Web
{
    public interface IRestClient
    {
        /// <summary>
        /// Returns only a flag, not a response object, so downloaded data can reach the caller only
        /// through streamTarget or the callback.
        /// </summary>
        bool GetSyncDownloadStream(string strEndpoint, string strUri, Stream streamTarget, int iTransferBufferSize, RestClient.StreamingCallback streamingCb);
        object PostSyncUploadStream(string strEndpoint, string strUri, Stream StreamSource, int iTransferBufferSize, RestClient.StreamingCallback StreamingCb, IRestSerialize Serializer);
    
        object GetSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer);
        object PutSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer);
        object PostSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer);
        object DeleteSync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer);

        /// <summary>
        /// The async variants return a bool instead of the response, so the result can reach the
        /// caller only through responseCb.
        /// </summary>
        bool GetAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, RestClient.ResponseCallback responseCb);
        bool PutAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, RestClient.ResponseCallback responseCb);
        bool PostAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, RestClient.ResponseCallback responseCb);
        bool DeleteAsync(string strEndpoint, string strUri, object requestObject, IRestSerialize serializer, RestClient.ResponseCallback responseCb);

        HttpProxySettings HttpProxySettings { get; set; }
    }

    /// <summary>
    /// CanSerialize and CanDeserialize let a caller check which direction an implementation
    /// supports before handing it a stream.
    /// </summary>
    public interface IRestSerialize
    {
        bool CanSerialize();
        bool CanDeserialize();
        object DeserializeStreamToObject(Stream stream);
        bool SerializeObjectToStream(Stream stream, object serializeObj);
    }
}
