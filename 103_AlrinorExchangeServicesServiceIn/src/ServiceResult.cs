using System;
using System.Net;
using System.Runtime.Serialization;
using Alrinor.Common;
using log4net;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    ///   Result of service call. Type (<see cref="ServiceResultCode" />)
    ///   makes it possible to also receive exceptions over the wire.
    /// </summary>
    [DataContract(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class ServiceResult : IEquatable<ServiceResult>, IComparable, IComparable<ServiceResult>,
        Alrinor.Common.IAssignable<ServiceResult>
    {
        #region constructors

        /// <summary>
        /// Code defaults to the enum's zero value and Message to the empty string.
        /// </summary>
        public ServiceResult()
        {
        }

        /// <summary>
        /// The message becomes the exception's full text; a null exception leaves Message empty.
        /// </summary>
        public ServiceResult(ServiceResultCode code,
                             Exception ex)
        {
            Code = code;
            SetException(ex);
        }

        public ServiceResult(Exception ex)
        {
            SetException(ex);
        }

        #endregion constructors

        #region data

        /// <summary>
        /// Separates message and code in the packed text; the code is found after the last
        /// occurrence, so messages may contain the delimiter themselves.
        /// </summary>
        private const string c_strMessageDelimiter = ";;";

        private string m_strMessage = String.Empty;

        #endregion data

        #region static conversion between scRes and strMsg

        /// <summary>
        ///   gets the Result from string with format
        ///   "message<delimiter><resultcode as int(casted entry from enum
        ///   <seealso cref="ServiceResultCode" />
        ///   .
        /// </summary>
        /// <param name="strMsg">
        ///   string with format
        ///   "Message<delimiter><resultcode>"
        /// </param>
        /// <returns>
        ///   result code (<seealso cref="ServiceResultCode" />
        /// </returns>
        public static ServiceResultCode GetResultFromCodedMessage(string strMsg)
        {
            // An empty text, a text without delimiter or a non-numeric tail all give S_OK.
            ServiceResultCode result = ServiceResultCode.S_OK;

            if (false == String.IsNullOrEmpty(strMsg))
            {
                // LastIndexOf, because the message part may itself contain ";;". Example:
                // "a;;b;;5" gives code 5.
                int idx = strMsg.LastIndexOf(c_strMessageDelimiter);

                if (-1 != idx)
                {
                    string strTmp = strMsg.Substring(idx + c_strMessageDelimiter.Length);

                    int iTmp = 0;
                    if (int.TryParse(strTmp, out iTmp))
                    {
                        // Any integer is cast, even one that names no enum member;
                        // GetServiceStatusCode then throws for it.
                        result = (ServiceResultCode)iTmp;
                    }
                }
            }

            return result;
        }

        #endregion

        #region object funcs
        /// <summary>
        ///   When overriding GetHashCode(), be sure to override!=, 
        ///   ==, and Equals(type x) as well.
        /// </summary>
        /// <returns>True if both are equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ServiceResult);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            return Message + " (" + Code + ")";
        }

        #endregion


        /// <summary>
        ///   Prepare a string (indiciated by <see cref="c_strMessageDelimiter" />)
        ///   where both the msg string and the code
        ///   are compacted.
        /// </summary>
        /// <returns>
        ///   The compacted msg string.
        /// </returns>
        public string GetResultCodedMessage()
        {
            // Inverse of GetResultFromCodedMessage. Example: message "fail" and code 3 give
            // "fail;;3".
            return string.Format("{0}{1}{2}", Message, c_strMessageDelimiter, (int)Code);
        }

        /// <summary>
        ///   Return <see cref="HttpStatusCode" /> for this code,
        ///   which can be used in the view controller.
        ///   <see cref="ServiceResultCode.S_OK" /> will result in 
        ///   <see cref="HttpStatusCode.OK" />
        ///   while <see cref="ServiceResultCode.S_FALSE" /> also results 
        ///   in <see cref="HttpStatusCode.OK" />.
        ///   <see cref="ServiceResultCode.E_SLA_REQUIRED" /> is also seen as
        ///   an OK state.
        /// </summary>
        /// <returns></returns>
        public HttpStatusCode GetServiceStatusCode()
        {
            // Codes not listed in the error groups below stay at OK.
            HttpStatusCode type = HttpStatusCode.OK;

            switch (Code)
            {
                case ServiceResultCode.E_FAIL:
                case ServiceResultCode.E_EXCEPTION:
                case ServiceResultCode.E_ABORT:
                case ServiceResultCode.E_NO_RESULT:
                case ServiceResultCode.E_WRONG_RESPONSE:
                case ServiceResultCode.E_FILE_NOT_FOUND:
                case ServiceResultCode.E_FILE_STORE:
                case ServiceResultCode.E_DB_STORE:
                case ServiceResultCode.E_NOT_ALLOWED:
                case ServiceResultCode.E_LOGINSERVER_FAILED:
                case ServiceResultCode.E_HTTP_FAIL:
                case ServiceResultCode.E_HTTP_PROTOCOL:
                case ServiceResultCode.E_HTTP_RESULT_FORMAT:
                case ServiceResultCode.E_HTTP_500_INTERNAL_SERVER:
                case ServiceResultCode.E_COMMUNICATION:
                case ServiceResultCode.E_UNZIP:
                case ServiceResultCode.E_ZIP:
                case ServiceResultCode.E_SBC_NO_USER:
                case ServiceResultCode.E_SBC_EXCEPTION:
                    type = HttpStatusCode.InternalServerError;
                    break;

                // Invalid arguments map to 403, not 400.
                case ServiceResultCode.E_INVALIDARG:
                    type = HttpStatusCode.Forbidden;
                    break;

                case ServiceResultCode.E_NOTIMPL:
                    type = HttpStatusCode.NotImplemented;
                    break;

                case ServiceResultCode.E_RESOURCE_NOT_FOUND:
                    type = HttpStatusCode.NotFound;
                    break;

                case ServiceResultCode.E_MESSAGE_SIZE:
                    type = HttpStatusCode.Forbidden;
                    break;

                case ServiceResultCode.E_LOGINFAILED:
                    type = HttpStatusCode.Unauthorized;
                    break;

                case ServiceResultCode.E_ACCESSTOKEN_INVALID:
                    type = HttpStatusCode.Unauthorized;
                    break;

                case ServiceResultCode.E_HTTP_PROXY_AUTHENTICATION:
                    type = HttpStatusCode.ProxyAuthenticationRequired;
                    break;

                // S_FALSE and E_SLA_REQUIRED are not failures for the caller and keep 200.
                case ServiceResultCode.S_OK:
                case ServiceResultCode.S_FALSE:
                case ServiceResultCode.E_SLA_REQUIRED:
                    break;

                // A code that no case lists throws, so each new enum member must be added to this
                // switch.
                default:
                    // Cannot happen.
                    throw new ArgumentOutOfRangeException();
            }

            return type;
        }

        /// <summary>
        ///   Check if state is an error state.
        /// </summary>
        /// <returns></returns>
        public bool IsError()
        {
            // Only the zero code and S_FALSE count as success; E_SLA_REQUIRED counts as error here
            // even though it maps to HTTP OK.
            return 0 != (int)Code && false == ServiceResultCode.S_FALSE.Equals(Code);
        }

        #region public functions

        /// <summary>
        ///   Store exception in response. Just a convenience function
        ///   to code less.
        /// </summary>
        /// <param name="ex">Exception</param>
        public void SetException(Exception ex)
        {
            if (null == ex)
            {
                return;
            }

            Message = ex.ToString();
        }

        /// <summary>
        ///   Fills Result and Message and logs into the
        ///   given logger. If it's an error an error log is produced.
        /// </summary>
        /// <param name="strMessage">Message to convey.</param>
        /// <param name="ResCode">Result.</param>
        /// <param name="Logger">Logger to log into.</param>
        public void SetResultCode(string strMessage, ServiceResultCode ResCode, ILog Logger)
        {
            // Code must be set before IsError is called so the log level matches the new code.
            Code = ResCode;
            Message = strMessage;

            // A null logger just skips logging.
            if (null != Logger)
            {
                if (IsError())
                {
                    Logger.Error(strMessage);
                }
                else
                {
                    Logger.Info(strMessage);
                }
            }
        }

        #endregion public functions

        #region IComparable&lt;ServiceResult&gt; functions

        /// <summary>
        ///   It is a good idea to implement GetHashCode() whenever you 
        ///   implement Equals(object).
        ///   For further comments, see Equals(object).
        /// 
        ///   Rules for GetHashCode():
        ///   a) it returns the same value for the same object state
        ///   b) it returns the shortest value that most discriminates 
        ///      inequality
        ///   c) GetHashCode() of mutable object depends on mutable a variable
        ///      (and thus the object state changes).
        /// </summary>
        /// <returns>
        ///   Integer that represents this object.
        /// </returns>
        public override int GetHashCode()
        {
            return Message.GetHashCode() ^ Code.GetHashCode();
        }

        public bool Equals(ServiceResult other)
        {
            if (null == other)
            {
                return false;
            }

            return Message.Equals(other.Message) && Code.Equals(other.Code);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            return CompareTo(obj as ServiceResult);
        }

        /// <summary>
        /// Sorted by code first, then message; a null argument throws NullReferenceException.
        /// </summary>
        public int CompareTo(ServiceResult other)
        {
            int result;
            result = Code.CompareTo(other.Code);
            if (0 != result)
            {
                return result;
            }

            result = Message.CompareTo(other.Message);

            return result;
        }

        #endregion IComparable&lt;ServiceResult&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(ServiceResult other)
        {
            if (null == other)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            Code = other.Code;
            Message = other.Message;

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)]
        public ServiceResultCode Code { get; set; }

        /// <summary>
        /// Human readable description for error. If error occurs in the SBC, the result 
        /// message contains the SBC and the sba message, delimiated by standard windows 
        /// newline in the form:
        /// "Sba Message" + "[Newline]" + "Sbc Message"
        /// </summary>
        [DataMember(Order = 1)]
        public string Message
        {
            get
            {
                return m_strMessage;
            }
            set
            {
                // Line breaks are removed on every write, so a message never spans lines; a null
                // value throws here.
                m_strMessage = value.Replace(Environment.NewLine, String.Empty);
            }
        }

        /// <summary>
        /// ResultObject takes no part in equality, hashing, ordering or Assign.
        /// </summary>
        [DataMember(Order = 2)]
        public object ResultObject { get; set; }

        #endregion public properties
    }
}
