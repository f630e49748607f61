/*
 * Pairs a property name with a StyleAttribute, and carries settable extras: a nested definition, a
 * class string, an HtmlTextWriterAttribute and a flag. Equality and hashing use only the name and
 * style attribute, so instances that differ only in the settable members compare equal and hash
 * alike.
 */
namespace Alrinor.Sprout.Data.Kml.Base
{
    using HtmlTextWriterAttribute = System.Web.UI.HtmlTextWriterAttribute;

    internal class PropertyDefinition
    {
        /// <summary>
        /// Typed as object, but the constructor only assigns a string, so the cast in Property
        /// succeeds.
        /// </summary>
        private readonly object property;

        private readonly StyleAttribute styleAttribute;

        private PropertyDefinition item;

        private string itemClass;

        private HtmlTextWriterAttribute htmlTextWriterAttribute;

        private bool ignoreOwnerType;

        /// <summary>
        /// Name and style attribute are fixed here; the settable members start at their defaults
        /// (null, default enum value, false).
        /// </summary>
        public PropertyDefinition(string property, StyleAttribute styleAttribute)
        {
            this.property = property;
            this.styleAttribute = styleAttribute;
        }

        /// <summary>
        /// Lets one definition point to another, forming a chain; it plays no part in equality.
        /// </summary>
        public PropertyDefinition Item
        {
            get
            {
                return this.item;
            }

            set
            {
                this.item = value;
            }
        }

        public string ItemClass
        {
            get
            {
                return this.itemClass;
            }

            set
            {
                this.itemClass = value;
            }
        }

        public HtmlTextWriterAttribute HtmlTextWriterAttribute
        {
            get
            {
                return this.htmlTextWriterAttribute;
            }

            set
            {
                this.htmlTextWriterAttribute = value;
            }
        }

        public string Property
        {
            get
            {
                return (string)this.property;
            }
        }

        public StyleAttribute StyleAttribute
        {
            get
            {
                return this.styleAttribute;
            }
        }

        public bool IgnoreOwnerType
        {
            get
            {
                return this.ignoreOwnerType;
            }

            set
            {
                this.ignoreOwnerType = value;
            }
        }

        public override bool Equals(object obj)
        {
            // A null or non-PropertyDefinition argument yields false; the static string.Equals
            // also treats two null names as equal.
            var other = obj as PropertyDefinition;
            if (other != null)
            {
                if (string.Equals(this.Property, other.Property))
                {
                    return this.StyleAttribute == other.StyleAttribute;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Property must be non-null here. With name hash h and style hash s the result is (493
            // + h) * 29 + s, since 17 * 29 = 493.
            return (((17 * 29) + this.Property.GetHashCode()) * 29) + this.StyleAttribute.GetHashCode();
        }
    }
}
