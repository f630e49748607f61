/*
 * Builds report command parameters from a document context, a report name and a provider of an
 * IResult. It also offers one shared converter that creates them from a three-value array. As with
 * the plain result parameters, the converter wraps the private Convert method and is created once
 * during static initialization. Input that does not match gives null rather than an exception.
 */
using System;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
    {
    /// <summary>
    /// Represents the command parameters for a report
    /// based on a result.
    /// </summary>
    public sealed class ResultReportParameters : ReportCommandParameters
        {
        private static readonly Lazy<Object> ConverterField =
            new Lazy<Object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Static initializers run in textual order, so ConverterField is already set when its
        /// Value is read here.
        /// </summary>
        private static readonly Object ConverterValue = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ResultReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">The report name.</param>
        /// <param name="result">The result.</param>
        /// <exception cref="System.ArgumentNullException">
        /// result
        /// </exception>    
        public ResultReportParameters(
            IDocumentContext documentContext,
            String reportName,
            ObjectProvider<IResult> result) :
            base(documentContext, reportName)
            {
            // Only the result is checked here; the document context and report name go to the base
            // constructor unchecked.
            if (result == null)
                throw new ArgumentNullException("result");
            this.Result = result;
            }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        public static Object Converter
            {
            get
                {
                return ResultReportParameters.ConverterValue;
                }
            }

        /// <summary>
        /// Gets the result.
        /// </summary>
        public ObjectProvider<IResult> Result
            {
            get;
            private set;
            }

        private static Object Convert(
            Object[] values)
            {
            // The expected order is [document context, report name, result]. Any other count gives
            // null.
            if (values.Length != 3)
                return null;

            IDocumentContext documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
                return null;

            String reportName = values[1] as String;
            // A null, non-string or empty report name rejects the whole conversion. For example,
            // ["", ...] yields null.
            if (String.IsNullOrEmpty(reportName))
                return null;

            ObjectProvider<IResult> result = values[2] as ObjectProvider<IResult>;
            if (result == null)
                {
                // A bare IResult in the third slot is wrapped with ObjectProvider.Create, so the
                // constructor always receives a provider.
                IResult tmpResult = values[2] as IResult;
                if (tmpResult == null)
                    return null;

                result = ObjectProvider.Create(tmpResult);
                }

            return new ResultReportParameters(
                documentContext,
                reportName,
                result);
            }
        }
    }
