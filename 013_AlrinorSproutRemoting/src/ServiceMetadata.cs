using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
	/// <summary>
	/// Represents metadata about a service contract.
	/// </summary>
	[Serializable]
	public sealed partial class ServiceMetadata
	{
		/// <summary>
		/// The name of the contract.
		/// </summary>
		[DataMember(Name = "n")]
		private readonly string contractName;

		/// <summary>
		/// The type of the contract.
		/// </summary>
		[DataMember(Name = "t")]
		private readonly string contractType;

		/// <summary>
		/// The service (contract) id.
		/// </summary>
		[DataMember(Name = "i")]
		private readonly Guid id;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceMetadata"/> class.
		/// </summary>
		/// <param name="id">The service (contract) id.</param>
		/// <param name="contractName">Name of the contract.</param>
		/// <param name="contractType">Type of the contract.</param>
		public ServiceMetadata(Guid id, string contractName, string contractType)
		{
			// An empty id is rejected because equality and hashing rest only on the id, so every
			// empty-id contract would compare equal.
			if (id == Guid.Empty)
			{
			    throw new ArgumentNullException(StringExtension.Get(970));
			}

			// The name must be non-empty since ToString returns it directly as the readable form
			// of the contract.
			if (string.IsNullOrEmpty(contractName))
			{
				throw new ArgumentNullException(StringExtension.Get(971));
			}

			// The type may be an empty string but not null; only null is refused here.
			if (contractType == null)
			{
				throw new ArgumentNullException(StringExtension.Get(945));
			}

			this.contractName = contractName;
			this.contractType = contractType;
			this.id = id;
		}

		/// <summary>
		/// Gets the name of the contract.
		/// </summary>
		/// <value>The name of the contract.</value>
		public string ContractName
		{
			get { return this.contractName; }
		}

		/// <summary>
		/// Gets the type of the contract.
		/// </summary>
		/// <value>The type of the contract.</value>
		public string ContractType
		{
			get { return this.contractType; }
		}

		/// <summary>
		/// Gets the service (contract) unique id.
		/// </summary>
		/// <value>The unique id.</value>
		public Guid Id
		{
			get { return this.id; }
		}

		/// <summary>
		/// Creates the metadata for an interface.
		/// </summary>
		/// <typeparam name="T">The type the service metadata is created.</typeparam>
		/// <returns>
		/// Metadata for a contract.
		/// </returns>
		/// <exception cref="ArgumentException">Type <paramref name="T"/> is not a WCF service interface.</exception>
		public static ServiceMetadata Create<T>() where T : class
		{
			// Only attributes declared directly on T are read (inherit is false), so an interface
			// inheriting a contract attribute from a base does not qualify.
			ServiceContractAttribute contract =
			    typeof(T).GetCustomAttributes(false).OfType<ServiceContractAttribute>().FirstOrDefault();

			if (contract == null)
			{
			    throw new ArgumentException(string.Format(StringExtension.Get(120), typeof(T)));
			}

			// The attribute's IID becomes the contract id, so two interfaces sharing an IID
			// compare equal.
			return Create<T>(contract.IID);
		}

		/// <summary>
		/// Creates the metadata for a type.
		/// </summary>
		/// <typeparam name="T">The type of the service.</typeparam>
		/// <param name="id">The service id.</param>
		/// <returns>
		/// Metadata for a contract.
		/// </returns>
		public static ServiceMetadata Create<T>(Guid id)
		{
			return new ServiceMetadata(id, typeof(T));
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
			ServiceMetadata endpointMd = obj as ServiceMetadata;

		    // Two metadata instances are equal when their ids match, even if name or type differ.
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
			// Hash uses the id alone, matching Equals, so instances equal by id land in the same
			// bucket.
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
			return this.ContractName;
		}
	}
}
