using System;
using Alrinor.Sprout.Dom.Gnss;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Parameter type containing all important information for Command execution
    /// for Command Area "Set GNSS Mode"
    /// </summary>
    public class SetGNSSModeCommandParameter : GenericCommandParameters
    {
        /// <summary>
        /// Unlike the other parameter types, this converter is only created on the first read of
        /// Converter.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter((s, p) => Convert(s, p)));
        private readonly Boolean _clearSelectionForUnusedReferences;
        private readonly IDictionary<IObjectReference, ProcessingTool?> _objectReferences;
        private readonly KeyValuePair<Boolean, ProcessingTool?> _useSelection;

        /// <summary>
        /// Create a new instance of the <see cref="SetGNSSModeCommandParameter"/> class
        /// using the current selection information.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="mode">The processing tool mode to use.</param>
        public SetGNSSModeCommandParameter(IDocumentContext documentContext, ProcessingTool? mode)
            : base(documentContext)
        {
            // In selection mode ObjectReferences stays null and ClearSelectionForUnusedReferences
            // stays false; a null mode is still stored with the true flag.
            _useSelection = new KeyValuePair<Boolean, ProcessingTool?>(true, mode);
        }

        /// <summary>
        /// Create a new instance of the <see cref="SetGNSSModeCommandParameter"/> class using the specified
        /// object references.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="mode">The processing tool mode to use.</param>
        /// <param name="objectReferences">The objects references.</param>
        /// <exception cref="System.ArgumentNullException">objectReferences</exception>
        public SetGNSSModeCommandParameter(IDocumentContext documentContext, ProcessingTool? mode, params IObjectReference[] objectReferences)
            : base(documentContext)
        {
            // Only a null array is rejected; an empty array gives an empty dictionary, and
            // UseSelection keeps its default of false with a null mode.
            if (objectReferences == null)
                throw new ArgumentNullException("objectReferences");

            // Every reference gets the same mode. A null element makes ToDictionary throw
            // ArgumentNullException, and a repeated reference makes it throw ArgumentException.
            _objectReferences = objectReferences.ToDictionary(r => r, r => mode);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SetGNSSModeCommandParameter"/> class using the specified
        /// object references.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="objectReferences">The dictionary of objects references along with the related processing tool to use.
        /// If a null Processing Tool is specified, then nothing is changed for the corresponding object reference and one
        /// could use this parameter to toggle the selection state.
        /// </param>
        /// <param name="clearSelectionForUnusedReferences">If set to true, the selection is cleared for unused
        /// object references.</param>
        public SetGNSSModeCommandParameter(IDocumentContext documentContext, IDictionary<IObjectReference, ProcessingTool?> objectReferences, bool clearSelectionForUnusedReferences)
            : base(documentContext)
        {
            if (objectReferences == null)
                throw new ArgumentNullException("objectReferences");

            // The caller's dictionary is stored, not copied, so later changes to it are seen
            // through ObjectReferences.
            _objectReferences = objectReferences;
            _clearSelectionForUnusedReferences = clearSelectionForUnusedReferences;
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>
        /// The converter.
        /// </value>
        public static object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Defines if only a selection has to be used or if given.
        /// When value is set, objectReferences are ignored.
        /// </summary>
        public KeyValuePair<bool, ProcessingTool?> UseSelection
        {
            get { return _useSelection; }
        }

        /// <summary>
        /// A structure describing that can be used to set Gnss processing tool parameters.
        /// </summary>
        public IDictionary<IObjectReference, ProcessingTool?> ObjectReferences
        {
            get { return _objectReferences; }
        }

        /// <summary>
        /// flag to indicate whether or not a selection state is build or not
        /// </summary>
        public bool ClearSelectionForUnusedReferences
        {
            get { return _clearSelectionForUnusedReferences; }
        }

        private static object Convert(object[] values, object parameter)
        {
            // The converter parameter must be a boxed ProcessingTool; a null or other type, or any
            // count other than one bound value, yields null.
            if (values.Length != 1 || !(parameter is ProcessingTool))
                return null;

            var ctx         = values[0] as IDocumentContext;
            var processTool = (ProcessingTool)parameter;

            // Only the selection constructor is reachable from bindings; the object-reference
            // forms must be built in code.
            if (ctx != null) return new SetGNSSModeCommandParameter(ctx, processTool);

            return null;
        }
    }
}
