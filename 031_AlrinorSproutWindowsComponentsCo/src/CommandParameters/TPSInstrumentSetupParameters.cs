using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Parameters for TPSInstrumentSetupModel. 
    /// </summary>
    public sealed class TPSInstrumentSetupParameters : GenericCommandParameters
    {
        #region Static Fields

        /// <summary>
        /// Created on first access and then shared, so every binding gets the same converter
        /// instance.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the TPSInstrumentSetupParameters class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public TPSInstrumentSetupParameters(IDocumentContext documentContext) : this(documentContext, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TPSInstrumentSetupParameters class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="domainObjectProviders">The domain object providers.</param>
        public TPSInstrumentSetupParameters(IDocumentContext documentContext, IEnumerable<Workspace.ObjectProvider<TPSInstrumentSetup>> domainObjectProviders)
            : base(documentContext)
        {
            ObjectProviders = domainObjectProviders;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Converter that converts an object array to an TPSInstrumentSetupParameters.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets or sets the domain object provider of the TPSInstrumentSetup.
        /// </summary>
        /// <value>The domain object provider.</value>
        public IEnumerable<Workspace.ObjectProvider<TPSInstrumentSetup>> ObjectProviders { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Turns the bound values into parameters. For example, one context alone gives parameters
        /// with null providers.
        /// </summary>
        private static object Convert(object[] values)
        {
            // The first value must be the document context; without it no parameters are produced
            // at all.
            if (values.Length == 0)
                return null;

            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
                return null;

            switch (values.Length)
            {
                case 1:
                    return new TPSInstrumentSetupParameters(documentContext);

                case 2:
                    var secondObject = values[1] as IEnumerable<object>;

                    if (secondObject != null)
                    {
                        // Each item is wrapped by TryCreate and items it returns null for are
                        // dropped, so the list holds only providers that could be built.
                        var domainObjectProvider = secondObject.Select(Workspace.ObjectProvider<TPSInstrumentSetup>.TryCreate)
                            .Where(domainObjectProvider => domainObjectProvider != null).ToList();

                        // An empty result after filtering falls through to the context-only
                        // parameters rather than returning null.
                        if (domainObjectProvider.Count <= 0)
                            break;

                        return new TPSInstrumentSetupParameters(documentContext, domainObjectProvider);
                    }
                    // A second value that is not an enumerable of objects also yields context-only
                    // parameters.
                    break;

                // Three or more values are not a recognised shape, so no parameters are produced.
                default:
                    return null;
            }

            return new TPSInstrumentSetupParameters(documentContext);
        }

        #endregion
    }

}
