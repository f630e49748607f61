using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Alrinor.Sprout.Dom.Extensions {
    using Dom;
    using Dom.Coding;
    using Math;
    using Properties;

    /// <summary>
    /// Extension methods for the ICodeInstance interface.
    /// </summary>
    public static class CodeInstanceExtensions {

        #region Methods: Public

        /// <summary>
        /// Gets a summary of the realized code attributes.
        /// </summary>
        /// <param name="codeInstance">The <see cref="ICodeInstance" />.</param>
        /// <param name="code">The <see cref="ICode" />.</param>
        /// <returns>The summary, or <c>null</c> if there are no realized attributes.</returns>
        public static string GetCodeAttributeSummary(this ICodeInstance codeInstance, ICode code) {
            return GetCodeAttributeSummary(codeInstance, code, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets a summary of the realized code attributes.
        /// </summary>
        /// <param name="codeInstance">The <see cref="ICodeInstance" />.</param>
        /// <param name="code">The <see cref="ICode" />.</param>
        /// <param name="cultureInfo">The <see cref="CultureInfo"/> used to format the values.</param>
        /// <returns>The summary, or <c>null</c> if there are no realized attributes.</returns>
        public static string GetCodeAttributeSummary(this ICodeInstance codeInstance, ICode code, CultureInfo cultureInfo) {
            var realizedCodeAttributes = GetRealizedCodeAttributes(codeInstance, code, cultureInfo);

            if (realizedCodeAttributes.Count == 0) {
                return null;
            }

            var summary = new StringBuilder();
            foreach (KeyValuePair<string, string> codeAttribute in realizedCodeAttributes) {
                summary.Append(Resources.AttributeKeyValuePairPrefix);
                summary.Append(codeAttribute.Key);
                summary.Append(Resources.KeyValueSeperator);
                // The dictionary already holds formatted strings; formatting again turns an empty
                // string into null so the "none" text is shown instead of a blank.
                summary.Append(FormatValue(codeAttribute.Value, cultureInfo) ?? Resources.AttributeValue_None);
                summary.Append(Resources.AttributeKeyValuePairSeperator);
            }

            // Every pair appends at least the prefix and separator, so this only matters when
            // those resources are empty.
            if (summary.Length <= 0) {
                return null;
            }

            // The loop appends a separator after every pair, so the last character is dropped;
            // this assumes AttributeKeyValuePairSeperator is exactly one character long, otherwise
            // part of it is left at the end or the value is cut.
            return summary.ToString(0, summary.Length - 1);
        }

        /// <summary>
        /// Gets realized code attributes for a given code instance.
        /// </summary>
        /// <param name="codeInstance">The <see cref="ICodeInstance" />.</param>
        /// <param name="code">The <see cref="ICode" />.</param>
        /// <returns>Realized code attributes.</returns>
        public static IDictionary<string, string> GetRealizedCodeAttributes(this ICodeInstance codeInstance, ICode code) {
            return GetRealizedCodeAttributes(codeInstance, code, CultureInfo.CurrentCulture);
        }


        /// <summary>
        /// Gets realized code attributes for a given code instance.
        /// </summary>
        /// <param name="codeInstance">The <see cref="ICodeInstance" />.</param>
        /// <param name="code">The <see cref="ICode" />.</param>
        /// <param name="cultureInfo">The <see cref="CultureInfo"/></param>
        /// <returns>Realized code attributes.</returns>
        public static IDictionary<string, string> GetRealizedCodeAttributes(this ICodeInstance codeInstance, ICode code, CultureInfo cultureInfo) {
            Dictionary<string, string> codeAttributes = new Dictionary<string, string>();

            if ((code?.Attributes == null) && (codeInstance?.Attributes == null)) {
                return codeAttributes;
            }

            // Code attributes case-insensitive
            HashSet<string> attributeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            if (code?.Attributes != null) {

                foreach (var codeAttribute in code.Attributes) {
                    object attributeValue = null;

                    // The lookup runs before the duplicate check, so a repeated definition name
                    // costs a lookup but never overwrites the first definition's value.
                    codeInstance?.Attributes?.TryGetValue(codeAttribute.Name, out attributeValue);

                    // If attribute name already exists continue with next attribute...
                    if (attributeNames.Add(codeAttribute.Name) == false) {
                        continue;
                    }

                    // For a real choice list, a stored value close to a choice is replaced by that
                    // choice, so tiny rounding differences (for example 2.0000001 against a choice
                    // of 2.0) show the choice's exact value.
                    if ((codeAttribute.ValueRegion == CodeAttributeRegion.Choicelist) &&
                        (codeAttribute.AttributeType == CodeAttributeType.Real) &&
                        (attributeValue is double)) {

                        double typedValue = (double)attributeValue;
                        // Values are matched to six decimal places; NaN-aware matching lets a NaN
                        // value find a NaN choice.
                        var realizedValueObject = codeAttribute.Choicelist.FirstOrDefault(c => MathPrecision.AlmostEqualInDecimalPlacesNaNAware(typedValue, (double)c, 6));

                        if (realizedValueObject != null) {
                            attributeValue = (double)realizedValueObject;
                        }
                    }
                    // Definitions are written first, so a definition with no stored value still
                    // appears, with a null value.
                    codeAttributes[codeAttribute.Name] = FormatValue(attributeValue, cultureInfo);
                }
            }

            // ...and merge them with those defined at the instance level
            if (codeInstance?.Attributes != null) {
                foreach (var pair in codeInstance.Attributes) {
                    // Instance-only attributes are added after the definitions and only when no
                    // definition (in any letter case) used that name.
                    if (attributeNames.Add(pair.Key)) {
                        codeAttributes[pair.Key] = FormatValue(pair.Value, cultureInfo);
                    }
                }
            }

            return codeAttributes;
        }

        /// <summary>
        /// Try to get the attribute value of the given attribute.
        /// The value is converted to the type of the attribute where possible.
        /// </summary>
        /// <param name="codeInstance">The <see cref="ICodeInstance" />.</param>
        /// <param name="codeAttribute">The <see cref="ICodeAttribute" />.</param>
        /// <param name="attributeValue">Output: The realized attribute value.</param>
        /// <returns><c>True</c> if <paramref name="attributeValue"/> could be realized, <c>False</c> if not.</returns>
        public static bool TryGetAttributeValue(this ICodeInstance codeInstance, ICodeAttribute codeAttribute,
                                                out object attributeValue) {

            if (codeAttribute == null) {
                attributeValue = null;
                return false;
            }

            attributeValue = null;
            // The value is taken from the instance even when it is not defined, so an optional
            // attribute can still reach the type conversion below with that value.
            bool isDefined = (codeInstance.Attributes != null) &&
                             (codeInstance.Attributes.TryGetValue(codeAttribute.Name, out attributeValue)) &&
                             (CodeInstance.IsAttributeValueDefined(attributeValue));

            // A mandatory attribute must have a defined value
            if (!isDefined && (codeAttribute.AttributeKind == CodeAttributeKind.Mandatory)) {
                return false;
            }

            // Text attribute: convert the value to a string
            if ((codeAttribute.AttributeType == CodeAttributeType.Text) && (attributeValue != null)) {
                if (!(attributeValue is string)) {
                    attributeValue = attributeValue.ToString();
                }
                return true;
            }

            // Real attribute: convert the value to a double
            if ((codeAttribute.AttributeType == CodeAttributeType.Real) && (attributeValue != null)) {
                if (attributeValue is double) {
                    return true;
                }

                var stringAttributeValue = attributeValue as string;
                if (stringAttributeValue == null) {
                    var value = attributeValue as IConvertible;
                    if (value != null) {
                        attributeValue = value.ToDouble(CultureInfo.InvariantCulture);
                        return true;
                    }

                    return false;
                }

                if (double.TryParse(stringAttributeValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var doubleValue)) {
                    attributeValue = doubleValue;
                    return true;
                }

                return false;
            }

            // Cardinal attribute: convert the value to an int
            if ((codeAttribute.AttributeType == CodeAttributeType.Cardinal) && (attributeValue != null)) {
                // A long is accepted unchanged, so callers must handle both int and long for
                // cardinal attributes.
                if ((attributeValue is int) || (attributeValue is long)) {
                    return true;
                }

                var stringAttributeValue = attributeValue as string;
                if (stringAttributeValue == null) {
                    var value = attributeValue as IConvertible;
                    if (value == null) {
                        return false;
                    }

                    // ToInt32 rounds a fractional value and throws on overflow, for example a long
                    // above int.MaxValue never reaches here but a double of 3e10 does.
                    attributeValue = value.ToInt32(CultureInfo.InvariantCulture);
                    return true;
                }

                // NumberStyles.Any allows thousands separators and currency symbols in the
                // invariant culture, so "1,000" parses as 1000.
                if (int.TryParse(stringAttributeValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var intValue)) {
                    attributeValue = intValue;
                    return true;
                }

                return false;
            }


            // Reached for other attribute types, or when the value is null and the attribute is
            // not mandatory.
            return true;
        }

        #endregion

        #region Methods: Private

        private static string FormatValue(object value, object cultureInfo) {
            // Null and the empty string both yield null so callers can treat them as "no value".
            if ((value == null) || object.Equals(value, string.Empty)) {
                return null;
            }

            if (value is double) {
                double doubleValue = (double)value;
                // NaN is treated as no value rather than printed.
                if (double.IsNaN(doubleValue)) {
                    return null;
                }

                return doubleValue.ToString(Resources.DoubleValueFormat, (IFormatProvider)cultureInfo);
            }

            return Convert.ToString(value, (IFormatProvider)cultureInfo);
        }

        #endregion
    }
}
