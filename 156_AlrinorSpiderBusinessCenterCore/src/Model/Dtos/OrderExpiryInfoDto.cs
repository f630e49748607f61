/*
 * Describes when an order expires, along with company names and numbers, and gives the type value
 * semantics. Two instances are equal when all nine properties match, and the hash code mixes the
 * same properties so that equal objects hash alike. The == and != operators route through the same
 * comparison, so they compare content rather than references.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    using System;

    /// <summary>
    /// Order expiry date details
    /// </summary>
    public sealed class OrderExpiryInfoDto : IEquatable<OrderExpiryInfoDto>
    {
        public string OrderNumber { get; set; }

        public string ArticleNumber { get; set; }

        public string OperatingCompanyNumber { get; set; }

        public string OperatingCompanyName { get; set; }
        public string SoldToCompanyNumber { get; set; }
        public string SoldToCompanyName { get; set; }

        public string Text { get; set; }

        public string Reference { get; set; }

        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Renders every property as "Name: value", joined by commas; a null string or ExpiryDate
        /// prints as empty text.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(OrderNumber)}: {OrderNumber}, " +
                   $"{nameof(ArticleNumber)}: {ArticleNumber}, " +
                   $"{nameof(OperatingCompanyNumber)}: {OperatingCompanyNumber}, " +
                   $"{nameof(OperatingCompanyName)}: {OperatingCompanyName}, " +
                   $"{nameof(SoldToCompanyNumber)}: {SoldToCompanyNumber}, " +
                   $"{nameof(SoldToCompanyName)}: {SoldToCompanyName}, " +
                   $"{nameof(Text)}: {Text}, " +
                   $"{nameof(Reference)}: {Reference}, " +
                   $"{nameof(ExpiryDate)}: {ExpiryDate}";
        }

        /// <summary>
        /// A null argument is never equal and the same reference is always equal. Otherwise
        /// string.Equals compares each text ordinally and case-sensitively, treating two nulls as
        /// equal, and the nullable dates match when both are null or both hold the same value.
        /// </summary>
        public bool Equals(OrderExpiryInfoDto other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return string.Equals(OrderNumber, other.OrderNumber) &&
                   string.Equals(ArticleNumber, other.ArticleNumber) &&
                   string.Equals(
                       OperatingCompanyNumber, other.OperatingCompanyNumber) &&
                   string.Equals(OperatingCompanyName, other.OperatingCompanyName) &&
                   string.Equals(SoldToCompanyNumber, other.SoldToCompanyNumber) &&
                   string.Equals(SoldToCompanyName, other.SoldToCompanyName) &&
                   string.Equals(Text, other.Text) && string.Equals(Reference, other.Reference) &&
                   ExpiryDate.Equals(other.ExpiryDate);
        }

        /// <summary>
        /// Objects of any other runtime type are rejected before the cast, so the cast cannot fail.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((OrderExpiryInfoDto)obj);
        }

        /// <summary>
        /// Changing any property changes the hash, so an instance must not be mutated while it is a
        /// key in a hash set or dictionary.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-XOR steps overflow and wrap around instead of
            // throwing under checked builds.
            unchecked
            {
                // Null strings contribute 0. Each step multiplies the running value by 397 and
                // XORs in the next property's hash, so the order of the properties affects the
                // result.
                var hashCode = OrderNumber != null ? OrderNumber.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^
                           (ArticleNumber != null ? ArticleNumber.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^
                           (OperatingCompanyNumber != null
                               ? OperatingCompanyNumber.GetHashCode()
                               : 0);
                hashCode = (hashCode * 397) ^
                           (OperatingCompanyName != null
                               ? OperatingCompanyName.GetHashCode()
                               : 0);
                hashCode = (hashCode * 397) ^
                           (SoldToCompanyNumber != null
                               ? SoldToCompanyNumber.GetHashCode()
                               : 0);
                hashCode = (hashCode * 397) ^
                           (SoldToCompanyName != null ? SoldToCompanyName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Text != null ? Text.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^
                           (Reference != null ? Reference.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ExpiryDate.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Calls the static object.Equals, which returns true for two nulls and false when only one
        /// is null, and otherwise dispatches to the override above.
        /// </summary>
        public static bool operator ==(OrderExpiryInfoDto left, OrderExpiryInfoDto right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Exactly the negation of ==.
        /// </summary>
        public static bool operator !=(OrderExpiryInfoDto left, OrderExpiryInfoDto right)
        {
            return !Equals(left, right);
        }
    }
}
