using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	/// <summary>
	/// The CAD settings.
	/// </summary>
	public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
	{
		#region Fields

		/// <summary>
		/// The cad settings.
		/// </summary>
		private readonly ActiveProjectSettingMediator<CADConversionSettings> cadSettingsMediator;

		/// <summary>
		/// The context manager.
		/// </summary>
		private readonly Lazy<IDocumentContextManager> contextManager;

		/// <summary>
		/// The defaultPointRole.
		/// </summary>
		private readonly EnumViewModel defaultPointRole;

		/// <summary>
		/// The namingScheme.
		/// </summary>
		private readonly EnumViewModel namingScheme;

		/// <summary>
		/// The project settings mediator.
		/// </summary>
		private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;

		/// <summary>
		/// The CAD conversion settings.
		/// </summary>
		// ReSharper disable once NotAccessedField.Local
		private Lazy<CADConversionSettings> cadSettings;

		/// <summary>
		/// The can save settings.
		/// </summary>
		private bool canSaveSettings;

		/// <summary>
		/// An instance of <see cref="bool"/>.
		/// </summary>
		private bool isActive;

		/// <summary>
		/// The is alignment code attributes fly out open.
		/// </summary>
		private bool isAlignmentCodeAttributesFlyoutOpen;

		/// <summary>
		/// The is area code attributes fly out open.
		/// </summary>
		private bool isAreaCodeAttributesFlyoutOpen;

		/// <summary>
		/// The is line code attributes fly out open.
		/// </summary>
		private bool isLineCodeAttributesFlyoutOpen;

		/// <summary>
		/// The is point code annotations fly out open.
		/// </summary>
		private bool isPointCodeAnnotationsFlyoutOpen;

		/// <summary>
		/// The is point code attributes fly out open.
		/// </summary>
		private bool isPointCodeAttributesFlyoutOpen;

		/// <summary>
		/// The orginal code instance.
		/// </summary>
		// ReSharper disable once NotAccessedField.Local
		private CodeInstance orginalCodeInstance;

		/// <summary>
		/// The point annotation 1.
		/// </summary>
		private string pointAnnotation1;

		/// <summary>
		/// The point annotation 2.
		/// </summary>
		private string pointAnnotation2;

		/// <summary>
		/// The point annotation 3.
		/// </summary>
		private string pointAnnotation3;

		/// <summary>
		/// The point annotation 4.
		/// </summary>
		private string pointAnnotation4;

		/// <summary>
		/// The selected alignment code.
		/// </summary>
		private CodeInfoViewModel selectedAlignmentCode;

		/// <summary>
		/// The selected alignment layer.
		/// </summary>
		private LayerViewModel selectedAlignmentLayer;

		/// <summary>
		/// The selected area code.
		/// </summary>
		private CodeInfoViewModel selectedAreaCode;

		/// <summary>
		/// The selected area layer.
		/// </summary>
		private LayerViewModel selectedAreaLayer;

		/// <summary>
		/// The selected filter.
		/// </summary>
		private CADSettingsFilter selectedFilter;

		/// <summary>
		/// The selected line code.
		/// </summary>
		private CodeInfoViewModel selectedLineCode;

		/// <summary>
		/// The selected line layer.
		/// </summary>
		private LayerViewModel selectedLineLayer;

		/// <summary>
		/// The selected point code.
		/// </summary>
		private CodeInfoViewModel selectedPointCode;

		/// <summary>
		/// The selected point layer.
		/// </summary>
		private LayerViewModel selectedPointLayer;

		/// <summary>
		/// The selected string line layer.
		/// </summary>
		private LayerViewModel selectedStringLineLayer;

		/// <summary>
		/// The selected surface layer.
		/// </summary>
		private LayerViewModel selectedSurfaceLayer;

		/// <summary>
		/// The unit settings.
		/// </summary>
		private Lazy<IUnitSettings> unitSettings;

		#endregion

		/// <summary>
		/// The logger.
		/// </summary>
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The "accept all code annotations" command.
		/// </summary>
		private readonly ICommand acceptCodeAnnotations;

		/// <summary>
		/// The "accept all code attributes" command.
		/// </summary>
		private readonly ICommand acceptCodeAttributes;

		/// <summary>
		/// The alignment code attribute summary.
		/// </summary>
		private string alignmentCodeAttributeSummary;

		/// <summary>
		/// The area code attribute summary.
		/// </summary>
		private string areaCodeAttributeSummary;

		/// <summary>
		/// Codes that are used to create areas.
		/// </summary>
		private readonly BindableCollection<CodeInfoViewModel> areaCodes;

		/// <summary>
		/// The "cancel code annotations" command.
		/// </summary>
		private readonly ICommand cancelCodeAnnotations;

		/// <summary>
		/// The "cancel" command.
		/// </summary>
		private readonly ICommand cancelCodeAttributes;

		/// <summary>
		/// The filters.
		/// </summary>
		private readonly List<CADSettingsFilter> filters;

		/// <summary>
		/// The is alignment filter active.
		/// </summary>
		private bool isAlignmentFilterActive;

		/// <summary>
		/// The is "all" filter active.
		/// </summary>
		private bool isAllFilterActive;

		/// <summary>
		/// The is area filter active.
		/// </summary>
		private bool isAreaFilterActive;

		/// <summary>
		/// The is line filter (construction lines) active.
		/// </summary>
		private bool isLineFilterActive;

		/// <summary>
		/// The layers.
		/// </summary>
		private BindableCollection<LayerViewModel> layers;

		/// <summary>
		/// The line code attribute summary.
		/// </summary>
		private string lineCodeAttributeSummary;

		/// <summary>
		/// Codes that are used to create lines.
		/// </summary>
		private readonly BindableCollection<CodeInfoViewModel> lineCodes;

		/// <summary>
		/// The "accept point code annotations" command.
		/// </summary>
		private readonly ICommand pointCodeAnnotationsAccept;

		/// <summary>
		/// The "cancel point code annotation" command.
		/// </summary>
		private readonly ICommand pointCodeAnnotationsCancel;

		/// <summary>
		/// The point code attribute summary.
		/// </summary>
		private string pointCodeAttributeSummary;

		/// <summary>
		/// Codes that are used to create points.
		/// </summary>
		private readonly BindableCollection<CodeInfoViewModel> pointCodes;

		/// <summary>
		/// The is point filter active.
		/// </summary>
		private bool isPointFilterActive;

		/// <summary>
		/// The is road filter active.
		/// </summary>
		private bool isRoadFilterActive;

		/// <summary>
		/// The is surface filter active.
		/// </summary>
		private bool isSurfaceFilterActive;

		/// <summary>
		/// The orginal point code instance.
		/// </summary>
		private CodeInstance orginalPointCodeInstance;

		/// <summary>
		/// The orginal alignment code instance.
		/// </summary>
		private CodeInstance orginalAlignmentCodeInstance;

		/// <summary>
		/// The orginal area code instance.
		/// </summary>
		private CodeInstance orginalAreaCodeInstance;

		/// <summary>
		/// The orginal line code instance.
		/// </summary>
		private CodeInstance orginalLineCodeInstance;

		/// <summary>
		/// Determines whether the role changed.
		/// </summary>
		private bool roleChanged;

		/// <summary>
		/// Determines whether the annotation changed.
		/// </summary>
		private bool annotationChanged;

		/// <summary>
		/// Gets the code attribute summary for alignment.
		/// </summary>
		/// <value>
		/// The code attribute summary.
		/// </value>
		public string AlignmentCodeAttributeSummary
		{
			get
			{
				return alignmentCodeAttributeSummary;
			}

			// The private setter raises no property change, so code that updates this summary has
			// to notify the view itself.
			private set
			{
				alignmentCodeAttributeSummary = value;
			}
		}

		/// <summary>
		/// Gets the alignment name template.
		/// </summary>
		/// <value>
		/// The alignment name template.
		/// </value>
		public string AlignmentNameTemplate
		{
			get
			{
				return cadSettings.Value.AlignmentNameTemplate;
			}

			set
			{
				// Returning early on an equal value keeps a rebind or a repeated value from
				// causing an extra save and change notification.
				if (cadSettings.Value.AlignmentNameTemplate == value)
				{
					return;
				}

				cadSettings.Value.AlignmentNameTemplate = value;
				// Every setter on the settings object calls SaveAndNotify with the key
				// "CADSettings". That passes the whole shared settings instance, so one edit
				// writes every field back at once.
				SaveAndNotify(cadSettingsMediator, cadSettings, "CADSettings");
			}
		}

		/// <summary>
		/// Gets the code attribute summary for area.
		/// </summary>
		/// <value>
		/// The area code attribute summary.
		/// </value>
		public string AreaCodeAttributeSummary
		{
			get
			{
				return areaCodeAttributeSummary;
			}

			// The private setter raises no notification, so changes have to be announced by the
			// caller.
			private set
			{
				areaCodeAttributeSummary = value;
			}
		}

		/// <summary>
		/// Gets the area codes.
		/// </summary>
		/// <value>
		/// The area codes.
		/// </value>
		public BindableCollection<CodeInfoViewModel> AreaCodes
		{
			get
			{
				return areaCodes;
			}
		}

		/// <summary>
		/// Gets the area name template.
		/// </summary>
		/// <value>
		/// The area name template.
		/// </value>
		public string AreaNameTemplate
		{
			get
			{
				return cadSettings.Value.AreaNameTemplate;
			}

			set
			{
				// string.Equals treats two nulls as equal and a null as different from an empty
				// string, so clearing the box to empty still saves.
				if (string.Equals(cadSettings.Value.AreaNameTemplate, value))
				{
					return;
				}

				cadSettings.Value.AreaNameTemplate = value;
				SaveAndNotify(cadSettingsMediator, cadSettings, "CADSettings");
			}
		}

		/// <summary>
		/// Gets the "accept all code annotations" command.
		/// </summary>
		/// <value>
		/// The "accept all code annotations" command.
		/// </value>
		public ICommand AcceptCodeAnnotationsCommand
		{
			get
			{
				return acceptCodeAnnotations;
			}
		}

		/// <summary>
		/// Gets the "accept all code attributes" command.
		/// </summary>
		/// <value>
		/// The "accept all code attributes" command.
		/// </value>
		public ICommand AcceptCodeAttributesCommand
		{
			get
			{
				return acceptCodeAttributes;
			}
		}

		/// <summary>
		/// Gets the "cancel code annotations" command.
		/// </summary>
		/// <value>
		/// The "cancel code annotations" command.
		/// </value>
		public ICommand CancelCodeAnnotationsCommand
		{
			get
			{
				return cancelCodeAnnotations;
			}
		}

		/// <summary>
		/// Gets the "cancel code attributes" command.
		/// </summary>
		/// <value>
		/// The "cancel code attributes" command.
		/// </value>
		public ICommand CancelCodeAttributesCommand
		{
			get
			{
				return cancelCodeAttributes;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the settings of the selected filter differ from the default values.
		/// </summary>
		/// <value>
		/// true if this instance can set default values; otherwise, if false.
		/// </value>
		public bool CanSetDefaultValues
		{
			get
			{
				// Each filter is checked on its own, and any other filter value falls through to
				// an OR across all six groups, so the "all" view reports a difference whenever any
				// single group differs from its defaults.
				var cadSettings = this.cadSettings.Value;

				if (selectedFilter == CADSettingsFilter.Points)
				{
					return cadSettings.HasPointChanges();
				}

				if (selectedFilter == CADSettingsFilter.Lines)
				{
					return cadSettings.HasLineChanges();
				}

				if (selectedFilter == CADSettingsFilter.Areas)
				{
					return cadSettings.HasAreaChanges();
				}

				if (selectedFilter == CADSettingsFilter.Surfaces)
				{
					return cadSettings.HasSurfaceChanges();
				}

				if (selectedFilter == CADSettingsFilter.Alignments)
				{
					return cadSettings.HasAlignmentChanges();
				}

				if (selectedFilter == CADSettingsFilter.Roads)
				{
					return cadSettings.HasRoadChanges();
				}

				// Any other filter (All) shows the combined result of all groups.
				return cadSettings.HasPointChanges()
					|| cadSettings.HasLineChanges()
					|| cadSettings.HasAreaChanges()
					|| cadSettings.HasSurfaceChanges()
					|| cadSettings.HasAlignmentChanges()
					|| cadSettings.HasRoadChanges();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the alignment nodes should be converted to an area.
		/// </summary>
		/// <value>
		///	true if [convert closed alignment to area]; otherwise, false.
		/// </value>
		public bool ConvertClosedLineToArea
		{
			get
			{
				return this.cadSettings.Value.ConvertClosedLineToArea;
			}

			set
			{
				// An unchanged value is skipped so the settings are not saved again for nothing.
				if (this.cadSettings.Value.ConvertClosedLineToArea == value)
				{
					return;
				}

				// The value lands in the shared CAD settings and is saved right away, not held
				// until a later accept step.
				this.cadSettings.Value.ConvertClosedLineToArea = value;
				SaveAndNotify(this.cadSettingsMediator, this.cadSettings, "CADSettings");
			}
		}

		/// <summary>
		/// Gets or sets the default height.
		/// </summary>
		/// <value>
		/// The default height.
		/// </value>
		public double DefaultHeight
		{
			get
			{
				return cadSettings.Value.DefaultHeight;
			}

			set
			{
				// object.Equals boxes both doubles and compares them with Double.Equals. This is
				// exact, so a value that differs in the last digit still saves, and NaN counts as
				// equal to NaN, so setting NaN again does not save.
				if (object.Equals(cadSettings.Value.DefaultHeight, value))
				{
					return;
				}

				// The value is stored as given. No range or sign check happens here before it is
				// saved.
				cadSettings.Value.DefaultHeight = value;

				SaveAndNotify(cadSettingsMediator, cadSettings, "CADSettings");
			}
		}

		/// <summary>
		/// Gets the value for the default point role enumeration.
		/// </summary>
		/// <value>
		/// The ordered list of default point role values.
		/// </value>
		public IList<EnumValue> DefaultPointRoleValues
		{
			get
			{
				// Builds a new list sorted by Description on every read, so the UI sees the values
				// alphabetically rather than in enum order. The binding gets a fresh list each
				// time.
				return defaultPointRole.Values.OrderBy(item => item.Name).ToList();
			}
		}

		/// <summary>
		/// Gets the default settings.
		/// </summary>
		/// <value>
		/// The default settings.
		/// </value>
		public CADConversionSettings DefaultSettings
		{
			get
			{
				// Returns the mediator's default instance, which is the baseline the Has...Changes
				// checks compare against.
				return cadSettingsMediator.DefaultSettings;
			}
		}

		/// <summary>
		/// Gets the filters.
		/// </summary>
		/// <value>
		/// The filters.
		/// </value>
		public List<CADSettingsFilter> Filters
		{
			get
			{
				return filters;
			}
		}

		/// <summary>
		/// Gets the group header text.
		/// </summary>
		/// <value>
		/// The group header text.
		/// </value>
		public string GroupHeaderText
		{
			get
			{
				// Returns a resource key, not display text. The view is expected to look this key
				// up to show the header.
				return "IDS_CADCONVERSIONSETTINGS_MISCELLANEOUS_GROUP_HEADER_TEXT";
			}
		}

		/// <summary>
		/// Gets or sets the height to exclude.
		/// </summary>
		/// <value>
		/// The height to exclude.
		/// </value>
		public double HeightToExclude
		{
			get
			{
				return cadSettings.Value.HeightToExclude;
			}

			set
			{
				// Uses the same exact comparison as DefaultHeight: an exactly equal value is
				// ignored, and any other change saves all CAD settings.
				if (object.Equals(cadSettings.Value.HeightToExclude, value))
				{
					return;
				}

				cadSettings.Value.HeightToExclude = value;

				SaveAndNotify(cadSettingsMediator, cadSettings, "CADSettings");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether is alignment code attributes fly out open.
		/// </summary>
		/// <value>
		/// The is alignment code attributes fly out open.
		/// </value>
		public bool IsAlignmentCodeAttributesFlyoutOpen
		{
			get
			{
				return isAlignmentCodeAttributesFlyoutOpen;
			}

			set
			{
				// The equality guard stops a binding that writes back its own value from sending a
				// redundant change notification.
				if (isAlignmentCodeAttributesFlyoutOpen == value)
				{
					return;
				}

				isAlignmentCodeAttributesFlyoutOpen = value;
				NotifyOfPropertyChange(() => this.IsAlignmentCodeAttributesFlyoutOpen);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the alignment filter is active.
		/// </summary>
		/// <value>
		/// <c>True</c> if the alignment filter is active, <c>False</c> otherwise.
		/// </value>
		public bool IsAlignmentFilterActive
		{
			get
			{
				return isAlignmentFilterActive;
			}

			// This flag is set only from inside the class and raises no notification, so whoever
			// changes the filter must also notify the view.
			private set
			{
				isAlignmentFilterActive = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the selected alignment is selectable.
		/// </summary>
		/// <value>
		/// true if this instance is alignment layer selectable; otherwise, if false.
		/// </value>
		public bool IsAlignmentLayerSelectable
		{
			get
			{
				// A null code selection is treated the same as a code with no CodeInfo.
				var codeInfo = selectedAlignmentCode == null ? null : selectedAlignmentCode.CodeInfo;
				// The layer picker is enabled only while no code is selected or the selected code
				// has no CodeLayer of its own. Once a code brings its own layer, that layer wins
				// and the picker is locked.
				return codeInfo == null || codeInfo.CodeLayer == null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the filter "Select all" is active.
		/// </summary>
		/// <value>
		/// <c>True</c> if the filter "Select all" is active, <c>False</c> otherwise.
		/// </value>
		public bool IsAllFilterActive
		{
			get
			{
				return isAllFilterActive;
			}

			// The private setter raises no notification, in the same way as the other filter
			// flags.
			private set
			{
				isAllFilterActive = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether is area code attributes fly out open.
		/// </summary>
		/// <value>
		/// The is area code attributes fly out open.
		/// </value>
		public bool IsAreaCodeAttributesFlyoutOpen
		{
			get
			{
				return isAreaCodeAttributesFlyoutOpen;
			}

			set
			{
				if (isAreaCodeAttributesFlyoutOpen == value)
				{
					return;
				}

				isAreaCodeAttributesFlyoutOpen = value;
				NotifyOfPropertyChange(() => this.IsAreaCodeAttributesFlyoutOpen);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the area filter is active.
		/// </summary>
		/// <value>
		/// <c>True</c> if the area filter is active, <c>False</c> otherwise.
		/// </value>
		public bool IsAreaFilterActive
		{
			get
			{
				return isAreaFilterActive;
			}

			private set
			{
				isAreaFilterActive = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the selected area is selectable.
		/// </summary>
		/// <value>
		/// true if this instance is area layer selectable; otherwise, if false.
		/// </value>
		public bool IsAreaLayerSelectable
		{
			get
			{
				var codeInfo = selectedAreaCode == null ? null : selectedAreaCode.CodeInfo;
				// Follows the same rule as alignments: the picker is locked only when the selected
				// area code has its own CodeLayer.
				return codeInfo == null || codeInfo.CodeLayer == null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether is line code attributes fly out open.
		/// </summary>
		/// <value>
		/// The is line code attributes fly out open.
		/// </value>
		public bool IsLineCodeAttributesFlyoutOpen
		{
			get
			{
				return isLineCodeAttributesFlyoutOpen;
			}

			set
			{
				if (isLineCodeAttributesFlyoutOpen == value)
				{
					return;
				}

				isLineCodeAttributesFlyoutOpen = value;
				NotifyOfPropertyChange(() => this.IsLineCodeAttributesFlyoutOpen);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the line filter is active.
		/// </summary>
		/// <value>
		/// <c>True</c> if the line filter is active, <c>False</c> otherwise.
		/// </value>
		public bool IsLineFilterActive
		{
			get
			{
				return isLineFilterActive;
			}

			private set
			{
				isLineFilterActive = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the selected line is selectable.
		/// </summary>
		/// <value>
		/// true if this instance is line layer selectable; otherwise, if false.
		/// </value>
		public bool IsLineLayerSelectable
		{
			get
			{
				var codeInfo = selectedLineCode == null ? null : selectedLineCode.CodeInfo;
				// Follows the same rule as alignments: the picker is locked only when the selected
				// line code has its own CodeLayer.
				return codeInfo == null || codeInfo.CodeLayer == null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether is point code annotations fly out open.
		/// </summary>
		/// <value>
		/// The is point code annotations fly out open.
		/// </value>
		public bool IsPointCodeAnnotationsFlyoutOpen
		{
			get
			{
				return isPointCodeAnnotationsFlyoutOpen;
			}

			set
			{
				// The flyout state is kept only in this view model. Opening or closing it saves
				// nothing to the settings.
				if (isPointCodeAnnotationsFlyoutOpen == value)
				{
					return;
				}

				isPointCodeAnnotationsFlyoutOpen = value;
				NotifyOfPropertyChange(() => this.IsPointCodeAnnotationsFlyoutOpen);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether  is point code attributes fly out open.
		/// </summary>
		/// <value>
		/// The is point code attributes fly out open.
		/// </value>
		public bool IsPointCodeAttributesFlyoutOpen
		{
			get
			{
				return isPointCodeAttributesFlyoutOpen;
			}

			set
			{
				if (isPointCodeAttributesFlyoutOpen == value)
				{
					return;
				}

				isPointCodeAttributesFlyoutOpen = value;
				NotifyOfPropertyChange(() => this.IsPointCodeAttributesFlyoutOpen);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the point filter is active.
		/// </summary>
		/// <value>
		/// <c>True</c> if the point filter is active, <c>False</c> otherwise.
		/// </value>
		public bool IsPointFilterActive
		{
			get
			{
				return isPointFilterActive;
			}

			private set
			{
				isPointFilterActive = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the selected pont is selectable.
		/// </summary>
		/// <value>
		/// true if this instance is point layer selectable; otherwise, if false.
		/// </value>
		public bool IsPointLayerSelectable
		{
			get
			{
				var codeInfo = selectedPointCode == null ? null : selectedPointCode.CodeInfo;
				// Follows the same rule as alignments: the picker is locked only when the selected
				// point code has its own CodeLayer.
				return codeInfo == null || codeInfo.CodeLayer == null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the road filter is active.
		/// </summary>
		/// <value>
		/// <c>True</c> if the road filter is active, <c>False</c> otherwise.
		/// </value>
		public bool IsRoadFilterActive
		{
			get
			{
				return isRoadFilterActive;
			}

			private set
			{
				isRoadFilterActive = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the surface filter is active.
		/// </summary>
		/// <value>
		/// <c>True</c> if the surface filter is active, <c>False</c> otherwise.
		/// </value>
		public bool IsSurfaceFilterActive
		{
			get
			{
				return isSurfaceFilterActive;
			}

			private set
			{
				isSurfaceFilterActive = value;
			}
		}
	}
}
