using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Net;
using System.Security;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Stores all relevant information regarding a service. It will be used in settings
    /// and palys an important role for web, wmts, wmst and other services
    /// This class is also used the serialize all service providers in the user settings.
    /// So consider the [Serializable] attribute in all ServiceServer derived classes!
    /// </summary>
    public abstract class ServiceServer : IServiceServer
    {
        #region Constants and Fields

        /// <summary>
        /// Ask any server for a token
        /// </summary>
        protected const string TokenIdentificator = "token";

        /// <summary>
        /// WebRequestTimeout with longer maxtime of 10 seconds for normal requests
        /// </summary>
        protected const int WebRequestTimeout = 10000;

        /// <summary>
        /// global logger instance
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private string address;

        private string description;

        private string feesInformation;

        /// <summary>
        /// The invariant culture and NumberStyles.Any are the defaults for parsing the server's
        /// numbers, which keeps parsing independent of the user's locale.
        /// </summary>
        private IFormatProvider formatProvider = CultureInfo.InvariantCulture;

        private bool invertAxisOrientation;

        private string name;

        private NumberStyles numberStyles = NumberStyles.Any;

        private SecureString password;

        private string title;

        private string userName;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceServer"/> class.
        /// </summary>
        /// <param name="name">The name of service server.</param>
        /// <param name="address">The address of service server.</param>
        protected ServiceServer(string name, string address) : this(name, address, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceServer"/> class.
		/// </summary>
		/// <param name="name">The name of service server.</param>
		/// <param name="address">The address of service server.</param>
		/// <param name="userName">Username for http authentication</param>
		/// <param name="password">Password for http authentication</param>
		protected ServiceServer(string name, string address, string userName, SecureString password)
		{
			this.Name = name;
			this.Address = address;
			this.UserName = userName;
			this.Password = password;

			// A credential is built only when both a user name and a password are given. Setting
			// UserName or Password later does not update NetworkCredential.
			if (!string.IsNullOrEmpty(this.UserName) && this.Password != null)
				this.NetworkCredential = new NetworkCredential(this.UserName, this.Password);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the address of service server.
        /// </summary>
        public string Address
		{
			get
			{
				return this.address;
			}

			set
			{
				this.address = value;
			}
		}

		/// <summary>
		/// Gets or sets the description of service server.
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}

			set
			{
                this.description = value;
            }
		}

		/// <summary>
		/// Gets or sets the fees information of service server.
		/// </summary>
		public string FeesInformation
		{
			get
			{
				return this.feesInformation;
			}

			set
			{
				this.feesInformation = value;
			}
		}

		public IFormatProvider FormatProvider
		{
			get
			{
				return this.formatProvider;
			}

			set
			{
				this.formatProvider = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the axis orientation should be inverted for center of pixel.
		/// </summary>
		public bool InvertAxisOrientation
		{
			get
			{
				return this.invertAxisOrientation;
			}

			set
			{
                this.invertAxisOrientation = value;
            }
		}

		/// <summary>
		/// Gets or sets the name of service server.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
                this.name = value;
            }
		}

		public NumberStyles NumberStyles
		{
			get
			{
				return this.numberStyles;
			}

			set
			{
				this.numberStyles = value;
			}
		}

		/// <summary>
		/// Gets or sets the password of service server.
		/// </summary>
		public SecureString Password
		{
			get
			{
				return this.password;
			}

			set
			{
                this.password = value;
            }
		}

		/// <summary>
		/// Gets or sets the title of service server.
		/// </summary>
		public string Title
		{
			get
			{
				return this.title;
			}

			set
			{
                this.title = value;
            }
		}

		/// <summary>
		/// Gets or sets the username of service server.
		/// </summary>
		public string UserName
		{
			get
			{
				return this.userName;
			}

			set
			{
				this.userName = value;
			}
		}

		/// <summary>
		/// Gets the version of service server.
		/// </summary>
		public abstract string Version { get; }

		/// <summary>
		/// Specifies the kind of WebFeatureInfo which should be used in this ServiceServer
		/// </summary>
		public virtual WebFeatureInfoKind WebFeatureInfoKind
		{
			get
			{
				// Derived servers override this. The base class reports Unknown.
				return WebFeatureInfoKind.Unknown;
			}
		}
		#endregion

		#region Properties

		protected NetworkCredential NetworkCredential { get; set; }

		protected string Token { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Initializes the service server.
		/// </summary>
		/// <returns><c>true</c> if the initialization succeeded; otherwise <c>false</c>.</returns>
		public abstract bool Initialize();

		/// <summary>
		/// Empty input gives null, which mirrors EncryptPassword returning null for a null or empty
		/// password, so an empty password round-trips as null. The key reads the passwords that were
		/// saved before they were protected for the current user.
		/// </summary>
		public static SecureString DecryptPassword(string encryptedString)
		{
			if (string.IsNullOrEmpty(encryptedString))
				return null;

			return (SecureString)encryptedString.Decrypt("PASSWORD_ENCRYPTION_KEY");
		}

        /// <summary>
        /// A password of length zero is stored as null rather than as encrypted empty text.
        /// </summary>
        public static string EncryptPassword(SecureString secureString)
		{
			if (secureString == null || secureString.Length <= 0)
				return null;

			return (string)secureString.Encrypt();
		}

		/// <summary>
		/// Creates the query string.
		/// <param name="address">The address.</param>
		/// <param name="parameters">The parameters.</param>
		/// In the given address may be a query ending with "?" or ending with "&"
		/// In this case the query string is just added.
		/// </summary>
		/// <returns>The query string.</returns>
		protected internal static string CreateQueryString(string address, NameValueCollection parameters)
		{
			if (string.IsNullOrEmpty(address))
				return null;

			// Without a '?', the address gets one. If it has a query that does not already end in
			// '?', an '&' is added, so an address ending in '&' ends up with "&&".
			if (!address.Contains("?"))
				address += "?";
			else if (!address.EndsWith("?"))
				address += "&";

			// The parameters are appended without URL encoding.
			return address + ServiceServer.CreateQueryString(parameters);
		}

		protected internal static string CreateQueryString(NameValueCollection parameters, bool useUrlEncode = false)
		{
			StringBuilder sb = new StringBuilder();
			string key;
            var keys = parameters.Keys;
            // Keys are read by index, so a key with several values yields its values joined by
            // commas.
            for (int index = 0; index < parameters.Count; index++)
			{
				key = keys[index];
				// Entries with an empty or null key are skipped, but the '&' check below still
				// uses the full count. A skipped last entry therefore leaves a trailing '&'.
				if (string.IsNullOrEmpty(key))
					continue;

				sb.Append(key);
				sb.Append("=");

				string val = parameters[key];
				// A null or empty value still writes "key=", so the parameter is sent with an
				// empty value.
				if (!string.IsNullOrEmpty(val))
					sb.Append(useUrlEncode ? WebUtility.UrlEncode(val) : val);

				if (index < parameters.Count - 1)
					sb.Append("&");
			}

			return sb.ToString();
		}

		protected internal string GetTokenRequest()
		{
			// With no token, the result is null rather than an empty string, so callers must check
			// for null before appending.
			if (string.IsNullOrEmpty(this.Token))
				return null;

			return ServiceServer.TokenIdentificator + "=" + this.Token;
		}

		protected internal bool TryGetToken(out string token)
		{
			token = null;

			if (string.IsNullOrEmpty(this.Address))
				return false;

			// The search matches "token" anywhere in the address, ignoring case, so a host or path
			// holding that word is also picked up. An index of 0 is rejected because a token needs
			// something before it.
			int idx = this.Address.IndexOf(ServiceServer.TokenIdentificator, StringComparison.InvariantCultureIgnoreCase);
			if (idx <= 0)
				return false;

			token = this.Address.Substring(idx + ServiceServer.TokenIdentificator.Length).TrimStart('=');
			if (string.IsNullOrEmpty(token))
				return false;

			// Only text before the first '&' is kept, so "abc&f=json" becomes "abc". An '&' at
			// position 0 is not cut.
			idx = token.IndexOf("&", StringComparison.InvariantCultureIgnoreCase);
            if (idx > 0)
				token = token.Substring(0, idx);

            return true;
		}
		#endregion
	}
}
