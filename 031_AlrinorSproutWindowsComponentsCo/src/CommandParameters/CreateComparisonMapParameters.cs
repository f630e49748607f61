namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The <see cref="CreateComparisonMapParameters"/> class represents the parameters passed to 
    /// the create comparison map command. 
    /// </summary>
    public sealed class CreateComparisonMapParameters : GenericCommandParameters
    {
        /// <summary>
        /// Create <see cref="CreateComparisonMapParameters"/> instances. 
        /// </summary>
        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Create comparison maps without reference and target.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public CreateComparisonMapParameters(IDocumentContext documentContext)
            : this(documentContext, null, null)  
        { }

        /// <summary>
        /// Create comparison maps with present reference and empty target.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="references">The selected reference map.</param>
        public CreateComparisonMapParameters(IDocumentContext documentContext, IEnumerable<IComparisonMapReference> references)
            : this(documentContext, references, null)
        { }

        /// <summary>
        /// Initializes a new instance of the CreateComparisonMapParameters class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="references">The selected reference map.</param>
        /// <param name="targets">The target of the selected map.</param>
        public CreateComparisonMapParameters(IDocumentContext documentContext, IEnumerable<IComparisonMapReference> references, IEnumerable<IComparisonMapReference> targets)
            : base(documentContext)
        {
            // Either list may be null, as the shorter constructors and Convert pass null;
            // consumers must treat null as no selection.
            this.References = references;
            this.Targets = targets;
        }

        /// <summary>
        /// Gets the converter from an array to this command parameter.
        /// </summary>
        public static object Converter
        {
            // The converter is built on first access and the same instance is shared by every
            // caller afterwards.
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets the selected reference.
        /// </summary>
        public IEnumerable<IComparisonMapReference> References { get; }

        /// <summary>
        /// Gets the selected target.
        /// </summary>
        public IEnumerable<IComparisonMapReference> Targets { get; }

        /// <summary>
        /// Convert method to get the map and target map.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns><see cref="CreateComparisonMapParameters"/> instances. </returns>
        private static object Convert(object values)
        {
            // The cast assumes the input is an object array; any other input throws instead of
            // returning null. An empty array yields null.
            if (((object[])values).Length >= 1)
            {
                // Position 0 must hold the document context; without one no parameter is created.
                IDocumentContext documentContext = ((object[])values)[0] as IDocumentContext;
                if (documentContext != null)
                {
                    // Positions 1 and 2 are optional: a missing slot or a value of the wrong type
                    // becomes null rather than failing, so an array of length 1 gives a parameter
                    // with no references and no targets.
                    return new CreateComparisonMapParameters(
                        documentContext,
                        ((object[])values).Length > 1 ?
                        ((object[])values)[1] as IEnumerable<IComparisonMapReference> : null,
                        ((object[])values).Length > 2 ?
                        ((object[])values)[2] as IEnumerable<IComparisonMapReference> : null);
                }
            }

            return null;
        }
    }
}
