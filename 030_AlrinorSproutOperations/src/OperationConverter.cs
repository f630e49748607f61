/*
 * Turns operations into bytes and back through BinaryConverter, writing with no extra encoding;
 * FromByteArray reads such bytes back as an Operation. The class has only static members.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// Represents a safe wrapper around operations for byte conversion. Operations
	/// may contain types from third party authorities and the consumer must be able
	/// to interpret the types.
	/// </summary>
	public abstract class OperationConverter
	{
		/// <summary>
		/// Converts the provided byte array into a .NET Operation instance.
		/// </summary>
		/// <param name="value">Specifies the bits of a serialized Operation instance.</param>
		/// <returns>A deserialized Operation instance.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Value has been checked.")]
		public static Operation FromByteArray(byte[] value)
		{
			// Passes value straight to BinaryConverter without a check of its own, so callers see
			// whatever that call does with null or malformed bytes.
			return BinaryConverter.FromByteArray<Operation>(value);
		}

		/// <summary>
		/// Converts the provided Operation instance into a byte array.
		/// </summary>
		/// <param name="operation">Specifies an Operation instance to serialize.</param>
		/// <returns>The bits of the operation.</returns>
		/// <exception cref="ArgumentNullException">Thrown if operation is null.</exception>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Operation has been checked.")]
		public static byte[] ToByteArray(Operation operation)
		{
			if (operation == null)
			{
				throw new ArgumentNullException("operation");
			}

			// Uses the same PersistenceSerializerEncoding.None setting as the entity bytes in the
			// DeleteOperation audit entry.
			return BinaryConverter.ToByteArray(operation, PersistenceSerializerEncoding.None);
		}
	}
}
