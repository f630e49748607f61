// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
	/// <summary>
	///   Represents the state of execution of an <see cref="Operation" />.
	/// </summary>
	public enum OperationState
	{
		/// <summary>
		///   Indicates that an operation has been created, but the <see cref="Operation.Prepare" />
		///   method has yet to be called.
		/// </summary>
		Created,

		/// <summary>
		///   Indicates that an operation is in the process of resetting.
		/// </summary>
		Resetting,

		/// <summary>
		///   Indicates that an operation has successfully reset, and the <see cref="Operation.Prepare" />
		///   method can be called again.
		/// </summary>
		Reset,

		/// <summary>
		///   Indicates that an operation is in the process of preparing.
		/// </summary>
		Preparing,

		/// <summary>
		///   Indicates that an operation has successfully prepared, and the <see cref="Operation.Execute" />
		///   method can be called.
		/// </summary>
		Prepared,

		/// <summary>
		///   Indicates that an operation is in the process of executing.
		/// </summary>
		Executing,

		/// <summary>
		///   Indicates that an operation has successfully executed, and the <see cref="Operation.Reset" />
		///   method can be called if needed. If the operation requires finalization, the <see
		///    cref="Operation.Finalize" /> method should be called after execution and before calling the
		///    <see
		///    cref="Operation.Reset" />
		///    method.
		/// </summary>
		Executed,

		/// <summary>
		///   Indicates that an operation is in the process of finalizing.
		/// </summary>
		Finalizing,

		/// <summary>
		///   Indicates that an operation has successfully finalized.
		/// </summary>
		Finalized,

		/// <summary>
		///   Indicates that an operation has failed due to an exception.
		/// </summary>
		Failed,

		/// <summary>
		///   Indicates that an operation was canceled and did not complete.
		/// </summary>
		Canceled,
		Confirming,
		// Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
		DoneNoSave
	}
}
