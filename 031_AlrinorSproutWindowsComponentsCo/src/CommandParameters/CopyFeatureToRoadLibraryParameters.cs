/*
 * Supplies the one-way converter that turns a value array into copy-to-road-library command
 * parameters. Slot 0 must hold the document context, and every later value goes to the
 * four-argument Convert split. The features that come back are passed to the list constructor,
 * while the single-feature constructor serves callers that already hold one provider.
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

    public sealed class CopyFeatureToRoadLibraryParameters : CopyToLibraryParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() =>
            new GenericOneWayConverter(Convert));

        /// <summary>
        /// Depends on ConverterField being initialized first, by declaration order. Value is read
        /// here, so the converter exists as soon as the type is initialized.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        public CopyFeatureToRoadLibraryParameters(
            IDocumentContext documentContext,
            ObjectProvider<IFeature> feature)
            : base(documentContext, feature)
        {
        }

        public CopyFeatureToRoadLibraryParameters(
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

            // Values must be an object array; for {context, f1, f2}, Skip(1) passes {f1, f2} to
            // the split.
            var documentContext = ((object[])values)[0] as IDocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            // The remaining values are split into features, objects and points; points are not
            // used here. A parameter is built only when features came back
            // non-empty.
            Convert(((IEnumerable<object>)values).Skip(1).ToArray(), out var features, out var objects, out var points);

            if (features.Count > 0)
            {
                return new CopyFeatureToRoadLibraryParameters(documentContext, features);
            }

            return null;
        }
    }
}
