using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using NLog;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
	/// <summary>
	/// Catches what the MVC exception filter did not handle and answers 500 with a ticket that
	/// the log names.
	/// </summary>
	internal sealed class SbcFallbackExceptionHandlerMiddleware
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
		private readonly RequestDelegate _next;

		public SbcFallbackExceptionHandlerMiddleware(RequestDelegate next)
		{
			_next = next;
		}

		public async Task Invoke(HttpContext context)
		{
			try
			{
				await _next(context);
			}
			catch (Exception ex)
			{
				var error = new ViewModel.ErrorVM { Message = "SBC API error", Ticket = Guid.NewGuid().ToString("D") };
				Log.Error(ex, "Unexpected exception on API " + error.Ticket);
				if (context.Response.HasStarted)
					throw;
				context.Response.Clear();
				context.Response.StatusCode = StatusCodes.Status500InternalServerError;
				context.Response.ContentType = "application/json";
				await context.Response.WriteAsync(JsonConvert.SerializeObject(error));
			}
		}
	}
}
