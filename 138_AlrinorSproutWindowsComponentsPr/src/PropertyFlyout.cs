/*
 * Extends the property-grid flyout so it also carries the property definition it was opened for,
 * alongside the flyout, identifier and view model passed to the base class.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal sealed class PropertyFlyout : PropertyGridFlyout
	{
		public PropertyFlyout( EnhancedFlyout flyout, string id, PropertyChangedBase viewModel, PropertyDefinition propertyDefinition ) : base( flyout, id, viewModel )
		{
			this.PropertyDefinition = propertyDefinition;
		}

		/// <summary>
		/// Set only by the constructor, which stores the given definition unchecked, so it may be
		/// null.
		/// </summary>
		public PropertyDefinition PropertyDefinition { get; private set; }
	}
}
