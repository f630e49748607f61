/*
 * Builds command parameters that carry only a document context from a value array. Convert accepts
 * exactly one value and returns a GenericCommandParameters when that value is an IDocumentContext.
 * The static Converter wraps Convert in a GenericOneWayConverter.
 */
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public class GenericCommandParameters : BaseCommandParameters
    {
        /// <summary>
        /// Lazy creates the converter the first time Converter is read and returns that same
        /// instance afterwards.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        public GenericCommandParameters(IDocumentContext documentContext)
            : base(documentContext)
        {
        }

        /// <summary>
        /// Returns a converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        private static object Convert(object[] values)
        {
            var count = values.Length;

            // Any count other than one, or a first value that is not an IDocumentContext, falls
            // through to null.
            if (count == 1)
            {
                // IDocumentContext (mandatory)
                var documentContext = values[0] as IDocumentContext;

                if (documentContext is not null)
                {
                    return new GenericCommandParameters(documentContext);
                }
            }

            return null;
        }
    }
}
