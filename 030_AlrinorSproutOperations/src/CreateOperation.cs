using System;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Model;


namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// Represents a create operation in persisted as consequence transactional.
	/// </summary>
	[Serializable]
	public abstract class CreateOperation : Operation
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CreateOperation"/> class.
		/// </summary>
		/// <param name="operationContext">The operation context.</param>
		protected CreateOperation(OperationContext operationContext)
			: base(operationContext)
		{
		}
	}
}
