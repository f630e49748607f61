using System.Collections.Generic;
using System.Windows;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter that does data binding between the property view and the underlying model.
    /// </summary>
    internal class OperationAuditLogEntryPresenter : EntityPresenter<Dom.IOperationAuditLogEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationAuditLogEntryPresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public OperationAuditLogEntryPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Starts from the definitions down to the Tapeline property, then may append the image
        /// row.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var definitions = this.GetPropertyDefinitions(PropertyDefinitionKeys.Tapeline);

            // A view model of another type, or a failed extension, leaves extended null and the
            // image row is omitted.
            var extended = (this.ViewModel as OperationAuditLogEntryViewModel)?.CreateExtended<ExtendedOperationAuditLogEntry>(this.DocumentContext.Perspective);
            // With no image store there is nothing to display, so the image row is left out.
            if (extended != null && extended.ImageDataStoreKind != ImageDataStoreKind.None)
            {
                definitions.Add(this.GetPropertyDefinition("Image"));
            }

            return definitions;
        }
    }
}
