using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Persistence
{
	// Summary:
	//     Determines if and when operation notifications are provided.
	[Flags]
	public enum OperationNotificationOptions
	{
		/// <summary>
		/// These are flags and may be combined. For example, OnFailure | OnCanceled has the value
		/// 10.
		/// </summary>
		None = 0,
		//
		// Summary:
		//     Notify always.
		Always = 1,
		//
		// Summary:
		//     Notify on failure.
		OnFailure = 2,
		//
		// Summary:
		//     Notify on success.
		OnSuccess = 4,
		//
		// Summary:
		//     Notify on canceled.
		OnCanceled = 8,
	}
}
