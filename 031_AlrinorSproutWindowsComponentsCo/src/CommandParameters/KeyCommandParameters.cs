namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System;

    /// <summary>
    /// Class holding parameters that are used to execute commands with one key.
    /// </summary>
    public class KeyCommandParameters : BaseCommandParameters
    {
        #region FIELDS

        /// <summary>
        /// The converter is built once on first access of Converter and shared by every binding
        /// that uses it.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(
            () => new GenericOneWayConverter(Convert));

        private string key;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyCommandParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="key">The key of the conversion</param>
        public KeyCommandParameters(IDocumentContext documentContext, string key)
            : base(documentContext)
        {
            // An empty key is rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(Resources.StringTable.ArgumentIsNull);
            }

            Key = key;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key
        {
            get
            {
                return key;
            }

            // Unlike the constructor, the setter does not reject null or empty keys.
            set
            {
                key = value;
            }
        }

        #endregion

        #region METHODS

        private static object Convert(object[] values)
        {
            IDocumentContext documentContext = null;
            string key = null;
            // Expects exactly the document context followed by the key string; any other count
            // yields null.
            if (values.Length == 2)
            {
                documentContext = values[0] as IDocumentContext;
                key = values[1] as string;
                // The empty-key check here mirrors the constructor, so a blank key gives null
                // instead of an exception.
                return documentContext != null && !string.IsNullOrEmpty(key) ? new KeyCommandParameters(documentContext, key) : (object)null;
            }
            else
            {
                return null;
            } 
        }

        #endregion
    }
}
