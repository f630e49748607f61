using System;
using System.Reflection;
using System.Runtime.Serialization;
using Alrinor.Common;
using log4net;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    ///   Result of a log-in call.
    /// </summary>
    [DataContract(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class LogInResult : IEquatable<LogInResult>, IComparable, IComparable<LogInResult>, Alrinor.Common.IAssignable<LogInResult> 
    {
        #region data

        /// <summary>
        /// Logger named after this class, obtained once per type.
        /// </summary>
        private static ILog m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion data

        #region constructors

        /// <summary>
        /// ServiceVersion starts empty so Equals can read it; LoginUser and both service addresses
        /// start null.
        /// </summary>
        public LogInResult()
        {
            ServiceVersion = String.Empty;
            AccessToken = string.Empty;
            SlaId = String.Empty;
            SlaUrl = String.Empty;
        }

        /// <summary>
        /// ServiceVersion starts empty so Equals can read it.
        /// </summary>
        public LogInResult(string accessToken, LexUser user)
        {
            ServiceVersion = String.Empty;
            AccessToken = accessToken;
            LoginUser = user;
            SlaId = String.Empty;
            SlaUrl = String.Empty;
        }

        #endregion constructors

        #region public functions

        /// <summary>
        ///   When overriding GetHashCode(), be sure to override!=, 
        ///   ==, and Equals(type x) as well.
        /// </summary>
        /// <returns>True if both are equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as LogInResult);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            return AccessToken;
        }

        #endregion public functions

        #region IComparable&lt;LogInResult&gt; functions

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
            // Hash and order use only AccessToken, which must not be null.
            return AccessToken.GetHashCode();
        }

        public bool Equals(LogInResult other)
        {
            if (other == null)
            {
                return false;
            }

            // LoginUser, addresses and SLA fields are not part of equality.
            return AccessToken.Equals(other.AccessToken) && ServiceVersion.Equals(other.ServiceVersion);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            return CompareTo(obj as LogInResult);
        }

        public int CompareTo(LogInResult other)
        {
            return AccessToken.CompareTo(other.AccessToken);
        }

        #endregion IComparable&lt;LogInResult&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(LogInResult other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            AccessToken = other.AccessToken;
            // The user object is shared, not copied.
            LoginUser = other.LoginUser;
            DataAccessServiceUri = other.DataAccessServiceUri;
            DataExchangeServiceUri = other.DataExchangeServiceUri;
            ServiceVersion = other.ServiceVersion;
            SlaId = other.SlaId;
            SlaUrl = other.SlaUrl;

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)] public string AccessToken { get; set; }

        [DataMember(Order = 1)] public string DataAccessServiceUri { get; set; }

        [DataMember(Order = 2)] public string DataExchangeServiceUri { get; set; }

        [DataMember(Order = 3)] public LexUser LoginUser { get; set; }

        [DataMember(Order = 4)] public string ServiceVersion { get; set; }

        [DataMember(Order = 5)] public string SlaId { get; set; }

        [DataMember(Order = 6)] public string SlaUrl { get; set; }

        #endregion public properties
    }
}
