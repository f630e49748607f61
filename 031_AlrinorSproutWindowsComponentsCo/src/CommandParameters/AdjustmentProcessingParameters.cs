using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Command parameter for adjustment processing, carrying the document context and the dimension
    /// kind to process.
    /// </summary>
    public sealed class AdjustmentProcessingParameters : GenericCommandParameters
    {
        /// <summary>
        /// ConverterInstance reads Value during static initialization, so the converter is always
        /// created when the type is first used.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        private static readonly object ConverterInstance = ConverterField.Value;

        private Geometry.Contracts.DimensionKind dimensionKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentProcessingParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public AdjustmentProcessingParameters(IDocumentContext documentContext) :
          this(documentContext, default(Geometry.Contracts.DimensionKind))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustmentProcessingParameters" /> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="dimensionKind">The dimension kind.</param>
        /// <exception cref="System.ArgumentNullException">documentContext</exception>
        public AdjustmentProcessingParameters(IDocumentContext documentContext, Geometry.Contracts.DimensionKind dimensionKind) : base(documentContext)
        {
            // Checked again after the base constructor so a null context is reported under this
            // parameter name.
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            DimensionKind = dimensionKind;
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
        /// Gets the dimension kind.
        /// </summary>
        /// <value>The dimension kind.</value>
        public Geometry.Contracts.DimensionKind DimensionKind
        {
            get
            {
                return dimensionKind;
            }

            set
            {
                this.dimensionKind = value;
            }
        }
        /// <summary>
        /// Expects an object array: the document context first, then optionally a dimension kind;
        /// any other payload fails the cast.
        /// </summary>
        private static object Convert(object values)
        {
            // An empty array yields null, so no parameters are built.
            if (((object[])values).Length == 0)
            {
                return null;
            }

            var documentContext = ((object[])values)[0] as IDocumentContext;

            if (documentContext == null)
            {
                return null;
            }

            // A missing or mistyped second value falls back to the default dimension kind instead
            // of failing.
            var dimensionKind = ((object[])values).Length > 1 && ((object[])values)[1] is Geometry.Contracts.DimensionKind ? (Geometry.Contracts.DimensionKind)((object[])values)[1] : default(Geometry.Contracts.DimensionKind);
            return new AdjustmentProcessingParameters(documentContext, dimensionKind);
        }
    }
}
