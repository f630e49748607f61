/*
 * Kinds of page error; Other is the zero value and so the default.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public enum ErrorType
	{
		Other,
		UnauthorizedAccess,
		NotFound,
		InvalidLicense
	}
}
