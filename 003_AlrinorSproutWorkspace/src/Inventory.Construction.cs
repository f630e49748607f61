using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Workspace
{
	public sealed partial class Inventory
	{
		/// <summary>Opens the inventory that the definition names, over a catalog of its storage.</summary>
		private Inventory(InventoryDefinition inventoryDefinition)
			: base(InventoryCatalog.Create(inventoryDefinition))
		{
			Definition = inventoryDefinition;
		}
	}
}
