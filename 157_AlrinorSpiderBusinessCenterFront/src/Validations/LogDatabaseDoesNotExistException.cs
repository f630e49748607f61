using System;

namespace Alrinor.Spider.BusinessCenter.Frontend.Validations
{
	/// <summary>
	/// The server fault whose code is this class's name: the log database is missing.
	/// </summary>
	public class LogDatabaseDoesNotExistException : Exception
	{
	}
}
