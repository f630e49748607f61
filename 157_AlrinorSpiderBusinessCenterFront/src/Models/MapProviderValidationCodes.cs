/*
 * The ways a map provider check can fail: reachability, credentials and authentication, CORS,
 * projection, and WMS response format.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public enum MapProviderValidationCodes
	{
		ProviderNotReachable,
		CredentialsWrong,
		DigestAuthenticationAlgorithmNotSupported,
		AuthenticationNotExposed,
		CorsOriginNotSet,
		CorsAuthenticationNotAllowed,
		ProjectionNotSupported,
		WmsProviderXmlNotCompliant
	}
}
