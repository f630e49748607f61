// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
	/// <summary>
	///   Represents the outcome of a client's processing of an operation's  feedback
	/// </summary>
	public enum FeedbackState
	{
		/// <summary>
		///   No exceptional handling of the feedback took place, and the operation can continue
		/// </summary>
		Continue,

		/// <summary>
		///   The feedback said that the operation should be canceled, and the consumer agreed
		/// </summary>
		Cancel,

		/// <summary>
		///   The consumer changed one or more values of the presented feedback
		/// </summary>
		UpdateValue,

		// Names that 097 (Alrinor.Sprout.Windows.Components) uses.
		Accepted,
		Rejected
	}
}
