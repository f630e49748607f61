namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
	/// <summary>Interface for describing a detail object which represents a selection from masters collection.
	/// The collection is specified by <see cref="SelectionGroup" />. If an item has <see cref="Selectable" />
	/// equals False, its <see cref="SelectionGroup" /> will be not processed by <see cref="SelectableMasterDetailControlViewModel" />.
	/// Used for example for geometry selection within <see cref="SelectableMasterDetailControlViewModel" /> by
	/// <see cref="ImageGeometryGroupSelectionItem" />.</summary>
	public interface IGroupSelectionItem
	{
		/// <summary>Indicates whether this detail item should be processed by <see cref="SelectableMasterDetailControlViewModel" />.
		/// Set this flag to False if the <see cref="SelectionGroup" /> should be no longer be used and normal selection mechanism
		/// of <see cref="SelectableMasterDetailControlViewModel" /> should be used.</summary>
		bool Selectable { get; }

		/// <summary>It should contain the collection of master items from which this element has to be selected.
		/// If null the selection is ignored.</summary>
		string SelectionGroup { get; }
	}
}
