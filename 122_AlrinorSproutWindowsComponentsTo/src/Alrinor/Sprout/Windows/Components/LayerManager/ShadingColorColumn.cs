namespace Alrinor.Sprout.Windows.Components.LayerManager
{
    using Dom.Features;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using System.Windows.Data;
    using System.Windows;
    using System.Collections.Generic;
    using Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels;
    using Telerik.Windows.Controls.GridView;
    using Alrinor.Sprout.Windows.Controls.GridViewColumns;
    using Telerik.Windows;
    using System.Windows.Media.Animation;
    using System;

    /// <summary>
    /// A shading color.
    /// </summary>
    public class ShadingColorColumn : ColorPickerColumn
    {
        /// <summary>
        /// Determines if the combobox should be enabled.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// A boolean.
        /// </returns>
        private bool ComboBoxEnabledHelper(IDomainItemViewModel item)
        {
            // Always true, so the combo box is enabled for every item, including null.
            return true;
        }

        /// <summary>
        /// Returns null for every cell; the grid gets no edit element from this column.
        /// </summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return null;
        }

        /// <summary>
        /// The create cell element.
        /// </summary>
        /// <param name="cell">
        /// The cell.
        /// </param>
        /// <param name="dataItem">
        /// The data item.
        /// </param>
        /// <returns>
        /// The <see cref="FrameworkElement"/>.
        /// </returns>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // Returns null for every cell, so this column supplies no display element.
            return null;
        }

        /// <summary>
        /// The get new value from editor.
        /// </summary>
        /// <param name="editor">
        /// The editor.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object GetNewValueFromEditor(object editor)
        {
            // Always null, so the value read from any editor is null.
            return null;
        }

        /// <summary>
        /// The update source with editor value.
        /// </summary>
        /// <param name="gridViewCell">
        /// The grid view cell.
        /// </param>
        /// <returns>
        /// The <see cref="IList{String}"/>.
        /// </returns>
        public override IList<string> UpdateSourceWithEditorValue(GridViewCell gridViewCell)
        {
            // Returns null rather than an empty list; callers reading the result must check for
            // null.
            return null;
        }

        /// <summary>
        /// The get binding.
        /// </summary>
        /// <returns>
        /// The <see cref="Binding"/>.
        /// </returns>
        private Binding GetBinding()
        {
            // Always null; a caller must not apply the result to a target without checking it.
            return null;
        }
    }
}
