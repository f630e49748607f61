/*
 * Builds the parameter object for an export command: a document context, a flag for exporting only
 * the selection, and a key for a special directory. Both settings can be changed after
 * construction. The static Converter wraps Convert, which maps slot 0 to the context, slot 1 to
 * the flag and slot 2 to the key, with defaults when a slot is missing or has the wrong type.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class ExportParameters : GenericCommandParameters
    {
        #region Static Fields

        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));

        #endregion

        #region Fields

        private bool exportSelection;

        private string specialDirectoryKey;

        #endregion

        #region Constructors and Destructors

        public ExportParameters(IDocumentContext documentContext) : base(documentContext)
        {
            // The key starts as an empty string, not null; the other constructor runs this one
            // first and then overwrites it.
            this.specialDirectoryKey = string.Empty;
        }

        public ExportParameters(IDocumentContext documentContext, bool exportSelection, string specialDirectoryKey) : this(documentContext)
        {
            this.ExportSelection = exportSelection;
            // This value is stored as given, so a null argument replaces the empty default with
            // null.
            this.SpecialDirectoryKey = specialDirectoryKey;
        }

        #endregion

        #region Public Properties

        public static object Converter { get; } = ConverterField.Value;

        public bool ExportSelection
        {
            get
            {
                return this.exportSelection;
            }

            set
            {
                this.exportSelection = value;
            }
        }

        /// <summary>
        /// The setter has no check, so this property can hold null as well as an empty string.
        /// </summary>
        public string SpecialDirectoryKey
        {
            get
            {
                return this.specialDirectoryKey;
            }

            set
            {
                this.specialDirectoryKey = value;
            }
        }

        #endregion

        #region Methods

        private static object Convert(object[] values)
        {
            if (values.Length == 0)
            {
                return null;
            }

            IDocumentContext viewModel = values[0] as IDocumentContext;
            if (viewModel == null)
            {
                return null;
            }

            // A single slot uses the context-only constructor, so the flag is false and the key is
            // empty.
            if (values.Length == 1)
            {
                return new ExportParameters(viewModel);
            }

            bool exportSelection = false;
            if (values.Length > 1 && values[1] is bool)
            {
                exportSelection = (bool)values[1];
            }

            // Example: [ctx, "x"] gives false and an empty key, because "x" is in slot 1, where a
            // bool is expected.
            string secondStringValue = string.Empty;
            if (values.Length > 2 && values[2] is string)
            {
                secondStringValue = (string)values[2];
            }

            return new ExportParameters(viewModel, exportSelection, secondStringValue);
        }

        #endregion
    }
}
