// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
	/// <summary>
	///   Provides a hook by which external logic can determine if execution  of an operation should continue after feedback has been provided.
	/// </summary>
	/// <remarks>
	///   <para>
	///     Clients should be sure to register any feedback sources  before waiting for or processing anything that relies on  an operation being able to continue, lest it be unexpectedly  canceled on the registration of a feedback source.
	///   </para>
	/// </remarks>
	public interface IFeedbackSource
	{
		/// <summary>
		/// Returning false asks that this operation not continue after feedback, so a source
		/// decides whether a run carries on.
		/// </summary>
		bool ContinueExecution(Operation operation);
	}
}
