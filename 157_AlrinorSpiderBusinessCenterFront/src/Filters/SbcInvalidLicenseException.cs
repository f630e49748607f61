using System;

namespace Alrinor.Spider.BusinessCenter.Frontend.Filters
{
	/// <summary>
	/// Thrown when the licence check of the installation fails for a signed-in user.
	/// </summary>
	public class SbcInvalidLicenseException : Exception
	{
		public SbcInvalidLicenseException() : base("Invalid license")
		{
		}
	}
}
