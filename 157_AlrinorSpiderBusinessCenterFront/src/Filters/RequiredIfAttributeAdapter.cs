/*
 * Connects the conditional required attribute to MVC validation metadata. It adds no client-side
 * rules and resolves the error message through the string localizer in the current request's
 * culture.
 */
using System.Globalization;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.Extensions.Localization;


namespace Alrinor.Spider.BusinessCenter.Frontend.Filters {
	internal class RequiredIfAttributeAdapter : AttributeAdapterBase<RequiredIfAttribute> {
		private readonly IStringLocalizer _stringLocalizer;

		public RequiredIfAttributeAdapter(RequiredIfAttribute attribute, IStringLocalizer stringLocalizer)
			: base(attribute, stringLocalizer) {
			_stringLocalizer = stringLocalizer;
		}

		public override void AddValidation(ClientModelValidationContext context) {
		}

		public override string GetErrorMessage(ModelValidationContextBase validationContext) {
			IRequestCultureFeature requestCulture = validationContext.ActionContext.HttpContext.Features.Get<IRequestCultureFeature>();
			// This depends on request localization having set the culture feature. The attribute's
			// ErrorMessage then serves as the lookup key.
			CultureInfo culture = requestCulture.RequestCulture.Culture;
			return _stringLocalizer.WithCulture(culture).GetString(Attribute.ErrorMessage);
		}
	}
}
