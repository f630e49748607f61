/*
 * Turns exceptions that escape MVC actions into HTTP results by exception type, checked in case
 * order. Cancellation answers 204 and a data-annotation ValidationException answers 500; both
 * explain themselves in the status line's reason phrase. An SbcFaultException that SBCFaultCodes
 * judges not authorized answers 401. Anything else gets 500 with an ErrorVM body, and its ticket
 * is logged with the exception so a response can be linked to its log entry.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using NLog;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    public sealed class SbcExceptionFilter : IAsyncExceptionFilter
    {
        static readonly private Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A cached completed task is returned from every call, since the filter does all its work
        /// synchronously.
        /// </summary>
        readonly private static Task CompletedTask = Task.FromResult<object>(null);

        Task IAsyncExceptionFilter.OnExceptionAsync(ExceptionContext context)
        {
            var response = context.HttpContext.Response.HttpContext.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpResponseFeature>();

            switch (context.Exception)
            {
                // Also catches TaskCanceledException, which derives from
                // OperationCanceledException.
                case OperationCanceledException ex:
                    response.ReasonPhrase = "Operation was cancelled";
                    context.Result = new StatusCodeResult(204);
                    break;
                case ValidationException ex:
                    response.ReasonPhrase = "DB validation error: " + ex.Message;
                    context.Result = new StatusCodeResult(500);
                    break;
                case SbcFaultException sbcEx when SBCFaultCodes.IsNotAuthorized(sbcEx):
                    response.ReasonPhrase = "The current user is not allowed to perform this operation";
                    context.Result = new StatusCodeResult(401);
                    break;
                default:
                    // The ticket is a new GUID in hyphenated form, 32 hex digits grouped
                    // 8-4-4-4-12.
                    var sbcApiError = new ViewModel.ErrorVM
                    {
                        Message = "SBC API error",
                        Ticket = Guid.NewGuid().ToString("D")
                    };
                    context.Result = new ObjectResult(sbcApiError) { StatusCode = 500 };
                    Log.Error(context.Exception, "Unexpected exception on API " + sbcApiError.Ticket);
                    break;
            }

            return CompletedTask;

        }
    }
}
