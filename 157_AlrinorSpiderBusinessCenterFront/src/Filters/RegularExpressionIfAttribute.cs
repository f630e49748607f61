/*
 * Applies a regular expression to a property only while another property of the same object holds
 * true. The condition is read by reflection from the validated instance on each check.
 */
using System.ComponentModel.DataAnnotations;


namespace Alrinor.Spider.BusinessCenter.Frontend.Filters {
	public class RegularExpressionIfAttribute : RegularExpressionAttribute {
		private readonly string _conditionalPropertyName;

		public RegularExpressionIfAttribute(string conditionalPropertyName, string pattern) : base(pattern) {
			if (string.IsNullOrEmpty(conditionalPropertyName)) {
				throw new System.ArgumentException("Parameter conditionalPropertyName must be set");
			}

			this._conditionalPropertyName = conditionalPropertyName;
		}

		protected override ValidationResult IsValid(object value, ValidationContext context) {
			var property = context.ObjectInstance.GetType().GetProperty(this._conditionalPropertyName);
			// A missing property, or a null, non-bool or false value, skips the pattern check and
			// counts as valid.
			var otherValue = property?.GetValue(context.ObjectInstance, null);
			if (otherValue is bool bValue && bValue) {
				if (!this.IsValid(value)) {
					return new ValidationResult(
						this.FormatErrorMessage(context.DisplayName),
						new[] { context.MemberName }
					);
				}
			}

			return ValidationResult.Success;
		}
	}
}
