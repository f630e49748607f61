/*
 * Adapts RegularExpressionAttribute for MVC validation so that no client-side validation
 * attributes are emitted and the server-side error message is looked up in the request's culture.
 * The attribute's ErrorMessage serves as the localization key.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.ModelBinding
{
    using System.ComponentModel.DataAnnotations;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc.DataAnnotations;
    using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
    using Microsoft.Extensions.Localization;

    internal class RegularExpressionIfAttributeAdapter : AttributeAdapterBase<RegularExpressionAttribute>
    {
        private readonly IStringLocalizer _stringLocalizer;

        public RegularExpressionIfAttributeAdapter(
            RegularExpressionAttribute attribute,
            IStringLocalizer stringLocalizer)
            : base(attribute, stringLocalizer)
        {
            this._stringLocalizer = stringLocalizer;
        }

        /// <summary>
        /// Left empty, so the rendered field gets no data-val attributes and the pattern is checked
        /// on the server only.
        /// </summary>
        public override void AddValidation(ClientModelValidationContext context)
        {
        }

        public override string GetErrorMessage(ModelValidationContextBase validationContext)
        {
            // Relies on request localization having set the culture feature; without it this
            // lookup returns null and the next line throws.
            IRequestCultureFeature requestCultureFeature = validationContext.ActionContext.HttpContext.Features.Get<IRequestCultureFeature>();
            var culture = requestCultureFeature.RequestCulture.Culture;
            return this._stringLocalizer.WithCulture(culture).GetString(this.Attribute.ErrorMessage);
        }
    }
}
