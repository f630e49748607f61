using System;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using NLog;

namespace Alrinor.Spider.BusinessCenter.Http
{
	/// <summary>
	/// The last catch: logs what got past every other handler and answers 500 with an error body
	/// (message and a ticket that the log names).
	/// </summary>
	public sealed class SbcFallbackExceptionHandlerMiddleware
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
				var ticket = Guid.NewGuid().ToString("D");
				Log.Error(ex, "Unexpected exception " + ticket);
				if (context.Response.HasStarted)
					throw;
				context.Response.Clear();
				context.Response.StatusCode = StatusCodes.Status500InternalServerError;
				context.Response.ContentType = "application/json";
				await context.Response.WriteAsync(JsonSerializer.Serialize(new { Message = "SBC error", Ticket = ticket }));
			}
		}
	}
}
