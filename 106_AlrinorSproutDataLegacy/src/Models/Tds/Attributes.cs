namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This class represents a set of Attributes in a Cut Sheet.
    /// </summary>
    [CLSCompliant(false)]
    internal sealed class Attributes
    {
        #region Fields

        /// <summary>
        /// This is the name of the Attribute.
        /// </summary>
        private string attributeName;

        /// <summary>
        /// This is the list of values for an Attribute.
        /// </summary>
        private string attributeValues;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the attribute name.
        /// </summary>
        public string AttributeName
        {
            get { return this.attributeName; }
            private set { this.attributeName = value; }
        }

        /// <summary>
        /// Gets or sets the attribute values.
        /// </summary>
        public string AttributeValue
        {
            get { return this.attributeValues; }
            private set { this.attributeValues = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method parses a string into an Attributes object.
        /// </summary>
        /// <param name="value">The value to parse.</param>
        /// <returns>An Attributes object that has been created from the string. 
        /// If the string could not be parsed, then null is returned.</returns>
        public static Attributes Parse(string value)
        {
            // The line is split into a field dictionary by Conversion.GetFieldHeaders, and every
            // field is looked up by token, so field order on the line does not matter.
            Dictionary<string, string> fieldHeaders;
            string attributeName;

            // Check that the line is OK
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            // Get the headers in the line
            fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }

            // Create the Attributes
            Attributes attributes = new Attributes();

            // Optional field
            if (fieldHeaders.TryGetValue(TdsFileFormat.Tokens.Attribute, out attributeName))
            {
                // Without an attribute token the name stays null; a line with neither token still
                // yields an empty Attributes object rather than null.
                attributes.AttributeName = attributeName;
            }

            // Optional field
            string attributeValue;
            if (fieldHeaders.TryGetValue(TdsFileFormat.Tokens.Value, out attributeValue))
            {
                // The value is stored as the raw text from the line, with no number parsing, so
                // any content is kept.
                attributes.AttributeValue = attributeValue;
            }

            // Null is returned only for a null or empty line or when no headers could be read;
            // missing fields never cause null.
            return attributes;
        }

        #endregion
    }
}
