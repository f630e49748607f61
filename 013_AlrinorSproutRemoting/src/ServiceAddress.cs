using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
	/// <summary>
	/// Represents the address of service, a structure combining <see cref="ServiceMetadata"/> and <see cref="ServiceEndpoint"/>.
	/// </summary>
	[Serializable]
	public sealed class ServiceAddress
	{
		/// <summary>
		/// The endpoint.
		/// </summary>
		[DataMember(Name = "e")]
		private readonly ServiceEndpoint endpoint;

		/// <summary>
		/// The contract.
		/// </summary>
		[DataMember(Name = "m")]
		private readonly ServiceMetadata metadata;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceAddress"/> class.
		/// </summary>
		/// <param name="metadata">The service metadata.</param>
		/// <param name="endpoint">The service endpoint address.</param>
		public ServiceAddress(ServiceMetadata metadata, ServiceEndpoint endpoint)
		{
			// Metadata is required, but a null endpoint is allowed and means an address not bound
			// to any endpoint.
			if (metadata == null)
			{
				throw new ArgumentNullException(StringExtension.Get(978));
			}

			this.metadata = metadata;
			this.endpoint = endpoint;
		}

		/// <summary>
		/// Gets the endpoint.
		/// </summary>
		public ServiceEndpoint Endpoint
		{
			get { return this.endpoint; }
		}

		/// <summary>
		/// Gets the service metadata.
		/// </summary>
		public ServiceMetadata Metadata
		{
			get { return this.metadata; }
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
			ServiceAddress endpointMd = obj as ServiceAddress;

			// Both endpoint and metadata must match; two null endpoints count as equal through
			// object.Equals.
			return endpointMd != null
				&& object.Equals(this.Endpoint, endpointMd.Endpoint)
				? object.Equals(this.Metadata, endpointMd.Metadata)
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
			// Metadata is weighted by 17 so swapping hash contributions between the two parts does
			// not cancel out, e.g. endpoint hash 3 with metadata hash 5 gives 88, not 8.
			return (this.Endpoint == null ? 0 : this.Endpoint.GetHashCode()) + (this.Metadata == null ? 0 : 17 * this.Metadata.GetHashCode());
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the current <see cref="object"/>.
		/// </returns>
		public override string ToString()
		{
			// A null endpoint uses the shorter format with the metadata alone, as the other format
			// would show an empty slot.
			if (this.Endpoint == null)
			{
				return string.Format(CultureInfo.InvariantCulture, StringExtension.Get(979), this.Metadata);
			}

			return string.Format(CultureInfo.InvariantCulture, StringExtension.Get(980), this.Metadata, this.Endpoint);
		}
	}
}
