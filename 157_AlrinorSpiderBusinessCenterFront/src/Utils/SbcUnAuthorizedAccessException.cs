using System;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	/// <summary>
	/// Thrown when the signed-in user may not open the requested page.
	/// </summary>
	public class SbcUnAuthorizedAccessException : Exception
	{
		public SbcUnAuthorizedAccessException() : base("Unauthorized access")
		{
		}
	}
}
