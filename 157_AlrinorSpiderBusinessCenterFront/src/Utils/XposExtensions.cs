/*
 * Fills view models for the Xpos client with server URLs, the session token, an API token and a
 * connection id, and defines the JSON settings shared for Xpos data. Both FillXposViewModel
 * overloads do nothing when no Xpos URLs are cached. Otherwise they order the URLs so the current
 * request's scheme comes first. Then they fetch a token through the admin service, which also
 * stores the new token in the session for the next call.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class XposExtensions
    {
        /// <summary>
        /// Dates are written in round-trip "o" format and converted to local time, and property
        /// names are camel-cased. Enums are written as names through the converter the static
        /// constructor adds.
        /// </summary>
        public static readonly JsonSerializerSettings XposJsonSettings = new JsonSerializerSettings
        {
            DateFormatString = "o",
            DateTimeZoneHandling = DateTimeZoneHandling.Local,
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
        };

        static XposExtensions()
        {
            XposJsonSettings.Converters.Add(new StringEnumConverter());
        }

        /// <summary>
        /// Returns null when no URLs are configured, leaving the view model untouched; otherwise
        /// returns the token's high-resolution flag.
        /// </summary>
        public static bool? FillXposViewModel(this XposViewModelBase viewModel, HttpContext context, ISbcApplicationSettings application, ISbcSession session, IUAMAdminServiceContract apiRepository)
        {
            var urls = application.XposUrlsCached;
            if (urls.Length < 1)
            {
                return null;
            }

            viewModel.XposPublicServerUrls = SortXposUrls(context.Request, urls);
            viewModel.SBCSessionToken = session.SessionToken;

            var apiToken = GetOrCreateXposApiTokenSetSessionParameters(context, session, apiRepository);
            viewModel.ApiToken = apiToken.ImageEncoded;
            viewModel.XposConnectionId = application.XposConnectionId;

            return apiToken.IsHighResolution;
        }

        /// <summary>
        /// Same steps as the other overload, but with no result, since callers of this view model
        /// type need no resolution flag.
        /// </summary>
        public static void FillXposViewModel(this XposViewModelBaseWithMap viewModel, HttpContext context, ISbcApplicationSettings application, ISbcSession session, IUAMAdminServiceContract apiRepository)
        {
            var urls = application.XposUrlsCached;
            if (urls.Length < 1)
            {
                return;
            }

            viewModel.XposPublicServerUrls = SortXposUrls(context.Request, urls);
            viewModel.SBCSessionToken = session.SessionToken;

            var apiToken = GetOrCreateXposApiTokenSetSessionParameters(context, session, apiRepository);
            viewModel.ApiToken = apiToken.ImageEncoded;
            viewModel.XposConnectionId = application.XposConnectionId;
        }

        // NOTE: Placing a server URL that matches the current request first because there's a bug in XPos app
        //       that causes it to crash if the app gets a certificate error while talking to a URL provided
        //       in `xposPublicServerUrls` even if it's irrelevant and the app can work with the current server.
        internal static string[] SortXposUrls(Microsoft.AspNetCore.Http.HttpRequest httpRequest, string[] urls)
        {
            // A null request counts as plain http.
            var currentSchema = httpRequest?.IsHttps == true ? "https://" : "http://";
            var sorted = urls.OrderByDescending(x => x.StartsWith(currentSchema, StringComparison.OrdinalIgnoreCase));
            return sorted.ToArray();
        }

        /// <summary>
        /// Sends the token held in the session and replaces it with the one returned, so each call
        /// hands the service the previous result.
        /// </summary>
        public static SbcLogoResult GetOrCreateXposApiTokenSetSessionParameters(HttpContext context, ISbcSession session, IUAMAdminServiceContract apiRepository)
        {
            var token = session.SessionToken;
            var receivedBytes = session.XposApiToken;

            try
            {
                // The current request's HTTPS flag is passed along to the service.
                var result = apiRepository.GetSbcLogo(token, receivedBytes, context.Request.IsHttps);
                session.XposApiToken = result.ImageEncoded;

                return result;
            }
            catch
            {
                // Any exception is swallowed and an empty token is returned; the session keeps its
                // earlier token, and the other fields keep their defaults.
                return new SbcLogoResult
                {
                    ImageEncoded = "",
                };
            }
        }
    }
}
