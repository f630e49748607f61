using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
	/// <summary>
	/// Represents the identity of a service instance, a structure combining
	/// <see cref="ServiceAddress"/> with the unique id of the service instance.
	/// </summary>
	[Serializable]
	public sealed class ServiceIdentity
	{
		/// <summary>
		/// The address.
		/// </summary>
		[DataMember(Name = "a")]
		private readonly ServiceAddress address;

		/// <summary>
		/// The service instance id.
		/// </summary>
		[DataMember(Name = "i")]
		private readonly Guid instanceId;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceIdentity"/> class.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="instanceId">The service instance id.</param>
		public ServiceIdentity(ServiceAddress address, Guid instanceId)
		{
			if (address == null)
			{
				// The instance id is not checked, so Guid.Empty is accepted and ToString treats it
				// as no instance.
				throw new ArgumentNullException("address");
			}

			this.address = address;
			this.instanceId = instanceId;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceIdentity"/> class.
		/// </summary>
		/// <param name="serviceMetadata">The service metadata.</param>
		/// <param name="instanceId">The server instance id.</param>
		public ServiceIdentity(ServiceMetadata serviceMetadata, Guid instanceId)
		{
			if (serviceMetadata == null)
			{
			    throw new ArgumentNullException(StringExtension.Get(0));
			}

			// Wraps the metadata in an address with no endpoint; ServiceAddress rejects null
			// metadata too, so the check above only changes the reported parameter name.
			this.address = new ServiceAddress(serviceMetadata, null);
			this.instanceId = instanceId;
		}

		/// <summary>
		/// Gets the address.
		/// </summary>
		public ServiceAddress Address
		{
			get { return this.address; }
		}

		/// <summary>
		/// Gets instance id of the server.
		/// </summary>
		public Guid InstanceId
		{
			get { return this.instanceId; }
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
			ServiceIdentity ep = obj as ServiceIdentity;

		    // Instance ids are compared first as a cheap filter before comparing the addresses.
		    return ep != null && (this.InstanceId == ep.InstanceId)
		        ? object.Equals(this.Address, ep.Address)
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
			Guid id = this.InstanceId;
			// The address contributes 17 times its hash, so identities with the same instance id
			// but different addresses spread across buckets.
			return id.GetHashCode() + (this.Address != null ? 17 * this.Address.GetHashCode() : 0);
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current <see cref="object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the current <see cref="object"/>.
		/// </returns>
		public override string ToString()
		{
			// An empty instance id prints just the address; Address is never null here because
			// both constructors set it.
			if (this.InstanceId == Guid.Empty)
			{
			    return this.Address.ToString();
			}

            return string.Format(CultureInfo.InvariantCulture, StringExtension.Get(977), this.Address, this.InstanceId);
		}
	}
}
