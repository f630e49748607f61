using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// This class represents the parameters for the GNSS Settings command.
    /// </summary>
    public sealed class GnssSettingsParameters : GenericCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Initializes a new instance of the <see cref="GnssSettingsParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context. It cannot be null</param>
        /// <exception cref="ArgumentNullException">Thrown when documentContext is null</exception>
        public GnssSettingsParameters(IDocumentContext documentContext) : base(documentContext)
        {
            // The base constructor runs before this check, so it receives the null before the
            // exception is thrown.
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }
        }

        public static object Converter => ConverterField.Value;

        private static object Convert(object[] values)
        {
            // Exactly one bound value, the document context, is accepted; any other count yields
            // no parameters.
            if (values.Length != 1)
            {
                return null;
            }

            var documentContext = values[0] as IDocumentContext;

            if (documentContext == null)
            {
                return null;
            }
            
            return new GnssSettingsParameters(documentContext);
        }
    }
}
