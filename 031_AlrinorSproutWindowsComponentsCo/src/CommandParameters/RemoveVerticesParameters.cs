/*
 * Builds a command parameters object that holds nothing beyond the document context kept by the
 * base class. Its static converter, created when the type is initialized, turns a value array into
 * an instance through Convert.
 */
using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters {
    public sealed class RemoveVerticesParameters : GenericCommandParameters {
        private static readonly Lazy<object> ConverterField;
        private static readonly object converter;

        public RemoveVerticesParameters(IDocumentContext documentContext)
            : base(documentContext) {
        }

        public static object Converter {
            get { return RemoveVerticesParameters.converter; }
        }

        private static object Convert(object[] values) {
            // This stays null for an empty array or when the first value is not a document
            // context, and both cases return null. Any extra values are ignored.
            IDocumentContext documentContext = default(IDocumentContext);
            if (values.Length >= 1) {
                documentContext = ((object[])values)[0] as IDocumentContext;
            }
            if (documentContext == null) {
                return null;
            }
            return new RemoveVerticesParameters(documentContext);
        }

        static RemoveVerticesParameters() {
            RemoveVerticesParameters.ConverterField = new Lazy<object>(delegate {
                return new GenericOneWayConverter(RemoveVerticesParameters.Convert);
            });
            // Forcing Value here makes Converter return the one shared instance from the moment
            // the type is initialized.
            RemoveVerticesParameters.converter = RemoveVerticesParameters.ConverterField.Value;
        }
    }
}
