namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class holding parameters that are used to execute commands with <c>GNSSInterval</c>'s.
    /// </summary>
    public sealed class GNSSIntervalParameters : GenericCommandParameters
    {
        #region FIELDS

        /// <summary>
        /// The converter is built once on first access of Converter and shared by every binding
        /// that uses it.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(
            () => new GenericOneWayConverter(Convert));

        private readonly List<ObjectProvider<IGNSSInterval>> gnssIntervals;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSIntervalParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="gnssIntervals">The <c>GNSSInterval</c>'s as object provider.</param>
        public GNSSIntervalParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<IGNSSInterval>> gnssIntervals)
            : base(documentContext)
        {
            // The list is always created, so GNSSIntervals is never null and is empty when no
            // intervals are given.
            this.gnssIntervals = new List<ObjectProvider<IGNSSInterval>>();

            // A null sequence is accepted here and leaves the list empty, unlike the GNSS chain
            // parameters which throw.
            if (gnssIntervals != null)
            {
                // The items are copied into a private list, so later changes to the caller's
                // sequence do not change this parameter.
                this.gnssIntervals.AddRange(gnssIntervals);
            }  
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSIntervalParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        public GNSSIntervalParameters(IDocumentContext documentContext)
            : base(documentContext)
        {
            gnssIntervals = new List<ObjectProvider<IGNSSInterval>>();
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        /// <summary>
        /// Gets the <c>GNSSInterval</c>'s.
        /// </summary>
        /// <value>The <c>GNSSInterval</c>'s.</value>
        public IEnumerable<ObjectProvider<IGNSSInterval>> GNSSIntervals => gnssIntervals;

        #endregion

        #region METHODS

        /// <summary>
        /// Expects exactly the document context followed by the intervals; any other count or a
        /// wrong type yields null rather than a parameter.
        /// </summary>
        private static object Convert(object[] values)
        {
            IDocumentContext documentContext = null;
            IEnumerable<ObjectProvider<IGNSSInterval>> gnssIntervals = null;
            if (values.Length == 2)
            {
                documentContext = values[0] as IDocumentContext;
                gnssIntervals = values[1] as IEnumerable<ObjectProvider<IGNSSInterval>>;
                return documentContext != null && gnssIntervals != null ? new GNSSIntervalParameters(documentContext, gnssIntervals) : (object)null;
            }
            else
            {
                return null;
            } 
        }

        #endregion
    }
}
