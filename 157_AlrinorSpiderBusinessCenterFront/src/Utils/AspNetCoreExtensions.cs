/*
 * Extension helpers for controllers and Razor views: a model-state field check, localized text in
 * raw, unencoded HTML and script-literal forms, absolute content URLs, a same-machine request test
 * and a form checkbox test.
 */
using System;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    public static class AspNetCoreExtensions
    {
        /// <summary>
        /// A key missing from model state counts as valid. Only the Invalid state fails, so
        /// Unvalidated and Skipped pass.
        /// </summary>
        public static bool IsValidField(this ModelStateDictionary x, string s)
            => !x.ContainsKey(s) || x[s].ValidationState != ModelValidationState.Invalid;

        public static string Raw(this IStringLocalizer localizer, string key)
            => localizer[key].Value;

        /// <summary>
        /// The placeholders in the translation must fit the arguments, or string.Format throws a
        /// FormatException.
        /// </summary>
        public static string Raw(this IStringLocalizer localizer, string formatKey, object formatArg0)
            => string.Format(localizer[formatKey].Value, formatArg0);

        public static string Raw(this IStringLocalizer localizer, string formatKey, params object[] formatArgs)
            => string.Format(localizer[formatKey].Value, formatArgs);

        /// <summary>
        /// HtmlString is written without encoding, so markup in the translation, and in any format
        /// arguments below, renders as HTML.
        /// </summary>
        public static HtmlString Html(this IStringLocalizer localizer, string key)
            => new HtmlString(localizer[key].Value);

        public static HtmlString Html(this IStringLocalizer localizer, string formatKey, object formatArg0)
            => new HtmlString(string.Format(localizer[formatKey].Value, formatArg0));

        public static HtmlString Html(this IStringLocalizer localizer, string formatKey, params object[] formatArgs)
            => new HtmlString(string.Format(localizer[formatKey].Value, formatArgs));

        public static string Attr(this IStringLocalizer localizer, string key)
            => localizer[key].Value;

        public static string Attr(this IStringLocalizer localizer, string formatKey, params object[] formatArgs)
            => string.Format(localizer[formatKey].Value, formatArgs);

        public static HtmlString JsString(this IStringLocalizer localizer, string key)
            => new HtmlString(JsonHelper.ToJson(localizer[key].Value));

        /// <summary>
        /// Arguments are inserted after JsonHelper.ToJson has run, so they go into the serialized
        /// text unescaped.
        /// </summary>
        public static HtmlString JsString(this IStringLocalizer localizer, string formatKey, params object[] formatArgs)
            => new HtmlString(string.Format(JsonHelper.ToJson(localizer[formatKey].Value), formatArgs));

        /// <summary>
        /// Appends .compileFormat() to the serialized text, which gives a script expression rather
        /// than a plain value.
        /// </summary>
        public static IHtmlContent JsFormattable(this IStringLocalizer localizer, string key)
            => new HtmlString(JsonHelper.ToJson(localizer[key].Value) + ".compileFormat()");

        /// <summary>
        /// Generates an absolute URL for the specified content path.
        /// </summary>
        /// <param name="url">IUrlHelper interface</param>
        /// <param name="relativeUrl">A path to a content that can contain the tilde (~) operator.</param>
        /// <returns>The absolute URL.</returns>
        public static string AbsoluteContent(this IUrlHelper url, string relativeUrl)
        {
            var httpReq = url.ActionContext.HttpContext.Request;
            return new Uri(new Uri(httpReq.Scheme + "://" + httpReq.Host.Value + "/"), url.Content(relativeUrl)).ToString();
        }

        public static bool IsLocal(this HttpRequest req)
        {
            var connection = req.HttpContext.Connection;
            if (connection.RemoteIpAddress != null)
            {
                if (connection.LocalIpAddress != null)
                {
                    // When both addresses are known, the request counts as local only if the
                    // remote address equals the local one.
                    return connection.RemoteIpAddress.Equals(connection.LocalIpAddress);
                }

                // Without a local address, only a loopback remote address counts as local.
                return IPAddress.IsLoopback(connection.RemoteIpAddress);
            }

            // for in memory TestServer or when dealing with default connection info
            if (connection.RemoteIpAddress == null && connection.LocalIpAddress == null)
            {
                return true;
            }

            return false;
        }

        public static bool IsContainingTrue(this IFormCollection formCollection, string key)
        {
            // Contains matches a whole value exactly, so a checked box that posts both true and
            // the hidden false still passes.
            return formCollection.ContainsKey(key) && formCollection[key].Contains("true");
        }
    }
}
