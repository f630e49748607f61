/*
 * Wraps only the document context, which is passed to the base class, as a command's parameters. A
 * static converter creates an instance from a value array.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters {
    public sealed class TrimTrianglesParameters : GenericCommandParameters {
        private static readonly Lazy<object> ConverterField;
        private static readonly object converter;

        public TrimTrianglesParameters(IDocumentContext documentContext)
            : base(documentContext) {
        }

        public static object Converter {
            get { return TrimTrianglesParameters.converter; }
        }

        private static object Convert(object[] values) {
            // Only the first value is read. {context} or {context, anything} yields a new
            // instance, while an empty array, or a first value that is not a document context,
            // yields null.
            if (values.Length >= 1) {
                IDocumentContext documentContext = ((object[])values)[0] as IDocumentContext;
                if (documentContext != null) {
                    return new TrimTrianglesParameters(documentContext);
                }
            }
            return null;
        }

        static TrimTrianglesParameters() {
            TrimTrianglesParameters.ConverterField = new Lazy<object>(delegate {
                return new GenericOneWayConverter(TrimTrianglesParameters.Convert);
            });
            // Reading Value in the static constructor creates the converter as soon as the type is
            // initialized, so every read of Converter returns that same object.
            TrimTrianglesParameters.converter = TrimTrianglesParameters.ConverterField.Value;
        }
    }
}
