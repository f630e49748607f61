/*
 * Finds a request's session token by trying three sources in order: the X-SBC-Auth header, then
 * the X-SBC-Auth query value, then the sessionToken query value. It returns null when none
 * applies.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    static internal class SbcAuthExtensions
    {
        
        internal static string GetAuthHeader(this HttpRequest request)
        {
            StringValues headerTokenValue;
            if (request.Headers.TryGetValue("X-SBC-Auth", out headerTokenValue)) 
                return headerTokenValue.First();
            
            StringValues queryTokenValue;
            // A query value counts only when given once; double quotes and backslashes are
            // stripped, then whitespace is trimmed.
            if (request.Query.TryGetValue("X-SBC-Auth", out queryTokenValue) &&
                queryTokenValue.Count == 1)
                return Regex.Replace(queryTokenValue.Single(), @"[""\\""]", "").Trim();
            
            StringValues queryTokenValueNovo;
            // Here only surrounding double quotes are removed, not whitespace.
            if (request.Query.TryGetValue("sessionToken", out queryTokenValueNovo) &&
                queryTokenValueNovo.Count == 1)
                return queryTokenValueNovo.Single().Trim(new[] {'"'});

            return null;
        }
        
    }
}
