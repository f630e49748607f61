using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
	/// <summary>
	/// Parses DateTime query and route values with the invariant culture and treats a value with no
	/// offset as local time.
	/// </summary>
	public sealed class LocalDateTimeModelBinder : IModelBinder
	{
		public Task BindModelAsync(ModelBindingContext bindingContext)
		{
			var value = bindingContext.ValueProvider.GetValue(bindingContext.ModelName).FirstValue;
			// A missing or unparsable value binds as Failed rather than throwing; an unparsable
			// value also shows up as a model state error.
			var parsed = DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var parsedValue);
			if (!parsed && !string.IsNullOrEmpty(value))
				bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, $"The value '{value}' is not valid.");
			bindingContext.Result = parsed
				? ModelBindingResult.Success(parsedValue)
				: ModelBindingResult.Failed();
			return Task.CompletedTask;
		}

		public sealed class Provider : IModelBinderProvider
		{
			/// <summary>
			/// Returning null leaves every other type to the next provider.
			/// </summary>
			public IModelBinder GetBinder(ModelBinderProviderContext context) =>
				context.Metadata.ModelType != typeof(DateTime) ? null : new LocalDateTimeModelBinder();
		}
	}
}
