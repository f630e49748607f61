namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
	using System;
	using System.Linq;
	using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
	using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;

	#region TPSTabViewModel

	/// <summary>
	/// TPS Tab ViewModel
	/// </summary>
	internal sealed partial class TPSTabViewModel : TabViewModelBase
	{
		#region Fields

		/// <summary>
		/// Owns the five root view models. The grid properties only pass its roots through, so they
		/// reflect whatever roots it holds when read.
		/// </summary>
		private readonly TPSTreeBuilder treebuilder;

		#endregion

		#region Properties

		/// <summary>
		/// Indicates whether the ObjectInspector has any items to show
		/// </summary>
		public override bool HasItems
		{
			// True when at least one entry in Items has content. It is false for an empty Items
			// collection.
			get
			{
				// if all its items are empty (there do not exist items
				// with any children), then the object inspector is considered empty
				return this.Items.Any(i => i.HasItems);
			}
		}

		/// <summary>
		/// Gets the root node view model of the TPS instrument setup.
		/// </summary>
		public RootContainerViewModel TPSInstrumentSetupGrid
		{
			get { return treebuilder.TPSInstrumentSetupRoot; }
		}

		/// <summary>
		/// Gets the root node view model of the TPS measure foresight application.
		/// </summary>
		public RootContainerViewModel TPSMeasureForesightApplicationGrid
		{
			get { return treebuilder.TPSMeasureForesightApplicationRoot; }
		}

		/// <summary>
		/// Gets the root node view model of the TPS measure.
		/// </summary>
		public RootContainerViewModel TPSMeasurementGrid
		{
			get { return this.treebuilder.TPSMeasurementRoot; }
		}

		/// <summary>
		/// Gets the root node view model of the TPS Set of Angles application.
		/// </summary>
		public RootContainerViewModel TPSSetsOfAnglesApplicationGrid
		{
			get { return this.treebuilder.TPSSetsOfAnglesApplicationRoot; }
		}

		/// <summary>
		/// Gets the root node view model of the TPS traverse Application.
		/// </summary>
		public RootContainerViewModel TPSTraverseApplicationGrid
		{
			get { return this.treebuilder.TPSTraverseApplicationRoot; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Handles the TreeUpdated event of the tree builder.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="TreeUpdatedEventArgs"/> instance containing the event data.</param>
		private void Treebuilder_TreeUpdated(object sender, TreeUpdatedEventArgs e)
		{
			// Clears the busy flag on all five roots only after the whole rebuild is reported. A
			// grid added to one handler but not the other would stay busy or never show as busy.
			TPSInstrumentSetupGrid.Root.ChildrenUpdating = false;
			TPSMeasureForesightApplicationGrid.Root.ChildrenUpdating = false;
			TPSMeasurementGrid.Root.ChildrenUpdating = false;
			TPSSetsOfAnglesApplicationGrid.Root.ChildrenUpdating = false;
			TPSTraverseApplicationGrid.Root.ChildrenUpdating = false;
		}

		/// <summary>
		/// Sets the busy flag on all five grid roots before the builder rebuilds their trees. Each
		/// grid must be listed here and in the TreeUpdated handler, or it could stay marked as
		/// updating.
		/// </summary>
		private void Treebuilder_TreeUpdating(object sender, EventArgs e)
		{
			TPSInstrumentSetupGrid.Root.ChildrenUpdating = true;
			TPSMeasureForesightApplicationGrid.Root.ChildrenUpdating = true;
			TPSMeasurementGrid.Root.ChildrenUpdating = true;
			TPSSetsOfAnglesApplicationGrid.Root.ChildrenUpdating = true;
			TPSTraverseApplicationGrid.Root.ChildrenUpdating = true;
		}

		#endregion
	}

	#endregion    
}
