/*
 * Plugs a double parser into model binding. The provider answers only for double and double?, and
 * its binder parses with the invariant culture.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// Binds double and double? values whatever decimal separator the page sent: a comma counts
	/// as the decimal point.
	/// </summary>
	public class DoubleModelBinderProvider : IModelBinderProvider
	{
		public IModelBinder GetBinder(ModelBinderProviderContext context)
		{
			// Returning null lets other providers bind every other type.
			var type = Nullable.GetUnderlyingType(context.Metadata.ModelType) ?? context.Metadata.ModelType;
			return type == typeof(double) ? new DoubleModelBinder() : null;
		}

		private sealed class DoubleModelBinder : IModelBinder
		{
			public Task BindModelAsync(ModelBindingContext bindingContext)
			{
				var result = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);
				// With no posted value nothing is set and no error is added.
				if (result == ValueProviderResult.None) return Task.CompletedTask;
				// Recorded first so the raw text is redisplayed even if parsing fails.
				bindingContext.ModelState.SetModelValue(bindingContext.ModelName, result);
				var text = result.FirstValue?.Trim();
				if (string.IsNullOrEmpty(text))
				{
					// Blank text is an error only for a plain double; a double? stays null.
					if (!bindingContext.ModelMetadata.IsReferenceOrNullableType)
						bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, "A value is required.");
					return Task.CompletedTask;
				}
				// "3,5" becomes "3.5" and binds, but "1.234,5" becomes "1.234.5" and fails, since
				// Float allows no group separators.
				if (double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
					bindingContext.Result = ModelBindingResult.Success(value);
				else
					bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, $"The value '{text}' is not valid.");
				return Task.CompletedTask;
			}
		}
	}
}
