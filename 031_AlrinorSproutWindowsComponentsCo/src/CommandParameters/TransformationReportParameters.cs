/*
 * Carries the inputs of a transformation report command: a required transformation and an optional
 * transformation set, each wrapped in an object provider. A shared one-way converter builds
 * instances from an array ordered as document context, report name, transformation and optional
 * set, returning null when a required entry is missing or mistyped.
 */
using System;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameters of a command that creates a transformation report.
    /// </summary>
    public sealed class TransformationReportParameters : ReportCommandParameters
    {
        #region Private Fields

        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
        /// <summary>
        /// ConverterField must stay declared above this field, because static initializers run in
        /// textual order and it would otherwise still be null here.
        /// </summary>
        private static readonly object converter = ConverterField.Value;
        private readonly ObjectProvider<ITransformation> transformation;
        private readonly ObjectProvider<ITransformationSet> transformationSet;

        #endregion

        #region Public Constructors

        public TransformationReportParameters(IDocumentContext documentContext, string reportName, ObjectProvider<ITransformation> transformation, ObjectProvider<ITransformationSet> transformationSet) : base(documentContext, reportName)
        {
            if (transformation == null)
                throw new ArgumentNullException(nameof(transformation));

            this.transformation = transformation;
            // The set may be null; only the transformation is required.
            this.transformationSet = transformationSet;
        }

        #endregion

        #region Public Properties

        public static object Converter => converter;
        public ObjectProvider<ITransformation> Transformation => this.transformation;
        public ObjectProvider<ITransformationSet> TransformationSet => this.transformationSet;

        #endregion

        #region Private Members

        private static object Convert(object[] values)
        {
            // With fewer than three entries there is no transformation, so null is returned; a
            // fourth entry is optional.
            if (values.Length < 3) return null;
            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null) return null;

            var reportName = values[1] as string;
            if (string.IsNullOrEmpty(reportName)) return null;

            var transformation = values[2] as ITransformation;
            if (transformation == null) return null;

            // A fourth entry that is not an ITransformationSet gives a null set instead of
            // rejecting the conversion.
            var transformationSet = values.Length > 3 ? values[3] as ITransformationSet : null;

            return new TransformationReportParameters(documentContext, reportName,
                ObjectProvider<ITransformation>.TryCreate(transformation),
                transformationSet != null ? ObjectProvider<ITransformationSet>.TryCreate(transformationSet) : null);
        }

        #endregion
    }
}
