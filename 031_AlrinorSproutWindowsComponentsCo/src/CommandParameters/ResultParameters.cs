/*
 * Builds command parameters that pair a document context with a provider of an IResult. It also
 * exposes one shared converter that builds them from a two-value array. The converter wraps the
 * private Convert method. It is created through a Lazy but read at type initialization, so every
 * read of Converter returns the same instance.
 */
using System;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
    {
    /// <summary>
    /// Represents the command parameters based on
    /// a result.
    /// </summary>
    public sealed class ResultParameters : GenericCommandParameters
        {
        private static readonly Lazy<Object> ConverterField =
            new Lazy<Object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Reading Value here creates the converter during static initialization. This field must
        /// stay below ConverterField, because static initializers run in textual order.
        /// </summary>
        private static readonly Object ConverterValue = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ResultParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="result">The result.</param>
        /// <exception cref="System.ArgumentNullException">
        /// result
        /// </exception>
        public ResultParameters(
            IDocumentContext documentContext,
            ObjectProvider<IResult> result) :
            base(documentContext)
            {
            // Only the result is checked here; the document context is passed on to the base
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
                return ResultParameters.ConverterValue;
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
            // The input must be exactly [document context, result]. A wrong length or a wrong type
            // in either slot gives null instead of an exception.
            if (values.Length != 2)
                return null;

            IDocumentContext documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
                return null;

            ObjectProvider<IResult> result = values[1] as ObjectProvider<IResult>;
            if (result == null)
                {
                // A bare IResult is also accepted and wrapped with ObjectProvider.Create, so
                // Result always holds a provider.
                IResult tmpResult = values[1] as IResult;
                if (tmpResult == null)
                    return null;

                result = ObjectProvider.Create(tmpResult);
                }
            return new ResultParameters
                (
                documentContext,
                result
                );
            }
        }
    }
