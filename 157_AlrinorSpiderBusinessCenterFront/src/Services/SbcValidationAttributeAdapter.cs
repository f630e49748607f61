/*
 * Supplies client-side validation adapters, handling the two conditional attributes itself and
 * passing every other attribute to the default MVC provider.
 */
using System.ComponentModel.DataAnnotations;
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.ModelBinding;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.Extensions.Localization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Services
{
	internal class SbcValidationAttributeAdapter: IValidationAttributeAdapterProvider
	{
		private readonly ValidationAttributeAdapterProvider _fallback;

		public SbcValidationAttributeAdapter()
		{
			_fallback = new ValidationAttributeAdapterProvider();
		}

		public IAttributeAdapter GetAttributeAdapter(ValidationAttribute attribute, IStringLocalizer stringLocalizer)
		{
			var attrType = attribute.GetType();
			// The types are compared exactly, so a subclass of either attribute goes to the
			// fallback provider.
			if (attrType == typeof(RequiredIfAttribute))
			{
				return new RequiredIfAttributeAdapter((RequiredIfAttribute) attribute, stringLocalizer);
			}
			if (attrType == typeof(RegularExpressionIfAttribute))
			{
				return new RegularExpressionIfAttributeAdapter((RegularExpressionIfAttribute) attribute, stringLocalizer);
			}

			return _fallback.GetAttributeAdapter(attribute, stringLocalizer);
		}
	}
}
