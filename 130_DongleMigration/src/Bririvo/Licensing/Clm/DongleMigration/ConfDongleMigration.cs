using System;
using System.Text;

namespace Bririvo.Licensing.Clm.DongleMigration
{
    /// <summary>
    /// Web service settings: two service addresses, a credential string, a request timeout and a
    /// proxy description. Every field takes part in ordering, equality and the hash.
    /// </summary>
    public sealed class ConfDongleMigration : ICloneable, IComparable<ConfDongleMigration>
    {
        private string _urlSpecDongleMigration;
        private string _urlSAPServices;
        private string _serviceCredential;
        /// <summary>
        /// In milliseconds; the constructor sets 20000 (20 s). The setter accepts any int,
        /// including zero and negative values.
        /// </summary>
        private int _requestTimeout;
        private string _proxy;

        /// <summary>
        /// This is an url to get a XML Web Service, 
        /// where a XML Web service is a software system designed to support interoperable 
        /// machine-to-machine interaction over a network.
        /// This method return spec file for dongle migration which will replace
        /// the one located in Dongle Reader/Writer device
        /// </summary>
        public string UrlSpecDongleMigration
        {
            get
            {
                string _urlSpecDongleMigration = this._urlSpecDongleMigration;
                return _urlSpecDongleMigration;
            }
            set
            {
                this._urlSpecDongleMigration = value;
            }
        }

        /// <summary>
        /// This is an url to get a XML Web Service, 
        /// where a XML Web service is a software system designed to support interoperable 
        /// machine-to-machine interaction over a network.
        /// This url will use when a spec dongle migration is not found in Dongle Reader / Writer device, and in
        /// the url is not found as well
        /// </summary>
        public string UrlSAPServices
        {
            get
            {
                string _urlSAPServices = this._urlSAPServices;
                return _urlSAPServices;
            }
            set
            {
                this._urlSAPServices = value;
            }
        }

        /// <summary>
        /// service credential password, anonymous, or credential user and password
        /// </summary>
        public string ServiceCredential
        {
            get
            {
                string _serviceCredential = this._serviceCredential;
                return _serviceCredential;
            }
            set
            {
                this._serviceCredential = value;
            }
        }

        /// <summary>
        /// This is a request timeout in ms, 20000 ms (20 s)
        /// </summary>
        public int RequestTimeout
        {
            get
            {
                int _requestTimeout = this._requestTimeout;
                return _requestTimeout;
            }
            set
            {
                this._requestTimeout = value;
            }
        }

        /// <summary>
        /// The default proxy format: "[scheme://]proxyname:portnumber;username;password;domain"
        /// where "scheme" is not really tested by SL but it is recommended to remain 'http' rather than https, socks, etc.,
        /// otherwise connection must be diverted to proxy's FQDN
        /// </summary>
        public string Proxy
        {
            get
            {
                string _proxy = this._proxy;
                return _proxy;
            }
            set
            {
                this._proxy = value;
            }
        }

        /// <summary>
        /// A value indicating whether proxy authentication is to be used, by checking username field value
        /// with the following: tokens size is more than 3  on string splitted with ';' character
        /// </summary>
        public bool ProxyAuthentication
        {
            get
            {
                string[] tokens = null;

                // A null or empty proxy string always means no authentication.
                if (!string.IsNullOrEmpty(this._proxy))
                {
                    // Four or more ';'-separated parts count as having a user name, e.g.
                    // "host:8080;user;pw;dom" gives 4 (true) and "host:8080" gives 1 (false).
                    // "host:8080;;;" also gives 4, so empty parts still count.
                    tokens = this._proxy.Split(new char[] { ';' });
                    // Split never returns null, so the null check never changes the result.
                    bool retVal = (tokens != null && tokens.Length >= 4);
                    return retVal;
                }

                return false;
            }
        }

        /// <summary>
        /// Initializes a new instance of the ConfDongleMigration class
        /// </summary>
        public ConfDongleMigration()
        {
            // The default timeout of 20000 ms applies until the setter changes it.
            this._requestTimeout = 20000;
        }

        /// <summary>
        /// return the content of SL
        /// </summary>
        /// <returns></returns>
        public sealed override string ToString()
        {
            StringBuilder _sb = null;

            _sb = new StringBuilder();
            string _urlSpecDongleMigration = this._urlSpecDongleMigration;
            _sb.Append("UrlSpecDongleMigration=" + _urlSpecDongleMigration);
            string _urlSAPServices = this._urlSAPServices;
            _sb.Append(", UrlSAPServices=" + _urlSAPServices);
            string _credentials = this._serviceCredential;
            // The credential string is written as is, so anything logged from ToString contains it
            // in clear text.
            _sb.Append(", ServiceCredential=" + _credentials);
            int _requestTimeout = this._requestTimeout;
            _sb.Append(", RequestTimeout=" + _requestTimeout);
            string _proxy = this._proxy;
            _sb.Append(", Proxy=" + _proxy);

            string _retVal = _sb.ToString();
            return _retVal;

        }

        /// <summary>
        /// Creates a new ConfiDongleMigration object that is a copy of the current ConfDongleMigration object.
        /// </summary>
        /// <returns>A new object that is a copy of this ConfDongleMigration.</returns>
        public object Clone()
        {
            ConfDongleMigration item = null;
            object retVal;

            // Strings are immutable, so copying the references makes an independent copy.
            item = new ConfDongleMigration();
            string urlSpecDongleMigration = this._urlSpecDongleMigration;
            item._urlSpecDongleMigration = urlSpecDongleMigration;
            string urlSAPServices = this._urlSAPServices;
            item._urlSAPServices = urlSAPServices;
            string serviceCredential = this._serviceCredential;
            item._serviceCredential = serviceCredential;
            int requestTimeout = this._requestTimeout;
            item._requestTimeout = requestTimeout;
            string proxy = this._proxy;
            item._proxy = proxy;
            retVal = item;
            return retVal;

        }

        /// <summary>
        /// Compares two product value.
        /// </summary>
        /// <param name="objA">Product A</param>
        /// <param name="objB">Product B</param>
        /// <returns>
        /// Less than zero if objA is less than objB.
        /// Zero if objA equals objB.
        /// Greater than zero if objA is greater than objB.
        /// </returns>
        public static int Compare(ConfDongleMigration objA, ConfDongleMigration objB)
        {
            if (ReferenceEquals(objA, null))
            {
                if (ReferenceEquals(objB, null))
                {
                    return 0;
                }

                return -1;
            }

            if (ReferenceEquals(objB, null))
            {
                return 1;
            }

            return objA.CompareTo(objB);
        }

        /// <summary>
        /// compare two objects and return an integer that indicates their relationship
        /// </summary>
        /// <param name="other">ConfDongleMigration object to compare</param>
        /// <returns>value indicates their relationship:
        /// zero if the objects are equal, 
        /// less than zero if 'objA' is less than 'objB', 
        /// greater than zero if 'objA' is greater than 'objB'
        /// </returns>
        /// <exception cref="System.ArgumentNullException">raised if parameter 'other' is null</exception>
        public int CompareTo(ConfDongleMigration other)
        {
            if (ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }

            int differencer;

            string otherProxy;
            int otherRequestTimeout;
            string otherServiceCredential;
            string otherUrlSAPServices;
            string otherUrlSpecDongleMigration;

            otherUrlSpecDongleMigration = other._urlSpecDongleMigration;
            // The URLs and credential are compared case-sensitively (Ordinal), unlike the
            // case-insensitive ids in the entity classes. Null sorts before any string.
            differencer = String.Compare(this._urlSpecDongleMigration, otherUrlSpecDongleMigration, StringComparison.Ordinal);
            if (differencer != 0)
            {
                return differencer;
            }

            otherUrlSAPServices = other._urlSAPServices;
            differencer = String.Compare(this._urlSAPServices, otherUrlSAPServices, StringComparison.Ordinal);
            if (differencer != 0)
            {
                return differencer;
            }

            otherServiceCredential = other._serviceCredential;
            differencer = String.Compare(this._serviceCredential, otherServiceCredential, StringComparison.Ordinal);
            if (differencer != 0)
            {
                return differencer;
            }

            otherRequestTimeout = other._requestTimeout;
            // Subtracting can overflow for timeouts of opposite sign far apart, e.g. int.MinValue
            // minus 1 wraps to a positive value and reverses the order.
            differencer = this._requestTimeout - otherRequestTimeout;
            if (differencer != 0)
            {
                return differencer;
            }

            otherProxy = other._proxy;
            differencer = String.Compare(this._proxy, otherProxy, StringComparison.Ordinal);
            // Proxy is compared last, so its result is returned whatever it is.
            return differencer;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public sealed override bool Equals(object obj)
        {
            // An exact type check; equality is CompareTo returning 0 across all five fields.
            if (obj == null || obj.GetType() != typeof(ConfDongleMigration))
            {
                return false;
            }

            bool equalCheck = this.CompareTo(obj as ConfDongleMigration) == 0;
            return equalCheck;
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>
        /// A hash code for the current instance.
        /// </returns>
        public sealed override int GetHashCode()
        {
            int hash = 0;

            if (this._urlSpecDongleMigration != null)
            {
                hash ^= this._urlSpecDongleMigration.GetHashCode();
            }

            if (this._urlSAPServices != null)
            {
                hash ^= this._urlSAPServices.GetHashCode();
            }

            if (this._serviceCredential != null)
            {
                hash ^= this._serviceCredential.GetHashCode();
            }

            int requestTimeout = this._requestTimeout;
            // The timeout is always hashed, while null strings are skipped, which matches their
            // being treated as equal.
            hash ^= requestTimeout.GetHashCode();
            if (this._proxy != null)
            {
                hash ^= this._proxy.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Gets a value indicating whether objects are equal
        /// </summary>
        /// <param name="o1">left value to compare</param>
        /// <param name="o2">right value to compare</param>
        /// <returns>true if they are equal</returns>
        public static bool operator ==(ConfDongleMigration o1, ConfDongleMigration o2)
        {
            if (ReferenceEquals(o1, o2))
            {
                return true;
            }

            if ((object)o1 == null || (object)o2 == null)
            {
                return false;
            }

            return o1.Equals(o2);
        }

        /// <summary>
        /// Gets a value indicating whether objects are unequal
        /// </summary>
        /// <param name="o1">left value to compare</param>
        /// <param name="o2">right value to compare</param>
        /// <returns>true if they are unequal</returns>
        public static bool operator !=(ConfDongleMigration o1, ConfDongleMigration o2)
        {
            if (ReferenceEquals(o1, o2))
            {
                return false;
            }

            if ((object)o1 == null || (object)o2 == null)
            {
                return true;
            }

            return !o1.Equals(o2);
        }

        /// <summary>
        /// Gets a value indicating whether left object is 'less' than right
        /// </summary>
        /// <param name="o1">left object to compare</param>
        /// <param name="o2">right object to compare</param>
        /// <returns>true if left value is 'less' than right</returns>
        public static bool operator <(ConfDongleMigration o1, ConfDongleMigration o2)
        {
            // A null left operand gives false; a null right operand throws ArgumentNullException
            // in CompareTo.
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        /// <summary>
        /// Gets a value indicating whether left object is 'greater' than right
        /// </summary>
        /// <param name="o1">left object to compare</param>
        /// <param name="o2">right object to compare</param>
        /// <returns>true if left value is 'greater' than right</returns>
        public static bool operator >(ConfDongleMigration o1, ConfDongleMigration o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }      
    }
}
