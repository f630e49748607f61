using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
	/// <summary>
	/// Represents an WCF endpoint address.
	/// </summary>
	[Serializable]
	public sealed class ServiceEndpoint
	{
		/// <summary>
		/// The address.
		/// </summary>
		[DataMember(Name = "e")]
		private readonly string endpoint;

		/// <summary>
		/// The endpoint instance id.
		/// </summary>
		[DataMember(Name = "i")]
		private readonly Guid id;

		/// <summary>
		/// The server the endpoint is from.
		/// </summary>
		[DataMember(Name = "s")]
		private readonly string server;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceEndpoint"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="server">The server.</param>
		/// <param name="endpoint">The endpoint address.</param>
		public ServiceEndpoint(Guid id, string server, string endpoint)
		{
			// Empty ids are refused because equality and hashing rest on the id alone.
			if (id == Guid.Empty)
			{
			    throw new ArgumentNullException(StringExtension.Get(970));
			}

			this.id = id;
			this.server = server;
			this.endpoint = endpoint;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceEndpoint"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="server">The server.</param>
		/// <param name="endpoint">The endpoint address.</param>
		public ServiceEndpoint(string id, string server, string endpoint)
		{
			// Guid.Parse throws FormatException for text that is not a GUID, so only null or empty
			// input gets ArgumentNullException.
			if (string.IsNullOrEmpty(id))
			{
			    throw new ArgumentNullException(StringExtension.Get(970));
			}

			this.id = Guid.Parse(id);

			// A well-formed all-zero GUID string parses without error, so it is rejected
			// separately.
			if (this.id == Guid.Empty)
			{
			    throw new ArgumentNullException(StringExtension.Get(970));
			}

			this.server = server;
			this.endpoint = endpoint;
		}

		/// <summary>
		/// Gets the address.
		/// </summary>
		public string Endpoint
		{
			get { return this.endpoint; }
		}

		/// <summary>
		/// Gets the service id.
		/// </summary>
		public Guid Id
		{
			get { return this.id; }
		}

		/// <summary>
		/// Gets the server.
		/// </summary>
		public string Server
		{
			get { return this.server; }
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		/// true if the specified object is equal to the current object; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
		    ServiceEndpoint endpointMd = obj as ServiceEndpoint;

		    // Endpoints are equal by id alone; server and address text are ignored, so the same id
		    // on a different server still compares equal.
		    return endpointMd != null
		        ? object.Equals(this.Id, endpointMd.Id)
		        : false;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			Guid id = this.Id;
			return id.GetHashCode();
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the current <see cref="object"/>.
		/// </returns>
		public override string ToString()
		{
			// With no address, the server name stands alone, falling back to the same placeholder
			// text used below when the server is also missing.
			if (string.IsNullOrEmpty(this.Endpoint))
			{
			    return string.IsNullOrEmpty(this.Server) ? StringExtension.Get(768) : this.Server;
			}
			    
			// Server and address are formatted with the invariant culture so the text is the same
			// on every machine.
			return string.Format(CultureInfo.InvariantCulture, StringExtension.Get(981), string.IsNullOrEmpty(this.Server) ? StringExtension.Get(768) : this.Server, this.Endpoint);
		}
	}
}
