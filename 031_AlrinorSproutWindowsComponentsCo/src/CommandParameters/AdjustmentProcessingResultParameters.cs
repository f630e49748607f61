using System;
using Alrinor.Sprout.Dom.Adjustment;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Command parameter carrying the document context and an optional adjustment result.
    /// </summary>
    public sealed class AdjustmentProcessingResultParameters : GenericCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Reads the lazy value at type initialization, so the converter exists as soon as the
        /// class is used.
        /// </summary>
        private static readonly object ConverterInstance = ConverterField.Value;

        private AdjustmentResult adjustmentResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentProcessingResultParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public AdjustmentProcessingResultParameters(IDocumentContext documentContext) :
          this(documentContext, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentProcessingResultParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="adjustmentResult">The adjustment result.</param>
        /// <exception cref="System.ArgumentNullException">documentContext</exception>
        public AdjustmentProcessingResultParameters(IDocumentContext documentContext, AdjustmentResult adjustmentResult) : base(documentContext)
        {
            // Checked again after the base constructor so a null context is reported under this
            // parameter name.
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            // May be null, both through the one-argument constructor and through the converter.
            AdjustmentResult = adjustmentResult;
        }

        /// <summary>
        /// Gets the converter that allows binding event args in a command. One-way.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter
        {
            get
            {
                return ConverterInstance;
            }
        }

        /// <summary>
        /// Gets the adjustment result.
        /// </summary>
        /// <value>The adjustment result.</value>
        public AdjustmentResult AdjustmentResult
        {
            get
            {
                return adjustmentResult;
            }

            set
            {
                this.adjustmentResult = value;
            }
        }

        /// <summary>
        /// Expects an object array: the document context first, then optionally an adjustment
        /// result.
        /// </summary>
        private static object Convert(object values)
        {
            // An empty array yields null; a first value that is not a document context yields null
            // too.
            if (((object[])values).Length < 1)
            {
                return null;
            }

            var documentContext = ((object[])values)[0] as IDocumentContext;

            if (documentContext == null)
            {
                return null;
            }

            // A second value of another type becomes a null result instead of an error.
            return new AdjustmentProcessingResultParameters(documentContext, ((object[])values).Length > 1 ? ((object[])values)[1] as AdjustmentResult : null);
        }
    }
}
