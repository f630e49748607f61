namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class holding parameters that are used to execute commands with GNSS chains.
    /// </summary>
    public sealed class GNSSChainParameters : GenericCommandParameters
    {
        #region FIELDS

        /// <summary>
        /// The converter is built once on first access of Converter and shared by every binding
        /// that uses it.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(
            () => new GenericOneWayConverter(Convert));

        private readonly List<ObjectProvider<IGNSSChain>> gnssChains;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSChainParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="gnssChains">The GNSS chains as a enumeration of <c>Object</c> providers.</param>
        public GNSSChainParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<IGNSSChain>> gnssChains)
            : base(documentContext)
        {
            this.gnssChains = new List<ObjectProvider<IGNSSChain>>();
            // The list is created before this check, but a null sequence still makes construction
            // fail.
            if (gnssChains == null)
            {
                throw new ArgumentNullException(Resources.StringTable.ArgumentIsNull);
            }

            // The chains are copied, so later changes to the caller's sequence do not change this
            // parameter.
            this.gnssChains.AddRange(gnssChains);
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        /// <summary>
        /// Gets the GNSS chains as enumeration of object providers.
        /// </summary>
        /// <value>The GNSS chains as enumeration of object providers.</value>
        public IEnumerable<ObjectProvider<IGNSSChain>> GNSSChains => gnssChains;

        #endregion

        #region METHODS

        /// <summary>
        /// Expects exactly the document context followed by the chains; any other count or a wrong
        /// type yields null.
        /// </summary>
        private static object Convert(object[] values)
        {
            IDocumentContext documentContext = null;
            IEnumerable<ObjectProvider<IGNSSChain>> gnssChains = null;
            if (values.Length == 2)
            {
                documentContext = values[0] as IDocumentContext;
                gnssChains = values[1] as IEnumerable<ObjectProvider<IGNSSChain>>;

                // Checking for null here keeps the constructor from throwing when a binding value
                // is not yet available.
                return documentContext != null && gnssChains != null
                    ? new GNSSChainParameters(documentContext, gnssChains)
                    : (object)null;
            }

            return null;
        }

        #endregion
    }
}
