using System;
using System.Globalization;
using Alrinor.Sprout.Windows.Controls.Telerik.Properties;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
	/// <summary>
	/// Contains message and result of a <see cref="UserFeedbackKind"/>, which can be used to determine how the user reacted.
	/// </summary>
	public sealed class UserFeedbackResult
	{
		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="userFeedbackKind">The <see cref="UserFeedbackKind"/>.</param>
		/// <param name="message">The message.</param>
		public UserFeedbackResult(UserFeedbackKind userFeedbackKind, string message)
		{
			// An empty message is rejected like null, so every instance always carries a non-empty
			// message.
			if (string.IsNullOrEmpty(message))
			{
				throw new ArgumentNullException("message");
			}

			// Result stays null here and can only be set from inside this assembly, so null means
			// the user has not answered yet.
			Kind = userFeedbackKind;
			Message = message;
		}

		/// <summary>
		/// Gets the <see cref="UserFeedbackKind"/>.
		/// </summary>
		public UserFeedbackKind Kind { get; }

		/// <summary>
		/// Gets the message.
		/// </summary>
		public string Message { get; }

		/// <summary>
		/// Gets the result, it can either be true or false.
		/// </summary>
		public bool? Result { get; internal set; }

		/// <summary>
		/// Creates a new instance of message <see cref="UserFeedbackKind.AskForDelete"/>.
		/// </summary>
		/// <param name="completePath">The complete file path, which is asked for delete - <b>not null!</b></param>
		/// <returns>The new instance.</returns>
		internal static UserFeedbackResult CreateAskForDelete(string completePath)
		{
			if (completePath == null)
			{
				throw new ArgumentNullException("completePath");
			}

			// The path fills {0} in the localized template, e.g. C:\a.txt gives "Do you really
			// want to delete C:\a.txt?".
			return new UserFeedbackResult(
				UserFeedbackKind.AskForDelete,
				string.Format(
					CultureInfo.InvariantCulture,
					Resources.FileSystemTree_AskForDelete,
					completePath));
		}

		/// <summary>
		/// Creates a new instance of message <see cref="UserFeedbackKind.AskForOverwrite"/>.
		/// </summary>
		/// <param name="completePath">The complete file path, which is asked for overwrite - <b>not null!</b></param>
		/// <returns>The new instance.</returns>
		internal static UserFeedbackResult CreateAskForOverride(string completePath)
		{
			if (completePath == null)
			{
				throw new ArgumentNullException("completePath");
			}

			// This returns the AskForOverwrite kind, with the path filling {0} in the "already
			// exists" template.
			return new UserFeedbackResult(
				UserFeedbackKind.AskForOverwrite,
				string.Format(
					CultureInfo.InvariantCulture,
					Resources.UserFeedbackEventArgs_The_filename__0__already_exists,
					completePath));
		}

		/// <summary>
		/// Creates a new instance of message <see cref="UserFeedbackKind.ErrorWithoutException"/>.
		/// </summary>
		/// <param name="message">The error message, i.e. the exception message.</param>
		/// <returns>The new instance.</returns>
		internal static UserFeedbackResult CreateError(string message)
		{
			// This check stops only null; an empty message passes it and is rejected by the
			// constructor instead.
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			return new UserFeedbackResult(UserFeedbackKind.ErrorWithoutException, message);
		}

		/// <summary>
		/// Creates a new instance of message <see cref="UserFeedbackKind.Error"/>.
		/// </summary>
		/// <param name="exception">The exception from that the message should be taken.</param>
		/// <returns>The new instance.</returns>
		internal static UserFeedbackResult CreateException(Exception exception)
		{
			if (exception == null)
			{
				throw new ArgumentNullException(nameof(exception));
			}

			// Only the exception's message is kept. The exception object itself is not stored.
			return new UserFeedbackResult(UserFeedbackKind.Error, exception.Message);
		}

		/// <summary>
		/// Returns a new instance of <see cref="UserFeedbackEventArgs"/> encapsulating this instance.
		/// </summary>
		/// <returns>A new instance of <see cref="UserFeedbackEventArgs"/>.</returns>
		internal UserFeedbackEventArgs GetUserFeedbackEventArgs()
		{
			// Each call returns a new wrapper around this same instance.
			return new UserFeedbackEventArgs(this);
		}
	}
}
