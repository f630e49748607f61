/*
 * Builds the parameter object for a cut/fill map contour command, which holds the document
 * context, a provider for the map, a minimum contour length and optional contour levels. The
 * static Converter wraps the private Convert method, which turns an object array into an instance
 * by position. Convert returns null when a required slot is missing or has the wrong type, and
 * falls back to defaults for the optional slots.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class CreateCutFillMapContoursParameters : GenericCommandParameters
    {
        #region Fields

        /// <summary>
        /// Declared before Converter so it is already set when Converter's initializer reads Value;
        /// static initializers run in text order, and reversing the two would leave this field null
        /// at that point.
        /// </summary>
        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));
        private readonly ObjectProvider<ICutFillMap> cutFillMap;
        private readonly IEnumerable<double> levels;
        private readonly double minContourLength;

        #endregion Fields

        #region Constructors and Destructors

        public CreateCutFillMapContoursParameters(
            IDocumentContext documentContext, ObjectProvider<ICutFillMap> cutFillMap, double minContourLength,
            IEnumerable<double> levels)
            : base(documentContext)
        {
            if (cutFillMap == null)
            {
                // Convert returns null before reaching this constructor when the map slot is
                // missing, so this throw only fires for direct construction.
                throw new ArgumentNullException("cutFillMap");
            }

            this.cutFillMap = cutFillMap;
            this.minContourLength = minContourLength;
            // Stored as given with no copy, and it may be null when no levels are supplied.
            this.levels = levels;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public static object Converter { get; } = ConverterField.Value;

        public ObjectProvider<ICutFillMap> CutFillMap
        {
            get
            {
                return cutFillMap;
            }
        }

        public IEnumerable<double> Levels
        {
            get
            {
                return levels;
            }
        }

        public double MinContourLength
        {
            get
            {
                return minContourLength;
            }
        }

        #endregion Public Properties

        #region Methods

        /// <summary>
        /// Slots are read by position: 0 is the context, 1 is the map provider, 2 is an optional
        /// double and 3 is optional levels.
        /// </summary>
        private static object Convert(object[] values)
        {
            if (values.Length < 2)
            {
                return null;
            }

            var viewModel = values[0] as IDocumentContext;
            if (viewModel == null)
            {
                return null;
            }

            var cutFillMap = values[1] as ObjectProvider<ICutFillMap>;
            if (cutFillMap == null)
            {
                return null;
            }

            double minContourLength = 0;

            // A missing or non-double third slot leaves the length at 0.
            if (values.Length >= 3 && values[2] is double)
            {
                minContourLength = (double)values[2];
            }

            IEnumerable<double> levels = null;
            // Levels are read only when the array has exactly four entries; with three entries, or
            // with five, Levels stays null.
            if (values.Length == 4)
            {
                levels = values[3] as IEnumerable<double>;
            }

            return new CreateCutFillMapContoursParameters(viewModel, cutFillMap, minContourLength, levels);
        }

        #endregion
    }
}
