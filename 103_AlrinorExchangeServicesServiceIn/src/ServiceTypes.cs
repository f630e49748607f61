/*
 * Declares the route strings and WCF contracts for a REST service that signs users in, lists inbox
 * items, users and message history, and moves message content in chunks. Route prefixes are
 * constants so that the contract attributes can embed them. Calls to the data contracts take an
 * access key or token as their first path segment. Transfers are split into an initialize call and
 * positioned upload chunks, and into positioned download reads followed by a commit or reset.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    public class ServiceNamespace
    {
        public const string c_strXmlns = "http://Alrinor.Exchange.Services/V1";
    }

    public class DataExchangeUri
    {
        /// <summary>
        /// Each value is a concatenation of literals, so it stays a compile-time constant;
        /// attribute arguments such as UriTemplate accept only constants.
        /// </summary>
        public const string c_strVersion = "/" + "v1" + "/";

        public const string c_strInbox = "/" + "v1" + "/" + "InBox" + "/";
        public const string c_strInboxStorage = "/" + "v1" + "/" + "InBox" + "/" + "Storage" + "/";
        public const string c_strInboxStorageStatus = "/" + "v1" + "/" + "InBox" + "/" + "Storage" + "/" + "Status" + "/";
        /// <summary>
        /// This path ends in Reset directly under Storage, not under Status, so it does not overlap
        /// the Status prefix that CommitDownload uses.
        /// </summary>
        public const string c_strInboxStorageStatusReset = "/" + "v1" + "/" + "InBox" + "/" + "Storage" + "/" + "Reset" + "/";
    }

    public class DataAccessUri
    {
        public const string c_strVersion = "/" + "v1" + "/";

        public const string c_strInbox = "/" + "v1" + "/" + "InBox" + "/";
        public const string c_strInboxSendHistory = "/" + "v1" + "/" + "InBox" + "/" + "History" + "/" + "Send" + "/";
        public const string c_strInboxReceiveHistory = "/" + "v1" + "/" + "InBox" + "/" + "History" + "/" + "Receive" + "/";
        public const string c_strUsers = "/" + "v1" + "/" + "Users" + "/";
    }

    public class SingleSignOnUri
    {
        public const string c_strAuthentication = "/" + "v1" + "/" + "Authentication" + "/";
    }

    [ServiceContract]
    [ServiceKnownType("GetKnownCustomTypes", typeof(CustomObjects))]
    public interface IDataAccess
    {
        /// <summary>
        /// Ticks and keys arrive as strings because UriTemplate path variables bind only to string
        /// parameters; any numeric value must be parsed from the text.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = DataAccessUri.c_strInbox + "{AccessKey}" + "/" + "{LastGetTimeTicks}")]
        InboxResult GetInboxItems(String AccessKey, String LastGetTimeTicks);

        [OperationContract]
        [WebGet(UriTemplate = DataAccessUri.c_strUsers + "{AccessKey}")]
        LexUser[] GetUsers(String AccessKey);

        [OperationContract]
        [WebGet(UriTemplate = DataAccessUri.c_strInboxSendHistory + "{AccessKey}" + "/" + "{LastGetTimeTicks}")]
        LexMessage[] GetSentHistory(String AccessKey, String LastGetTimeTicks);

        [OperationContract]
        [WebGet(UriTemplate = DataAccessUri.c_strInboxReceiveHistory + "{AccessKey}" + "/" + "{LastGetTimeTicks}")]
        LexMessage[] GetReceivedHistory(String AccessKey, String LastGetTimeTicks);
    }

    /// <summary>
    /// Only this contract sets an explicit namespace and name.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.c_strXmlns, Name = "IDataExchange")]
    [ServiceKnownType("GetKnownCustomTypes", typeof(CustomObjects))]
    public interface IDataExchange
    {
        /// <summary>
        /// Download and Upload share the Storage prefix; GET versus POST and the extra bufferSize
        /// segment keep their routes apart.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = DataExchangeUri.c_strInboxStorage + "{accessToken}" + "/" + "{messageId}" + "/" + "{FilePosition}")]
        Stream Download(string accessToken, string messageId, string filePosition);

        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = DataExchangeUri.c_strInboxStorageStatus + "{accessToken}" + "/" + "{messageId}")]
        void CommitDownload(string accessToken, string messageId);

        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = DataExchangeUri.c_strInboxStorageStatusReset + "{accessToken}" + "/" + "{messageId}")]
        void ResetDownload(string accessToken, string messageId);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = DataExchangeUri.c_strInboxStorageStatus + "{accessToken}")]
        UploadResult InitializeUpload(string accessToken, LexMessage item);

        /// <summary>
        /// The Stream is not in the template, so it receives the raw request body, and WCF requires
        /// such a body stream to be the last parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = DataExchangeUri.c_strInboxStorage + "{accessToken}" + "/" + "{messageId}" + "/" + "{FilePosition}" + "/" + "{bufferSize}")]
        UploadResult Upload(string accessToken, string messageId, string filePosition, string bufferSize, Stream data);

        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = DataExchangeUri.c_strInboxStorage + "{accessToken}" + "/" + "{messageId}")]
        void Delete(string accessToken, string messageId);
    }

    [ServiceContract]
    [ServiceKnownType("GetKnownCustomTypes", typeof(CustomObjects))]
    public interface ISingleSignOn
    {
        /// <summary>
        /// Password is absent from the template, so it is read from the request body rather than
        /// the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = SingleSignOnUri.c_strAuthentication + "{UserName}" + "/" + "{SlaId}")]
        LogInResult LogIn(string UserName, string Password, string SlaId);

        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = SingleSignOnUri.c_strAuthentication + "{AccessToken}")]
        void Logout(string AccessToken);
    }
}
