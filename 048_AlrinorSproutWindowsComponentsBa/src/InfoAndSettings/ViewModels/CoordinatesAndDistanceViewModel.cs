/*
 * Presents a project's coordinate-system and unit settings for editing, and writes every change
 * back to the active project. Each bindable property reads from or writes to one writable
 * ProjectSettings object. That object is built lazily each time the screen activates. Every setter
 * changes a field only when the new value differs, then calls SaveAndNotify. SaveAndNotify pushes
 * the whole object to the mediator and raises the change event. The screen must be initialized
 * before it is activated: OnInitialize seeds the coordinate-system cache, and OnActivate creates
 * the settings source that nearly every property reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels;

public sealed class CoordinatesAndDistanceViewModel : SettingGroupBase
{
	/// <summary>
	/// Its PropertyChanged event is observed only between OnActivate and OnDeactivate, and it
	/// supplies the transformation set shown by SelectedCoordinateSystemInfo.
	/// </summary>
	private readonly MasterCoordinateSystemViewModel masterCoordinateSystemViewModel;
	/// <summary>
	/// Gives access to the project's stored settings or, when there are none, to defaults; the
	/// edited copy is handed back through SaveAndNotify.
	/// </summary>
	private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
	private IList<UnitViewModel<AngularUnit>>? angularUnits;
	private IList<UnitViewModel<AreaUnit>>? areaUnits;
	private EnumViewModel? coordinateDisplay;
	private IList<EnumValue>? coordinateOrders;
	/// <summary>
	/// Keyed by transformation set name, and always holds an entry for the empty transformation set
	/// after OnInitialize or Reload, so a missing selection still has something to show.
	/// </summary>
	private Dictionary<string, TransformationSetGridViewModel>? coordinateSystemInfoCache;
	private IList<UnitViewModel<AngularUnit>>? latLongUnits;
	private IList<UnitViewModel<LinearUnit>>? linearUnits;
	private IList<UnitViewModel<PressureUnit>>? pressureUnits;
	/// <summary>
	/// Null until the first OnActivate, so any property that reads it needs that call to have
	/// happened; it is replaced on every activation so the next read fetches fresh settings.
	/// </summary>
	private Lazy<ProjectSettings>? projectSettings;
	private IList<UnitViewModel<SlopeUnit>>? slopeUnits;
	private IList<UnitViewModel<TemperatureUnit>>? temperatureUnits;
	private IList<UnitViewModel<VolumeUnit>>? volumeUnits;

	/// <summary>
	/// The unit lists below are read from UnitViewModel once and kept, so the Selected*Unit lookups
	/// keep searching the same list instances.
	/// </summary>
	public IList<UnitViewModel<AngularUnit>> AngularUnits => angularUnits ?? (angularUnits = UnitViewModel.AngularUnits);

	public IList<UnitViewModel<AreaUnit>> AreaUnits => areaUnits ?? (areaUnits = UnitViewModel.AreaUnits);

	public double AverageCombinedFactor
	{
		get { return projectSettings.Value.CoordinateSystemSettings.AverageCombinedFactor; }
		set
		{
			// Uses a tolerance compare so that tiny floating-point differences coming back from
			// the view do not trigger a save.
			if (MathPrecision.AlmostEqual(projectSettings.Value.CoordinateSystemSettings.AverageCombinedFactor, value))
			{
				return;
			}

			projectSettings.Value.CoordinateSystemSettings.AverageCombinedFactor = value;
			SaveAndNotify(projectSettingsMediator, projectSettings, nameof(AverageCombinedFactor));
		}
	}

	/// <summary>
	/// Before the CoordinateDisplay view model has been built, the enum's default value stands in,
	/// so this is true only if that default is Category.
	/// </summary>
	public bool CanEditCategories => (CoordinateDisplay)(coordinateDisplay?.Value ?? default(CoordinateDisplay)) == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateDisplay.Category;

	public EnumViewModel CoordinateDisplay
	{
		get
		{
			// Built on first read from the current settings; InitializeProjectSettings resets the
			// field to null so the next read rebuilds it from the new settings object.
			if (coordinateDisplay == null)
			{
				coordinateDisplay = new EnumViewModel(typeof(CoordinateDisplay), projectSettings.Value.CoordinateSystemSettings.CoordinateDisplay);
				coordinateDisplay.PropertyChanged += OnCoordinateDisplayChanged;
			}

			return coordinateDisplay;
		}
	}

	/// <summary>
	/// Reads the public static fields of the CoordinateOrder enum, which are its defined values,
	/// and wraps each in an EnumValue, so the list holds one entry for each defined order.
	/// </summary>
	public IList<EnumValue> CoordinateOrders => coordinateOrders ?? (coordinateOrders = (from x in typeof(CoordinateOrder).GetFields(BindingFlags.Static | BindingFlags.Public).Select((FieldInfo x) => x.GetValue(null))
		select new EnumValue(x)).Select((EnumValue dummy) => dummy).ToList());

	/// <summary>
	/// The combined scale factor can be edited only under the FalseEastingNorthing method; under
	/// any other method it is locked.
	/// </summary>
	public bool IsProjectCoordinatesCombinedScaleFactorReadOnly => (ProjectCoordinatesMethod)ProjectCoordinatesMethod.Value != Alrinor.Sprout.Dom.Persistence.Settings.ProjectCoordinatesMethod.FalseEastingNorthing;

	/// <summary>
	/// Under the Shift method the shift values are locked; under any other method they can be
	/// edited.
	/// </summary>
	public bool IsProjectCoordinatesShiftReadOnly => (ProjectCoordinatesMethod)ProjectCoordinatesMethod.Value == Alrinor.Sprout.Dom.Persistence.Settings.ProjectCoordinatesMethod.Shift;

	public IList<UnitViewModel<AngularUnit>> LatLongUnits => latLongUnits ?? (latLongUnits = UnitViewModel.LatLongUnits);

	public IList<UnitViewModel<LinearUnit>> LinearUnits => linearUnits ?? (linearUnits = UnitViewModel.LinearUnits);

	public MasterCoordinateSystemViewModel MasterCoordinateSystemViewModel => masterCoordinateSystemViewModel;

	public IList<UnitViewModel<PressureUnit>> PressureUnits => pressureUnits ?? (pressureUnits = UnitViewModel.PressureUnits);

	public double ProjectCoordinatesEastingShift
	{
		get { return projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesEastingShift; }
		set
		{
			// Unlike the other double setters, this uses exact equality, so any differing bit
			// pattern causes a save.
			if (!projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesEastingShift.Equals(value))
			{
				projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesEastingShift = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ProjectCoordinatesEastingShift));
			}
		}
	}

	/// <summary>
	/// The first column follows the coordinate order: with EastingNorthing it is the easting,
	/// otherwise the northing. The method then picks between the shift wording and the false-origin
	/// wording. For example, NorthingEasting with Shift yields the ShiftNorthing header.
	/// </summary>
	public string ProjectCoordinatesFirstShiftHeader
	{
		get
		{
			if (SelectedCoordinateOrder == CoordinateOrder.EastingNorthing)
			{
				if (projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesMethod == Alrinor.Sprout.Dom.Persistence.Settings.ProjectCoordinatesMethod.Shift)
				{
					return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_ShiftEasting;
				}

				return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_FalseEasting;
			}

			if (projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesMethod == Alrinor.Sprout.Dom.Persistence.Settings.ProjectCoordinatesMethod.Shift)
			{
				return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_ShiftNorthing;
			}

			return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_FalseNorthing;
		}
	}

	public double ProjectCoordinatesFirstShiftValue
	{
		get
		{
			// The check is against the enum's zero value: order 0 gives the easting shift, and any
			// other order gives the northing shift.
			if (SelectedCoordinateOrder != 0)
			{
				return projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesNorthingShift;
			}

			return projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesEastingShift;
		}
		set
		{
			// Routes the edit to the easting or northing setter, which saves and raises its own
			// notification. This property's notification is raised afterwards so that the bound
			// column refreshes as well.
			if (SelectedCoordinateOrder == CoordinateOrder.EastingNorthing)
			{
				if (MathPrecision.AlmostEqual(ProjectCoordinatesEastingShift, value))
				{
					return;
				}

				ProjectCoordinatesEastingShift = value;
			}
			else
			{
				if (MathPrecision.AlmostEqual(ProjectCoordinatesNorthingShift, value))
				{
					return;
				}

				ProjectCoordinatesNorthingShift = value;
			}

			NotifyOfPropertyChange(nameof(ProjectCoordinatesFirstShiftValue));
		}
	}

	public EnumValue ProjectCoordinatesMethod => new EnumValue(projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesMethod);

	public double ProjectCoordinatesNorthingShift
	{
		get { return projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesNorthingShift; }
		// Private, so the view changes it only through the first or second shift value setters,
		// depending on the coordinate order.
		private set
		{
			if (!MathPrecision.AlmostEqual(projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesNorthingShift, value))
			{
				projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesNorthingShift = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ProjectCoordinatesNorthingShift));
			}
		}
	}

	public string ProjectCoordinatesSecondShiftHeader
	{
		get
		{
			// Mirrors the first header. A non-zero order puts the easting in the second column,
			// and order 0 puts the northing there.
			if (SelectedCoordinateOrder != 0)
			{
				if (projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesMethod == Alrinor.Sprout.Dom.Persistence.Settings.ProjectCoordinatesMethod.Shift)
				{
					return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_ShiftEasting;
				}

				return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_FalseEasting;
			}

			if (projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesMethod == Alrinor.Sprout.Dom.Persistence.Settings.ProjectCoordinatesMethod.Shift)
			{
				return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_ShiftNorthing;
			}

			return Resources.CoordinateAndUnitSettings_ProjectCoordiantes_FalseNorthing;
		}
	}

	public double ProjectCoordinatesSecondShiftValue
	{
		get
		{
			if (SelectedCoordinateOrder != 0)
			{
				return projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesEastingShift;
			}

			return projectSettings.Value.CoordinateSystemSettings.ProjectCoordinatesNorthingShift;
		}
		set
		{
			// The reverse of the first value's routing: under EastingNorthing the second column
			// edits the northing shift, otherwise the easting shift.
			if (SelectedCoordinateOrder == CoordinateOrder.EastingNorthing)
			{
				if (MathPrecision.AlmostEqual(ProjectCoordinatesNorthingShift, value))
				{
					return;
				}

				ProjectCoordinatesNorthingShift = value;
			}
			else
			{
				if (MathPrecision.AlmostEqual(ProjectCoordinatesEastingShift, value))
				{
					return;
				}

				ProjectCoordinatesEastingShift = value;
			}

			NotifyOfPropertyChange(nameof(ProjectCoordinatesSecondShiftValue));
		}
	}

	/// <summary>
	/// Touching this forces the lazy settings to load, which reads from the mediator at that
	/// moment.
	/// </summary>
	public ProjectSettings ProjectSettings => projectSettings.Value;

	public bool ReverseEasting
	{
		get { return projectSettings.Value.ReverseEastAxis; }
		set
		{
			if (!object.Equals(projectSettings.Value.ReverseEastAxis, value))
			{
				projectSettings.Value.ReverseEastAxis = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ReverseEasting));
			}
		}
	}

	public bool ReverseNorthing
	{
		get { return projectSettings.Value.ReverseNorthAxis; }
		set
		{
			if (!object.Equals(projectSettings.Value.ReverseNorthAxis, value))
			{
				projectSettings.Value.ReverseNorthAxis = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ReverseNorthing));
			}
		}
	}

	public UnitViewModel<AngularUnit>? SelectedAngularUnit
	{
		get
		{
			// Matches on unit and precision together. The precision is compared as an int, so the
			// result is null when the stored pair is not in the list, for example when a precision
			// has no matching entry.
			return AngularUnits.FirstOrDefault((UnitViewModel<AngularUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.AngularUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.AngularUnit);
		}
		set
		{
			// Reads value.Unit directly, so a non-null item is required. Unit and precision are
			// written together and saved once if either one differs.
			if (!object.Equals(projectSettings.Value.UnitSettings.AngularUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.AngularUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.AngularUnit = value.Unit;
				projectSettings.Value.UnitSettings.AngularUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedAngularUnit));
			}
		}
	}

	public UnitViewModel<AreaUnit>? SelectedAreaUnit
	{
		get
		{
			return AreaUnits.FirstOrDefault((UnitViewModel<AreaUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.AreaUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.AreaUnit);
		}
		set
		{
			if (!Equals(projectSettings.Value.UnitSettings.AreaUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.AreaUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.AreaUnit = value.Unit;
				projectSettings.Value.UnitSettings.AreaUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedAreaUnit));
			}
		}
	}

	public CoordinateOrder SelectedCoordinateOrder
	{
		get
		{
			// Looks the stored order up among the defined enum values. A stored number that
			// matches no defined value falls back to EastingNorthing.
			EnumValue? enumValue = CoordinateOrders.FirstOrDefault((EnumValue d) => projectSettings.Value.CoordinateSystemSettings.CoordinateOrder == (CoordinateOrder)(int)d.Value);
			if (enumValue != null)
			{
				return (CoordinateOrder)((int)enumValue.Value);
			}

			return CoordinateOrder.EastingNorthing;
		}
		set
		{
			if (!Equals(projectSettings.Value.CoordinateSystemSettings.CoordinateOrder, value))
			{
				// The headers and values of both shift columns depend on the order, so all four
				// are re-announced after the save; otherwise the view would keep the old column
				// layout.
				projectSettings.Value.CoordinateSystemSettings.CoordinateOrder = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedCoordinateOrder));
				NotifyOfPropertyChange(nameof(ProjectCoordinatesFirstShiftHeader));
				NotifyOfPropertyChange(nameof(ProjectCoordinatesSecondShiftHeader));
				NotifyOfPropertyChange(nameof(ProjectCoordinatesFirstShiftValue));
				NotifyOfPropertyChange(nameof(ProjectCoordinatesSecondShiftValue));
			}
		}
	}

	public TransformationSetGridViewModel SelectedCoordinateSystemInfo
	{
		get
		{
			// With nothing selected, the cached entry for the empty transformation set is
			// returned. That entry exists only after OnInitialize or Reload has seeded it.
			TransformationSetGridViewModel transformationSetGridViewModel = masterCoordinateSystemViewModel.SelectedTransformationSetGridViewModel;
			if (transformationSetGridViewModel == null)
			{
				return coordinateSystemInfoCache[MasterCoordinateSystemViewModel.EmptyTransformationSet.Name];
			}

			// The cache is looked up or filled by the grid's name, so the result is tied to that
			// name rather than to the selected instance alone.
			return coordinateSystemInfoCache.GetOrAdd(transformationSetGridViewModel.Name, (string a) => transformationSetGridViewModel);
		}
	}

	public UnitViewModel<SlopeUnit>? SelectedGradeUnit
	{
		get
		{
			// Grade shares the slope unit list but is matched against its own grade unit and
			// precision settings.
			return SlopeUnits.FirstOrDefault((UnitViewModel<SlopeUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.GradeUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.GradeUnit);
		}
		set
		{
			// Writes only the grade fields, not the slope fields, even though the items come from
			// SlopeUnits.
			if (!object.Equals(projectSettings.Value.UnitSettings.GradeUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.GradeUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.GradeUnit = value.Unit;
				projectSettings.Value.UnitSettings.GradeUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedGradeUnit));
			}
		}
	}

	public UnitViewModel<AngularUnit>? SelectedLatLongUnit
	{
		get
		{
			// Lat/long choices come from their own angular list, separate from AngularUnits, and
			// are matched against the LatLong settings.
			return LatLongUnits.FirstOrDefault((UnitViewModel<AngularUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.LatLongUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.LatLongUnit);
		}
		set
		{
			if (!object.Equals(projectSettings.Value.UnitSettings.LatLongUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.LatLongUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.LatLongUnit = value.Unit;
				projectSettings.Value.UnitSettings.LatLongUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedLatLongUnit));
			}
		}
	}

	public UnitViewModel<LinearUnit>? SelectedLinearUnit
	{
		get
		{
			// The linear list is matched against the stored distance unit and distance precision.
			return LinearUnits.FirstOrDefault((UnitViewModel<LinearUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.DistanceUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.DistanceUnit);
		}
		set
		{
			// Writes the pair to the DistanceUnit settings, and the notification uses this
			// property's name.
			if (!object.Equals(projectSettings.Value.UnitSettings.DistanceUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.DistanceUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.DistanceUnit = value.Unit;
				projectSettings.Value.UnitSettings.DistanceUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedLinearUnit));
			}
		}
	}

	public UnitViewModel<PressureUnit>? SelectedPressureUnit
	{
		get
		{
			return PressureUnits.FirstOrDefault((UnitViewModel<PressureUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.PressureUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.PressureUnit);
		}
		set
		{
			if (!object.Equals(projectSettings.Value.UnitSettings.PressureUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.PressureUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.PressureUnit = value.Unit;
				projectSettings.Value.UnitSettings.PressureUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedPressureUnit));
			}
		}
	}

	public UnitViewModel<SlopeUnit>? SelectedSlopeUnit
	{
		get
		{
			// Shares SlopeUnits with SelectedGradeUnit, but reads the separate slope unit and
			// precision settings.
			return SlopeUnits.FirstOrDefault((UnitViewModel<SlopeUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.SlopeUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.SlopeUnit);
		}
		set
		{
			if (!object.Equals(projectSettings.Value.UnitSettings.SlopeUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.SlopeUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.SlopeUnit = value.Unit;
				projectSettings.Value.UnitSettings.SlopeUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedSlopeUnit));
			}
		}
	}

	public UnitViewModel<TemperatureUnit>? SelectedTemperatureUnit
	{
		get
		{
			return TemperatureUnits.FirstOrDefault((UnitViewModel<TemperatureUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.TemperatureUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.TemperatureUnit);
		}
		set
		{
			if (!object.Equals(projectSettings.Value.UnitSettings.TemperatureUnit, value.Unit) ||
				!object.Equals(projectSettings.Value.UnitSettings.TemperatureUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.TemperatureUnit = value.Unit;
				projectSettings.Value.UnitSettings.TemperatureUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedTemperatureUnit));
			}
		}
	}

	public UnitViewModel<VolumeUnit>? SelectedVolumeUnit
	{
		get
		{
			return VolumeUnits.FirstOrDefault((UnitViewModel<VolumeUnit> d) =>
				(int)d.Precision == (int)projectSettings.Value.UnitSettings.VolumeUnitPrecision && d.Unit == projectSettings.Value.UnitSettings.VolumeUnit);
		}
		set
		{
			if (!object.Equals(projectSettings.Value.UnitSettings.VolumeUnit, value.Unit) || !object.Equals(projectSettings.Value.UnitSettings.VolumeUnitPrecision, value.Precision))
			{
				projectSettings.Value.UnitSettings.VolumeUnit = value.Unit;
				projectSettings.Value.UnitSettings.VolumeUnitPrecision = value.Precision;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(SelectedVolumeUnit));
			}
		}
	}

	public bool ShowLocalCartesian
	{
		get { return projectSettings.Value.CoordinateSystemSettings.ShowLocalCartesian; }
		set
		{
			// The four display toggles each save on their own when flipped, with no rule between
			// them; all four may be off at the same time.
			if (!object.Equals(projectSettings.Value.CoordinateSystemSettings.ShowLocalCartesian, value))
			{
				projectSettings.Value.CoordinateSystemSettings.ShowLocalCartesian = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ShowLocalCartesian));
			}
		}
	}

	public bool ShowLocalGeodetic
	{
		get { return projectSettings.Value.CoordinateSystemSettings.ShowLocalGeodetic; }
		set
		{
			if (!object.Equals(projectSettings.Value.CoordinateSystemSettings.ShowLocalGeodetic, value))
			{
				projectSettings.Value.CoordinateSystemSettings.ShowLocalGeodetic = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ShowLocalGeodetic));
			}
		}
	}

	public bool ShowWGS84Cartesian
	{
		get { return projectSettings.Value.CoordinateSystemSettings.ShowWGS84Cartesian; }
		set
		{
			if (!object.Equals(projectSettings.Value.CoordinateSystemSettings.ShowWGS84Cartesian, value))
			{
				projectSettings.Value.CoordinateSystemSettings.ShowWGS84Cartesian = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ShowWGS84Cartesian));
			}
		}
	}

	public bool ShowWGS84Geodetic
	{
		get { return projectSettings.Value.CoordinateSystemSettings.ShowWGS84Geodetic; }
		set
		{
			if (!object.Equals(projectSettings.Value.CoordinateSystemSettings.ShowWGS84Geodetic, value))
			{
				projectSettings.Value.CoordinateSystemSettings.ShowWGS84Geodetic = value;
				SaveAndNotify(projectSettingsMediator, projectSettings, nameof(ShowWGS84Geodetic));
			}
		}
	}

	public IList<UnitViewModel<SlopeUnit>> SlopeUnits => slopeUnits ?? (slopeUnits = UnitViewModel.SlopeUnits);

	public IList<UnitViewModel<TemperatureUnit>> TemperatureUnits => temperatureUnits ?? (temperatureUnits = UnitViewModel.TemperatureUnits);

	public IList<UnitViewModel<VolumeUnit>> VolumeUnits => volumeUnits ?? (volumeUnits = UnitViewModel.VolumeUnits);

	/// <summary>
	/// Drops every cached transformation set view model and re-seeds only the empty-set entry, so
	/// later lookups build or store entries again. It needs OnInitialize to have created the cache
	/// first.
	/// </summary>
	public void Reload()
	{
		coordinateSystemInfoCache.Clear();
		coordinateSystemInfoCache.TryAdd(MasterCoordinateSystemViewModel.EmptyTransformationSet.Name,
			new TransformationSetGridViewModel(DomainItemViewModelContext.Empty, MasterCoordinateSystemViewModel.EmptyTransformationSet));
		NotifyOfPropertyChange(nameof(SelectedCoordinateSystemInfo));
	}

	protected override void OnActivate()
	{
		base.OnActivate();
		// Runs before Refresh so that the bindings re-read values from the newly created settings
		// object rather than from the previous activation's copy.
		InitializeProjectSettings();
		// The subscription is removed again in OnDeactivate, so changes in the master view model
		// are followed only while this screen is active.
		masterCoordinateSystemViewModel.PropertyChanged += OnMasterCoordinateSystemViewModelPropertyChanged;
		// Re-announces every property, so the view picks up the new settings and the rebuilt
		// CoordinateDisplay.
		Refresh();
	}

	protected override void OnDeactivate(bool close)
	{
		base.OnDeactivate(close);
		masterCoordinateSystemViewModel.PropertyChanged -= OnMasterCoordinateSystemViewModelPropertyChanged;
	}

	protected override void OnInitialize()
	{
		base.OnInitialize();
		// Created here, not in OnActivate, so cached entries live across activations until Reload
		// clears them.
		coordinateSystemInfoCache = new Dictionary<string, TransformationSetGridViewModel>
		{
			{
				MasterCoordinateSystemViewModel.EmptyTransformationSet.Name,
				new TransformationSetGridViewModel(DomainItemViewModelContext.Empty, MasterCoordinateSystemViewModel.EmptyTransformationSet)
			}
		};
	}

	private void InitializeProjectSettings()
	{
		// The delegate runs on first access to Value, not here. If the mediator has no stored
		// settings yet, a writable clone of the defaults is edited instead. SaveAndNotify then
		// skips the update, because Settings is null.
		projectSettings = new Lazy<ProjectSettings>(delegate
		{
			if (projectSettingsMediator.Settings == null)
			{
				return projectSettingsMediator.DefaultSettings.CreateWritableClone();
			}

			return projectSettingsMediator.Settings.GetWritableSettings();
		});
		// Forces CoordinateDisplay to rebuild from the new settings on its next read.
		coordinateDisplay = null;
	}

	private void OnCoordinateDisplayChanged(object? sender, PropertyChangedEventArgs e)
	{
		// Runs for any property change on the EnumViewModel. It acts only when the chosen value
		// differs from the stored one, and falls back to the enum's default if the view model is
		// gone.
		CoordinateDisplay coordinateDisplay = (CoordinateDisplay)(int)(this.coordinateDisplay?.Value ?? default(CoordinateDisplay));
		if (coordinateDisplay != projectSettings.Value.CoordinateSystemSettings.CoordinateDisplay)
		{
			projectSettings.Value.CoordinateSystemSettings.CoordinateDisplay = coordinateDisplay;
			SaveAndNotify(projectSettingsMediator, projectSettings, nameof(CoordinateDisplay));
			// Also raised because CanEditCategories is derived from the display choice.
			NotifyOfPropertyChange(nameof(CanEditCategories));
		}
	}

	private void OnMasterCoordinateSystemViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		// Any change on the master view model re-announces the selected info, without checking
		// which property changed.
		NotifyOfPropertyChange(nameof(SelectedCoordinateSystemInfo));
	}

	/// <summary>
	/// Passes the whole edited settings object to the mediator's stored settings, then raises the
	/// named change. When the mediator holds no settings, the update is skipped and only the
	/// notification is raised.
	/// </summary>
	private void SaveAndNotify<T>(ActiveProjectSettingMediator<T> settingsMediator, Lazy<T> setting, string propertyName) where T : PersistenceSettings, new()
	{
		settingsMediator.Settings?.Update(setting.Value);
		NotifyOfPropertyChange(propertyName);
	}
}
