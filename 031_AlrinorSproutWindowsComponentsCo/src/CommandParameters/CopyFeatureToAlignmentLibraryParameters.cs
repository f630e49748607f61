/*
 * Turns a binding's value array into copy-to-alignment-library command parameters through a
 * one-way converter. Convert reads the document context from slot 0, passes the remaining values
 * to the shared four-argument split, and builds parameters from the features it returns. An empty
 * array, a first value that is not a context, or an empty feature list each give null.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Workspace;
    
    public sealed class CopyFeatureToAlignmentLibraryParameters : CopyToLibraryParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() =>
            new GenericOneWayConverter(Convert));

        /// <summary>
        /// Static initializers run in textual order, so ConverterField must stay above this line.
        /// Reading Value here builds the converter when the type is initialized, and Converter
        /// hands out that single instance.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        public CopyFeatureToAlignmentLibraryParameters(
            IDocumentContext documentContext,
            ObjectProvider<IFeature> feature)
            : base(documentContext, feature)
        {
        }

        public CopyFeatureToAlignmentLibraryParameters(
            IDocumentContext documentContext,
            IEnumerable<ObjectProvider<IFeature>> features)
            : base(documentContext, features, null, null)
        {
        }

        public static object Converter => converter;

        private static object Convert(object values)
        {
            if (((Array)values).Length == 0)
            {
                return null;
            }

            var documentContext = ((object[])values)[0] as IDocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            // Points and objects are gathered by the shared split but ignored; the feature list
            // must be non-empty before the parameter is created.
            Convert(((IEnumerable<object>)values).Skip(1).ToArray(), out var features, out var objects, out var points);

            if (features.Count > 0)
            {
                return new CopyFeatureToAlignmentLibraryParameters(documentContext, features);
            }

            return null;
        }
    }
}
