namespace Alrinor.Sprout.Windows.Properties
{
	/// <summary>
	///   Provides culture sensitive resource strings for Telerik controls.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	internal class TelerikResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal TelerikResources()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alrinor.Sprout.Windows.Properties.TelerikResources", typeof(TelerikResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string ActivateRow
		{
			get
			{
				return ResourceManager.GetString("ActivateRow", resourceCulture);
			}
		}

		internal static string Auto_hide
		{
			get
			{
				return ResourceManager.GetString("Auto_hide", resourceCulture);
			}
		}

		internal static string BeginEdit
		{
			get
			{
				return ResourceManager.GetString("BeginEdit", resourceCulture);
			}
		}

		internal static string BeginInsert
		{
			get
			{
				return ResourceManager.GetString("BeginInsert", resourceCulture);
			}
		}

		internal static string BusyIndicatorLoading
		{
			get
			{
				return ResourceManager.GetString("BusyIndicatorLoading", resourceCulture);
			}
		}

		internal static string Cancel
		{
			get
			{
				return ResourceManager.GetString("Cancel", resourceCulture);
			}
		}

		internal static string CancelCellEdit
		{
			get
			{
				return ResourceManager.GetString("CancelCellEdit", resourceCulture);
			}
		}

		internal static string CancelRowEdit
		{
			get
			{
				return ResourceManager.GetString("CancelRowEdit", resourceCulture);
			}
		}

		internal static string Close
		{
			get
			{
				return ResourceManager.GetString("Close", resourceCulture);
			}
		}

		internal static string CloseSearchPanel
		{
			get
			{
				return ResourceManager.GetString("CloseSearchPanel", resourceCulture);
			}
		}

		internal static string CollapseHierarchyItem
		{
			get
			{
				return ResourceManager.GetString("CollapseHierarchyItem", resourceCulture);
			}
		}

		internal static string ColorEditorInitialColor
		{
			get
			{
				return ResourceManager.GetString("ColorEditorInitialColor", resourceCulture);
			}
		}

		internal static string ColorEditorPreviousColor
		{
			get
			{
				return ResourceManager.GetString("ColorEditorPreviousColor", resourceCulture);
			}
		}

		internal static string ColorEditorSelectedColor
		{
			get
			{
				return ResourceManager.GetString("ColorEditorSelectedColor", resourceCulture);
			}
		}

		internal static string ColorSelectorAutomaticColorText
		{
			get
			{
				return ResourceManager.GetString("ColorSelectorAutomaticColorText", resourceCulture);
			}
		}

		internal static string ColorSelectorMainPaletteHeaderText
		{
			get
			{
				return ResourceManager.GetString("ColorSelectorMainPaletteHeaderText", resourceCulture);
			}
		}

		internal static string ColorSelectorRecentColorsHeaderText
		{
			get
			{
				return ResourceManager.GetString("ColorSelectorRecentColorsHeaderText", resourceCulture);
			}
		}

		internal static string ColorSelectorStandardPaletteHeaderText
		{
			get
			{
				return ResourceManager.GetString("ColorSelectorStandardPaletteHeaderText", resourceCulture);
			}
		}

		internal static string CommitCellEdit
		{
			get
			{
				return ResourceManager.GetString("CommitCellEdit", resourceCulture);
			}
		}

		internal static string CommitEdit
		{
			get
			{
				return ResourceManager.GetString("CommitEdit", resourceCulture);
			}
		}

		internal static string Confirm
		{
			get
			{
				return ResourceManager.GetString("Confirm", resourceCulture);
			}
		}

		internal static string Copy
		{
			get
			{
				return ResourceManager.GetString("Copy", resourceCulture);
			}
		}

		internal static string Delete
		{
			get
			{
				return ResourceManager.GetString("Delete", resourceCulture);
			}
		}

		internal static string Dockable
		{
			get
			{
				return ResourceManager.GetString("Dockable", resourceCulture);
			}
		}

		internal static string EnterDate
		{
			get
			{
				return ResourceManager.GetString("EnterDate", resourceCulture);
			}
		}

		internal static string Error
		{
			get
			{
				return ResourceManager.GetString("Error", resourceCulture);
			}
		}

		internal static string ExpandHierarchyItem
		{
			get
			{
				return ResourceManager.GetString("ExpandHierarchyItem", resourceCulture);
			}
		}

		internal static string ExtendSelectionToCurrentUnit
		{
			get
			{
				return ResourceManager.GetString("ExtendSelectionToCurrentUnit", resourceCulture);
			}
		}

		internal static string Floating
		{
			get
			{
				return ResourceManager.GetString("Floating", resourceCulture);
			}
		}

		internal static string GridViewAlwaysVisibleNewRow
		{
			get
			{
				return ResourceManager.GetString("GridViewAlwaysVisibleNewRow", resourceCulture);
			}
		}

		internal static string GridViewClearFilter
		{
			get
			{
				return ResourceManager.GetString("GridViewClearFilter", resourceCulture);
			}
		}

		internal static string GridViewFilterAnd
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterAnd", resourceCulture);
			}
		}

		internal static string GridViewFilterContains
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterContains", resourceCulture);
			}
		}

		internal static string GridViewFilterDistinctValueNull
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterDistinctValueNull", resourceCulture);
			}
		}

		internal static string GridViewFilterDistinctValueStringEmpty
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterDistinctValueStringEmpty", resourceCulture);
			}
		}

		internal static string GridViewFilterDoesNotContain
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterDoesNotContain", resourceCulture);
			}
		}

		internal static string GridViewFilterEndsWith
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterEndsWith", resourceCulture);
			}
		}

		internal static string GridViewFilterIsContainedIn
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsContainedIn", resourceCulture);
			}
		}

		internal static string GridViewFilterIsEmpty
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsEmpty", resourceCulture);
			}
		}

		internal static string GridViewFilterIsEqualTo
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsEqualTo", resourceCulture);
			}
		}

		internal static string GridViewFilterIsGreaterThan
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsGreaterThan", resourceCulture);
			}
		}

		internal static string GridViewFilterIsGreaterThanOrEqualTo
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsGreaterThanOrEqualTo", resourceCulture);
			}
		}

		internal static string GridViewFilterIsLessThan
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsLessThan", resourceCulture);
			}
		}

		internal static string GridViewFilterIsLessThanOrEqualTo
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsLessThanOrEqualTo", resourceCulture);
			}
		}

		internal static string GridViewFilterIsNotContainedIn
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsNotContainedIn", resourceCulture);
			}
		}

		internal static string GridViewFilterIsNotEmpty
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsNotEmpty", resourceCulture);
			}
		}

		internal static string GridViewFilterIsNotEqualTo
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsNotEqualTo", resourceCulture);
			}
		}

		internal static string GridViewFilterIsNotNull
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsNotNull", resourceCulture);
			}
		}

		internal static string GridViewFilterIsNull
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterIsNull", resourceCulture);
			}
		}

		internal static string GridViewFilterMatchCase
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterMatchCase", resourceCulture);
			}
		}

		internal static string GridViewFilterOr
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterOr", resourceCulture);
			}
		}

		internal static string GridViewFilterSelectAll
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterSelectAll", resourceCulture);
			}
		}

		internal static string GridViewFilterSelectAll1
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterSelectAll1", resourceCulture);
			}
		}

		internal static string GridViewFilterShowRowsWithValueThat
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterShowRowsWithValueThat", resourceCulture);
			}
		}

		internal static string GridViewFilterStartsWith
		{
			get
			{
				return ResourceManager.GetString("GridViewFilterStartsWith", resourceCulture);
			}
		}

		internal static string GridViewGroupPanelText
		{
			get
			{
				return ResourceManager.GetString("GridViewGroupPanelText", resourceCulture);
			}
		}

		internal static string GridViewGroupPanelTopTextGrouped
		{
			get
			{
				return ResourceManager.GetString("GridViewGroupPanelTopTextGrouped", resourceCulture);
			}
		}

		internal static string Hide
		{
			get
			{
				return ResourceManager.GetString("Hide", resourceCulture);
			}
		}

		internal static string LayoutControl_HorizontalAlignment_Center
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_HorizontalAlignment_Center", resourceCulture);
			}
		}

		internal static string LayoutControl_HorizontalAlignment_Left
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_HorizontalAlignment_Left", resourceCulture);
			}
		}

		internal static string LayoutControl_HorizontalAlignment_Right
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_HorizontalAlignment_Right", resourceCulture);
			}
		}

		internal static string LayoutControl_HorizontalAlignment_Stretch
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_HorizontalAlignment_Stretch", resourceCulture);
			}
		}

		internal static string LayoutControl_SelectParent
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_SelectParent", resourceCulture);
			}
		}

		internal static string LayoutControl_VerticalAlignment_Bottom
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_VerticalAlignment_Bottom", resourceCulture);
			}
		}

		internal static string LayoutControl_VerticalAlignment_Center
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_VerticalAlignment_Center", resourceCulture);
			}
		}

		internal static string LayoutControl_VerticalAlignment_Stretch
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_VerticalAlignment_Stretch", resourceCulture);
			}
		}

		internal static string LayoutControl_VerticalAlignment_Top
		{
			get
			{
				return ResourceManager.GetString("LayoutControl_VerticalAlignment_Top", resourceCulture);
			}
		}

		internal static string MapAerialCommand
		{
			get
			{
				return ResourceManager.GetString("MapAerialCommand", resourceCulture);
			}
		}

		internal static string MapBirdseyeCommand
		{
			get
			{
				return ResourceManager.GetString("MapBirdseyeCommand", resourceCulture);
			}
		}

		internal static string MapLabelsVisibleCommand
		{
			get
			{
				return ResourceManager.GetString("MapLabelsVisibleCommand", resourceCulture);
			}
		}

		internal static string MapMapScaleKilometerFormat
		{
			get
			{
				return ResourceManager.GetString("MapMapScaleKilometerFormat", resourceCulture);
			}
		}

		internal static string MapMapScaleMeterFormat
		{
			get
			{
				return ResourceManager.GetString("MapMapScaleMeterFormat", resourceCulture);
			}
		}

		internal static string MapMapScaleMileFormat
		{
			get
			{
				return ResourceManager.GetString("MapMapScaleMileFormat", resourceCulture);
			}
		}

		internal static string MapPresetZoomLevelCity
		{
			get
			{
				return ResourceManager.GetString("MapPresetZoomLevelCity", resourceCulture);
			}
		}

		internal static string MapPresetZoomLevelNeighborhood
		{
			get
			{
				return ResourceManager.GetString("MapPresetZoomLevelNeighborhood", resourceCulture);
			}
		}

		internal static string MapPresetZoomLevelRegion
		{
			get
			{
				return ResourceManager.GetString("MapPresetZoomLevelRegion", resourceCulture);
			}
		}

		internal static string MapPresetZoomLevelState
		{
			get
			{
				return ResourceManager.GetString("MapPresetZoomLevelState", resourceCulture);
			}
		}

		internal static string MapPresetZoomLevelWorld
		{
			get
			{
				return ResourceManager.GetString("MapPresetZoomLevelWorld", resourceCulture);
			}
		}

		internal static string MapRoadCommand
		{
			get
			{
				return ResourceManager.GetString("MapRoadCommand", resourceCulture);
			}
		}

		internal static string Maximize
		{
			get
			{
				return ResourceManager.GetString("Maximize", resourceCulture);
			}
		}

		internal static string Minimize
		{
			get
			{
				return ResourceManager.GetString("Minimize", resourceCulture);
			}
		}

		internal static string MoveBottom
		{
			get
			{
				return ResourceManager.GetString("MoveBottom", resourceCulture);
			}
		}

		internal static string MoveDown
		{
			get
			{
				return ResourceManager.GetString("MoveDown", resourceCulture);
			}
		}

		internal static string MoveEnd
		{
			get
			{
				return ResourceManager.GetString("MoveEnd", resourceCulture);
			}
		}

		internal static string MoveFirst
		{
			get
			{
				return ResourceManager.GetString("MoveFirst", resourceCulture);
			}
		}

		internal static string MoveHome
		{
			get
			{
				return ResourceManager.GetString("MoveHome", resourceCulture);
			}
		}

		internal static string MoveLast
		{
			get
			{
				return ResourceManager.GetString("MoveLast", resourceCulture);
			}
		}

		internal static string MoveLeft
		{
			get
			{
				return ResourceManager.GetString("MoveLeft", resourceCulture);
			}
		}

		internal static string MoveNext
		{
			get
			{
				return ResourceManager.GetString("MoveNext", resourceCulture);
			}
		}

		internal static string MovePageDown
		{
			get
			{
				return ResourceManager.GetString("MovePageDown", resourceCulture);
			}
		}

		internal static string MovePageUp
		{
			get
			{
				return ResourceManager.GetString("MovePageUp", resourceCulture);
			}
		}

		internal static string MovePrevious
		{
			get
			{
				return ResourceManager.GetString("MovePrevious", resourceCulture);
			}
		}

		internal static string MoveRight
		{
			get
			{
				return ResourceManager.GetString("MoveRight", resourceCulture);
			}
		}

		internal static string MoveTop
		{
			get
			{
				return ResourceManager.GetString("MoveTop", resourceCulture);
			}
		}

		internal static string MoveUp
		{
			get
			{
				return ResourceManager.GetString("MoveUp", resourceCulture);
			}
		}

		internal static string OutlookBarConfigureButtons
		{
			get
			{
				return ResourceManager.GetString("OutlookBarConfigureButtons", resourceCulture);
			}
		}

		internal static string OutlookBarHorizontalSplitter
		{
			get
			{
				return ResourceManager.GetString("OutlookBarHorizontalSplitter", resourceCulture);
			}
		}

		internal static string OutlookBarVerticalResizer
		{
			get
			{
				return ResourceManager.GetString("OutlookBarVerticalResizer", resourceCulture);
			}
		}

		internal static string Paste
		{
			get
			{
				return ResourceManager.GetString("Paste", resourceCulture);
			}
		}

		internal static string Pin
		{
			get
			{
				return ResourceManager.GetString("Pin", resourceCulture);
			}
		}

		internal static string Restore
		{
			get
			{
				return ResourceManager.GetString("Restore", resourceCulture);
			}
		}

		internal static string RibbonViewGalleryButtonMore
		{
			get
			{
				return ResourceManager.GetString("RibbonViewGalleryButtonMore", resourceCulture);
			}
		}

		internal static string RibbonViewGalleryButtonUpDown
		{
			get
			{
				return ResourceManager.GetString("RibbonViewGalleryButtonUpDown", resourceCulture);
			}
		}

		internal static string RibbonViewHelp
		{
			get
			{
				return ResourceManager.GetString("RibbonViewHelp", resourceCulture);
			}
		}

		internal static string RibbonViewQATCustomize
		{
			get
			{
				return ResourceManager.GetString("RibbonViewQATCustomize", resourceCulture);
			}
		}

		internal static string RibbonViewQATMinimize
		{
			get
			{
				return ResourceManager.GetString("RibbonViewQATMinimize", resourceCulture);
			}
		}

		internal static string RibbonViewQATShowAbove
		{
			get
			{
				return ResourceManager.GetString("RibbonViewQATShowAbove", resourceCulture);
			}
		}

		internal static string RibbonViewQATShowBelow
		{
			get
			{
				return ResourceManager.GetString("RibbonViewQATShowBelow", resourceCulture);
			}
		}

		internal static string RibbonViewWindowTitleDivider
		{
			get
			{
				return ResourceManager.GetString("RibbonViewWindowTitleDivider", resourceCulture);
			}
		}

		internal static string RibbonWindowClose
		{
			get
			{
				return ResourceManager.GetString("RibbonWindowClose", resourceCulture);
			}
		}

		internal static string RibbonWindowMaximize
		{
			get
			{
				return ResourceManager.GetString("RibbonWindowMaximize", resourceCulture);
			}
		}

		internal static string RibbonWindowMinimize
		{
			get
			{
				return ResourceManager.GetString("RibbonWindowMinimize", resourceCulture);
			}
		}

		internal static string RibbonWindowRestoreDown
		{
			get
			{
				return ResourceManager.GetString("RibbonWindowRestoreDown", resourceCulture);
			}
		}

		internal static string Search
		{
			get
			{
				return ResourceManager.GetString("Search", resourceCulture);
			}
		}

		internal static string SearchByText
		{
			get
			{
				return ResourceManager.GetString("SearchByText", resourceCulture);
			}
		}

		internal static string SelectAll
		{
			get
			{
				return ResourceManager.GetString("SelectAll", resourceCulture);
			}
		}

		internal static string SelectCurrentItem
		{
			get
			{
				return ResourceManager.GetString("SelectCurrentItem", resourceCulture);
			}
		}

		internal static string SelectCurrentUnit
		{
			get
			{
				return ResourceManager.GetString("SelectCurrentUnit", resourceCulture);
			}
		}

		internal static string Tabbed_document
		{
			get
			{
				return ResourceManager.GetString("Tabbed_document", resourceCulture);
			}
		}

		internal static string TileViewItemMaximizeText
		{
			get
			{
				return ResourceManager.GetString("TileViewItemMaximizeText", resourceCulture);
			}
		}

		internal static string TileViewItemMinimizeText
		{
			get
			{
				return ResourceManager.GetString("TileViewItemMinimizeText", resourceCulture);
			}
		}

		internal static string Today
		{
			get
			{
				return ResourceManager.GetString("Today", resourceCulture);
			}
		}

		internal static string TogglePinnedRowState
		{
			get
			{
				return ResourceManager.GetString("TogglePinnedRowState", resourceCulture);
			}
		}

		internal static string TreeViewDropAfter
		{
			get
			{
				return ResourceManager.GetString("TreeViewDropAfter", resourceCulture);
			}
		}

		internal static string TreeViewDropBefore
		{
			get
			{
				return ResourceManager.GetString("TreeViewDropBefore", resourceCulture);
			}
		}

		internal static string TreeViewDropIn
		{
			get
			{
				return ResourceManager.GetString("TreeViewDropIn", resourceCulture);
			}
		}

		internal static string TreeViewDropRoot
		{
			get
			{
				return ResourceManager.GetString("TreeViewDropRoot", resourceCulture);
			}
		}

		internal static string Wizard_Cancel
		{
			get
			{
				return ResourceManager.GetString("Wizard_Cancel", resourceCulture);
			}
		}

		internal static string Wizard_Finish
		{
			get
			{
				return ResourceManager.GetString("Wizard_Finish", resourceCulture);
			}
		}

		internal static string Wizard_Help
		{
			get
			{
				return ResourceManager.GetString("Wizard_Help", resourceCulture);
			}
		}

		internal static string Wizard_Next
		{
			get
			{
				return ResourceManager.GetString("Wizard_Next", resourceCulture);
			}
		}

		internal static string Wizard_Previous
		{
			get
			{
				return ResourceManager.GetString("Wizard_Previous", resourceCulture);
			}
		}
	}
}
