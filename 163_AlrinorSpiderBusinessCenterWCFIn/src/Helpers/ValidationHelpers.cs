/*
 * Flag enums for e-mail, password and username validation results; each error is a distinct power
 * of two so several combine into one value, and None means no error.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Helpers
{
	[Flags]
	public enum EmailValidationErrors
	{
		None = 0,
		Required = 1,
		MaxLengthExceeded = 2,
		InvalidFormat = 4
	}

	[Flags]
	public enum PasswordValidationErrors
	{
		None = 0,
		Required = 1,
		MaxLengthExceeded = 2,
		RequiresUsername = 4
	}

	[Flags]
	public enum UsernameValidationErrors
	{
		None = 0,
		Required = 1,
		MaxLengthExceeded = 2,
		InvalidCharacters = 4,
		NotUnique = 8
	}
}
