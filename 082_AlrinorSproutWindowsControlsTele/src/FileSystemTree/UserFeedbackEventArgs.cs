using System;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	/// <summary>
	/// Hands a <see cref="UserFeedbackResult"/> to the listener that asks the user; the answer set on
	/// <see cref="Result"/> is written back to the wrapped result.
	/// </summary>
	public sealed class UserFeedbackEventArgs : EventArgs
	{
		private readonly UserFeedbackResult userFeedbackResult;

		internal UserFeedbackEventArgs(UserFeedbackResult userFeedbackResult)
		{
			this.userFeedbackResult = userFeedbackResult;
		}

		public UserFeedbackKind Kind => this.userFeedbackResult.Kind;

		public string Message => this.userFeedbackResult.Message;

		public bool? Result
		{
			get => this.userFeedbackResult.Result;
			set => this.userFeedbackResult.Result = value;
		}
	}
}
