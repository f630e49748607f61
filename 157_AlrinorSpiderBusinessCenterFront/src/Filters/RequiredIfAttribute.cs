/*
 * Makes a property required only when a named bool property on the same object is true, reading
 * that flag by reflection during server-side validation. Optionally it also demands a string array
 * with at least one entry and no null or empty entries.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;


namespace Alrinor.Spider.BusinessCenter.Frontend.Filters {
	public sealed class RequiredIfAttribute : RequiredAttribute {
		private readonly string _conditionalPropertyName;

		public bool RequireNonEmptyStringArray { get; set; }

		public RequiredIfAttribute(string conditionalPropertyName) {
			if (string.IsNullOrEmpty(conditionalPropertyName)) {
				throw new System.ArgumentException("Parameter conditionalPropertyName must be set");
			}
			this._conditionalPropertyName = conditionalPropertyName;
		}

		protected override ValidationResult IsValid(object value, ValidationContext context) {
			PropertyInfo propertyInfo = context.ObjectInstance.GetType().GetProperty(this._conditionalPropertyName);
			if (propertyInfo == null) {
				return new ValidationResult(string.Format("RequiredIf: cannot find property '{0}' in type '{1}'", this._conditionalPropertyName,
					context.ObjectInstance.GetType()), new[] { context.MemberName });
			}
			var otherValue = propertyInfo.GetValue(context.ObjectInstance, null);
			// A null flag also fails this check, so the condition property must hold a non-null
			// bool.
			if (!(otherValue is bool bValue)) {
				return new ValidationResult(string.Format("RequiredIf: Property '{0}' on type '{1}' is not bool", this._conditionalPropertyName,
					context.ObjectInstance.GetType()), new[] { context.MemberName });
			}

			if (bValue) {
				if (!this.IsValid(value)) {
					return new ValidationResult(
						this.FormatErrorMessage(context.DisplayName),
						new[] { context.MemberName }
					);
				}

				// This runs only after the base required test passes. For example, an empty array,
				// a plain string or {"a", ""} all fail here.
				bool invalidEntries = this.RequireNonEmptyStringArray && (!(value is string[] sValue) || sValue.Any(string.IsNullOrEmpty) || sValue.Length == 0);
				if (invalidEntries) {
					return new ValidationResult(this.ErrorMessage);
				}
			}

			return ValidationResult.Success;
		}
	}
}
