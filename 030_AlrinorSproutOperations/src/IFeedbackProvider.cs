using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Operations
{
	/// <summary>
	///   Provides an entry point for those external source of  feedback that are specific to a particular domain instance. The  current <see cref="IDomainContainer" /> will provide available  implementations for any particular domain at a given time during the application's  execution.
	/// </summary>
	public interface IFeedbackProvider
	{
		/// <summary>
		/// Receives the operation's current state together with the feedback items gathered for it.
		/// </summary>
		void GetFeedback(OperationState state, IEnumerable<Feedback> feedbacks);
	}
}
