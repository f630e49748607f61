namespace Alrinor.Sprout.Windows.Components
{
    using System.Windows.Markup;
    using System.Xml;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using Alrinor.Sprout.Windows.Components;
    using System.Globalization;
    using System.Windows;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Configuration;

    public abstract class ControlTemplateFactory
    {
        /// <summary>
        /// Create a PropertyDefinition
        /// </summary>
        /// <param name="displayName">The name of the property</param>
        /// <param name="categoryName">The name of the category</param>
        /// <returns>A new property definition</returns>
        public static PropertyDefinition GetPropertyDefinition(string displayName, string categoryName)
        {
            // The template placeholders receive these values in order: 0 namespace, 1 namespace
            // definition, 2 display name, 3 category. If the parsed root is not a
            // PropertyDefinition, the result is null.
            return ParseXaml(string.Format(CultureInfo.InvariantCulture, Constants.PropertyDefinitionXaml, Constants.XmlNs, Constants.XmlNsDef, System.Security.SecurityElement.Escape(displayName), System.Security.SecurityElement.Escape(categoryName))) as PropertyDefinition;
        }

        /// <summary>
        /// Parse a string with embedded XAML
        /// </summary>
        /// <param name="xaml">The string containing embedded XAML</param>
        /// <returns>The object created from the XAML, or null for an empty string.</returns>
        public static object ParseXaml(string xaml)
        {
            // Null and empty input both give null rather than a parse exception.
            if (string.IsNullOrEmpty(xaml))
            {
                return null;
            }

            using (var reader = new StringReader(xaml))
            {
                // DTDs are prohibited and no resolver is set, so the markup cannot pull in
                // external entities or documents.
                using (var xmlReader = new XmlTextReader(reader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                {
                    // Malformed markup throws from here to the caller; nothing in this method
                    // catches it.
                    object result = XamlReader.Load(xmlReader);
                    return result;
                }
            } 
        }
    }
}
