namespace Alrinor.Sprout.Data.Kml.Base
{
    using System;
    using System.Web.UI;

    /// <summary>
    /// Represents a style attribute.
    /// </summary>
    internal struct StyleAttribute
    {
        /// <summary>
        /// Value of the attribute.
        /// </summary>
        private readonly string value;

        /// <summary>
        /// HtmlTextWriterStyle of the attribute.
        /// </summary>
        private readonly HtmlTextWriterStyle htmlTextWriterStyle;

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleAttribute"/> class.
        /// </summary>
        /// <param name="htmlTextWriterStyle">HtmlTextWriterStyle</param>
        /// <param name="value">Value</param>
        public StyleAttribute(HtmlTextWriterStyle htmlTextWriterStyle, string value)
        {
            this.htmlTextWriterStyle = htmlTextWriterStyle;
            this.value = value;
        }

        /// <summary>
        /// Gets HtmlTextWriterStyle
        /// </summary>
        public HtmlTextWriterStyle HtmlTextWriterStyle 
        { 
            get 
            { 
                return this.htmlTextWriterStyle; 
            } 
        }

        /// <summary>
        /// Gets value
        /// </summary>
        public string Value 
        { 
            get 
            { 
                return this.value; 
            } 
        }

        /// <summary>
        /// Compares two instances of <see cref="StyleAttribute"/> class
        /// </summary>
        /// <param name="first">First</param>
        /// <param name="second">Second</param>
        /// <returns>Comparison result</returns>
        public static bool operator ==(StyleAttribute first, StyleAttribute second)
        {
            // Both operators go through Equals(object), which boxes the second value.
            return first.Equals(second);
        }

        /// <summary>
        /// Compares two instances of <see cref="StyleAttribute"/> class
        /// </summary>
        /// <param name="first">First</param>
        /// <param name="second">Second</param>
        /// <returns>Comparison result</returns>
        public static bool operator !=(StyleAttribute first, StyleAttribute second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// Determines whether another object is equal to this instance
        /// </summary>
        /// <param name="obj">The object</param>
        /// <returns>true if equal; false, otherwise</returns>
        public override bool Equals(object obj)
        {
            // A null object or an object of any other type is never equal.
            if (!(obj is StyleAttribute))
            {
                return false;
            }

            StyleAttribute other = (StyleAttribute)obj;

            if (this.HtmlTextWriterStyle != other.HtmlTextWriterStyle)
            {
                return false;
            }

            // The static string.Equals compares ordinally and case-sensitively, and two null
            // values count as equal.
            if (!string.Equals(this.Value, other.Value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the hash code for this instance
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // Equal attributes always get equal hashes, which matches Equals. A null Value skips
            // its term. For example, with a null Value and a style whose numeric value is 3, the
            // hash is 17 * 29 + 3 = 496, since an int-based enum hashes to its value.
            int hash = 17;

            hash = this.Value == null ? 
                hash : 
                (hash * 29) + this.Value.GetHashCode();

            hash = (hash * 29) + this.HtmlTextWriterStyle.GetHashCode();

            return hash;
        }
    }
}
