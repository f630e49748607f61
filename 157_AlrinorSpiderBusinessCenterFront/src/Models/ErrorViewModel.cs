using System;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// What the error page shows: the kind of error, told by the exception where there is one,
	/// and the path that failed.
	/// </summary>
	public sealed class ErrorViewModel
	{
		public ErrorViewModel(Exception error, string path)
		{
			Error = error;
			Path = path;
			ErrorType = error switch
			{
				SbcUnAuthorizedAccessException _ => ErrorType.UnauthorizedAccess,
				UnauthorizedAccessException _ => ErrorType.UnauthorizedAccess,
				SbcInvalidLicenseException _ => ErrorType.InvalidLicense,
				_ => ErrorType.Other
			};
		}

		public Exception Error { get; }

		public string Path { get; }

		public ErrorType ErrorType { get; set; }
	}
}
