namespace Alrinor.Sprout.Geomatics.Geospatial.Esri
{
	#region Namespaces

	using global::Esri.ArcGISRuntime.Security;
	using System;
	using System.Security;

	#endregion Namespaces

	/// <summary>
	/// The esri server.
	/// </summary>
	public abstract class ArcGISServiceServer : ServiceServer
	{
		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="ArcGISServiceServer" /> class.</summary>
		/// <param name="name">The name. If no string is provided, then the server name will be derived from the address.</param>
		/// <param name="address">The URI of the ArcGIS resource.</param>
		/// <param name="userName">An optional username for authentication.</param>
		/// <param name="password">An optional password for authentication.</param>
		protected ArcGISServiceServer(string name, string address, string userName, SecureString password)
			: base(name, address, userName, password)
		{
			// Handle private API from ArcGIS server
			if (this.TryGetToken(out string token))
			{
				// The address is trimmed only after a token is obtained, so servers without a
				// token keep their query string.
				this.Token = token;

				// Cut the query string from the address.
				string[] addressArray = this.Address.Split('?');
				// Split('?') returns the whole address as its only element when there is no '?',
				// so the address is only rewritten when a query string was present; anything after
				// a second '?' is dropped too.
				if (addressArray.Length > 1)
				{
					this.Address = addressArray[0];
				}
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>Gets the version.</summary>
		public override string Version => string.Empty;

		/// <summary>Gets or sets the ArcGIS credential.</summary>
		protected internal Credential ArcGISCredential { get; set; }

		#endregion Properties
	}
}
