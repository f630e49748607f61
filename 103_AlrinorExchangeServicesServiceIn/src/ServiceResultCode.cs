using System;
using System.IO;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    /// Enum for all service result codes
    /// </summary>
    public enum ServiceResultCode
    {
        /// <summary>
        /// Success
        /// </summary>
        S_OK,
        /// <summary>
        /// Success but not executed, e.g. if item already exists
        /// </summary>
        S_FALSE,
        /// <summary>
        /// Failed
        /// </summary>
        E_FAIL,
        /// <summary>
        /// Failed with execution
        /// </summary>
        E_EXCEPTION,
        /// <summary>
        /// Failed aborting
        /// </summary>
        E_ABORT,
        /// <summary>
        /// Failed with invalid argument
        /// </summary>
        E_INVALIDARG,
        /// <summary>
        /// Failed not implemented
        /// </summary>
        E_NOTIMPL,
        /// <summary>
        /// Failed returned no result
        /// </summary>
        E_NO_RESULT,
        /// <summary>
        /// Returned wrong response
        /// </summary>
        E_WRONG_RESPONSE,
        /// <summary>
        /// Requested file not found
        /// </summary>
        E_FILE_NOT_FOUND,
        /// <summary>
        /// File store failed
        /// </summary>
        E_FILE_STORE,
        /// <summary>
        /// Database store failed
        /// </summary>
        E_DB_STORE,
        /// <summary>
        /// Is not allowed
        /// </summary>
        E_NOT_ALLOWED,
        /// <summary>
        /// Resource not found
        /// </summary>
        E_RESOURCE_NOT_FOUND,
        /// <summary>
        /// File bigger than allowed
        /// </summary>
        E_MESSAGE_SIZE,
        /// <summary>
        /// Login failed
        /// </summary>
        E_LOGINFAILED,
        /// <summary>
        /// Login to server failed
        /// </summary>
        E_LOGINSERVER_FAILED,
        /// <summary>
        /// Acccess token is not valid
        /// </summary>
        E_ACCESSTOKEN_INVALID,
        /// <summary>
        /// Sla data missed
        /// </summary>
        E_SLA_REQUIRED,
        /// <summary>
        /// Http failed unknown error
        /// </summary>
        E_HTTP_FAIL,
        /// <summary>
        /// Http returned protocol error
        /// </summary>
        E_HTTP_PROTOCOL,
        /// <summary>
        /// Http result format wrong
        /// </summary>
        E_HTTP_RESULT_FORMAT,
        /// <summary>
        /// Http proxy authentication failed
        /// </summary>
        E_HTTP_PROXY_AUTHENTICATION,
        /// <summary>
        /// Http internal error on server
        /// </summary>
        E_HTTP_500_INTERNAL_SERVER,
        /// <summary>
        /// General error in external communication, e.g. to database, etc.
        /// </summary>
        E_COMMUNICATION,
        /// <summary>
        /// Unzip of file failed
        /// </summary>
        E_UNZIP,
        /// <summary>
        /// Zip of file failed
        /// </summary>
        E_ZIP,

        //
        // SBC Specific Errors
        //

        /// <summary>
        /// No user available in SBC database
        /// </summary>
        E_SBC_NO_USER,
        /// <summary>
        /// Exception on SBC user verification
        /// </summary>
        E_SBC_EXCEPTION

    }
}
