// Stands in for Telerik.Windows.Data.FilterDescriptor of Telerik UI for WPF: keeps the items whose member, read as text, starts with or contains the value.
using System;
using System.Reflection;

namespace Telerik.Windows.Data
{
    public class FilterDescriptor : IFilterDescriptor
    {
        public FilterDescriptor()
        {
        }

        public FilterDescriptor(string member, FilterOperator filterOperator, object value, bool isCaseSensitive, Type memberType)
        {
            this.Member = member;
            this.Operator = filterOperator;
            this.Value = value;
            this.IsCaseSensitive = isCaseSensitive;
            this.MemberType = memberType;
        }

        public FilterDescriptor(string member, FilterOperator filterOperator, object value)
        {
            this.Member = member;
            this.Operator = filterOperator;
            this.Value = value;
        }

        public string Member { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }

        public bool IsCaseSensitive { get; set; }

        public Type MemberType { get; set; }

        public bool SatisfiesFilter(object dataItem)
        {
            if (dataItem == null || string.IsNullOrEmpty(this.Member))
            {
                return false;
            }

            PropertyInfo property = dataItem.GetType().GetProperty(this.Member);
            if (this.Operator == FilterOperator.IsNotEqualTo)
            {
                return !Equals(property?.GetValue(dataItem), this.Value);
            }

            var text = property?.GetValue(dataItem)?.ToString();
            var value = this.Value?.ToString() ?? string.Empty;
            if (text == null)
            {
                return false;
            }

            var comparison = this.IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            // Every operator but IsNotEqualTo and StartsWith is treated as contains here, so
            // IsEqualTo also matches substrings, unlike Telerik's descriptor, which applies each
            // operator as named.
            return this.Operator == FilterOperator.StartsWith
                       ? text.StartsWith(value, comparison)
                       : text.IndexOf(value, comparison) >= 0;
        }
    }
}
