/*
 * Backs a settings page for coordinate display and measurement units, reading and writing project
 * settings through a settings mediator. Unit and enum choice lists are built on first read and
 * cached in fields. Each Selected* getter finds the stored setting in its list, and each setter
 * writes the choice back to the edited settings and raises a change notification. A master
 * coordinate system picker is wrapped, and its changes are forwarded as notifications with change
 * recording turned off. When the mediator reports refreshed settings, every cached list is cleared
 * and Refresh is called, so the lists rebuild from current data.
 */
#region Using Directives

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Enum = System.Enum;

#endregion

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  /// <summary>
  /// Settings group for the coordinates and distance category; nearly all state lives in the
  /// mediator's edited settings and not in this class.
  /// </summary>
  internal sealed class CoordinatesAndDistanceViewModel : SettingGroupBase
  {
    #region Fields

    private readonly Session session;
    /// <summary>
    /// Grid view models keyed by a transformation set's FromId, so the same set yields the same
    /// grid instance on repeated reads.
    /// </summary>
    private readonly Dictionary<string, TransformationSetGridViewModel> transformationSetCache;
    /// <summary>
    /// First transformation set of the session, or null when the session has none; passed to the
    /// master coordinate system picker.
    /// </summary>
    private readonly ITransformationSet transformationSet;
    private readonly MasterCoordinateSystemViewModel masterCoordinateSystemViewModel;
    private readonly PersistenceSettingMediator<ProjectSettings> settingMediator;
    /// <summary>
    /// This and the list fields below stay null until their property is first read, and Reload
    /// resets them to null.
    /// </summary>
    private IList<UnitViewModel<AngularUnit>> angularUnits;
    private IList<UnitViewModel<AreaUnit>> areaUnits;
    private EnumViewModel coordinateDisplay;
    private IList<EnumValue> coordinateOrders;
    private IList<UnitViewModel<AngularUnit>> latLongUnits;
    private IList<UnitViewModel<LinearUnit>> linearUnits;
    private IList<UnitViewModel<PressureUnit>> pressureUnits;
    private IList<UnitViewModel<TemperatureUnit>> temperatureUnits;
    private IList<UnitViewModel<VolumeUnit>> volumeUnits;

    #endregion

    #region Constructors

    internal CoordinatesAndDistanceViewModel()
    {
      // The session is taken once at construction, so the view model stays bound to whichever
      // session was current then.
      session = Session.Current;

      // get transformation sets
      transformationSet = session.TransformationSets.FirstOrDefault();
      transformationSetCache = new Dictionary<string, TransformationSetGridViewModel>();

      // configure master coordinate system picker
      masterCoordinateSystemViewModel = new MasterCoordinateSystemViewModel(session, transformationSet);
      // Picker changes are forwarded as notifications in which the mediator does not record
      // changes.
      masterCoordinateSystemViewModel.PropertyChanged += OnMasterCoordinateSystemPropertyChanged;
      masterCoordinateSystemViewModel.Options.PropertyChanged += OnOptionsPropertyChanged;

      settingMediator = new PersistenceSettingMediator<ProjectSettings>(session);
      // A refresh of project settings triggers Reload (see OnSettingsRefreshed).
      settingMediator.SettingsRefreshed += OnSettingsRefreshed;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Fixed units are left out, so a fixed unit stored in settings has no matching entry and
    /// SelectedAngularUnit reads as null.
    /// </summary>
    public IList<UnitViewModel<AngularUnit>> AngularUnits => angularUnits ?? (angularUnits = (from u in UnitCache<AngularUnit>.AllUnits
                                                                                              where !u.IsFixed
                                                                                              select new UnitViewModel<AngularUnit>(u)).ToList());

    public IList<UnitViewModel<AreaUnit>> AreaUnits => areaUnits ?? (areaUnits = (from u in UnitCache<AreaUnit>.AllUnits
                                                                                  where !u.IsFixed
                                                                                  select new UnitViewModel<AreaUnit>(u)).ToList());

    public bool CanEditCategories => true;

    public EnumViewModel CoordinateDisplay
    {
      get
      {
        if (coordinateDisplay == null)
        {
          var settings = settingMediator.Edit();
          // Each enum value gets a formatted label and a selection callback that writes it into
          // the settings instance captured here; Reload clears this field so the callbacks are
          // rebuilt against whatever Edit returns after a refresh.
          var coordinateDisplays = Enum.GetValues(typeof(Alrinor.Sprout.Persistence.Settings.CoordinateDisplay)).Cast<object>()
            .Select(v => new EnumValue(v, EnumFormatter.Instance.Format(v))
              .WhenSelected(m => settings.CoordinateDisplay = (Alrinor.Sprout.Persistence.Settings.CoordinateDisplay)m.Model));
          // An entry counts as selected when its model equals the current CoordinateDisplay
          // setting.
          coordinateDisplay = new EnumViewModel(coordinateDisplays, c => Equals(c.Model, settings.CoordinateDisplay));
        }

        return coordinateDisplay;
      }
    }

    /// <summary>
    /// Reads every public static field of CoordinateOrder by reflection, which for an enum yields
    /// each declared value, and pairs it with its formatted text.
    /// </summary>
    public IList<EnumValue> CoordinateOrders => coordinateOrders ?? (coordinateOrders = typeof(CoordinateOrder)
      .GetFields(BindingFlags.Public | BindingFlags.Static)
      .Select(fieldInfo => fieldInfo.GetValue(null))
      .Select(value => new EnumValue(value, EnumFormatter.Instance.Format(value)))
      .ToList());

    public override string GroupHeaderText => Localization.Category.CoordinatesAndDistance;

    /// <summary>
    /// Filtered on the PossibleForLatLong flag and not on IsFixed, so this list can hold units that
    /// AngularUnits leaves out.
    /// </summary>
    public IList<UnitViewModel<AngularUnit>> LatLongUnits => latLongUnits ?? (latLongUnits = (from u in UnitCache<AngularUnit>.AllUnits
                                                                                              where u.HasFlag(AngularUnit.PossibleForLatLong)
                                                                                              select new UnitViewModel<AngularUnit>(u)).ToList());

    public IList<UnitViewModel<LinearUnit>> LinearUnits => linearUnits ?? (linearUnits = (from u in UnitCache<LinearUnit>.AllUnits
                                                                                          where !u.IsFixed
                                                                                          select new UnitViewModel<LinearUnit>(u)).ToList());

    public MasterCoordinateSystemViewModel MasterCoordinateSystemViewModel => masterCoordinateSystemViewModel;

    /// <summary>
    /// Pressure units, like temperature units, are not filtered by IsFixed.
    /// </summary>
    public IList<UnitViewModel<PressureUnit>> PressureUnits => pressureUnits ?? (pressureUnits = (from u in UnitCache<PressureUnit>.AllUnits
                                                                                                 select new UnitViewModel<PressureUnit>(u)).ToList());

    /// <summary>
    /// Always reports true, and assignments are ignored.
    /// </summary>
    public bool ReverseEastAxis
    {
      get { return true; }
      set { }
    }

    public bool ReverseNorthAxis
    {
      get { return true; }
      set { }
    }

    public UnitViewModel<AngularUnit> SelectedAngularUnit
    {
      get
      {
        var settings = settingMediator.Edit();
        // Looked up by model on each read; returns null when the stored unit is not in the list.
        return AngularUnits.FirstOrDefault(u => u.Model == settings.AngularUnit);
      }
      set
      {
        // A null value, as when a bound selector is cleared, leaves the stored unit unchanged.
        if (value == null) return;
        settingMediator.Edit().AngularUnit = value.Model;
        NotifyOfPropertyChange(() => SelectedAngularUnit);
      }
    }

    public UnitViewModel<AreaUnit> SelectedAreaUnit
    {
      get
      {
        var settings = settingMediator.Edit();
        return AreaUnits.FirstOrDefault(u => u.Model == settings.AreaUnit);
      }
      set
      {
        if (value == null) return;
        settingMediator.Edit().AreaUnit = value.Model;
        NotifyOfPropertyChange(() => SelectedAreaUnit);
      }
    }

    public CoordinateOrder SelectedCoordinateOrder
    {
      // Bound directly to the setting, with no list lookup, so it works for any CoordinateOrder
      // value.
      get { return settingMediator.Edit().CoordinateOrder; }
      set
      {
        settingMediator.Edit().CoordinateOrder = value;
        NotifyOfPropertyChange(() => SelectedCoordinateOrder);
      }
    }

    public TransformationSetGridViewModel SelectedCoordinateSystemInfo
    {
      get
      {
        // The local variable hides the transformationSet field and reflects the picker's current
        // selection; a selection that is not an ITransformationSet gives null.
        var transformationSet = masterCoordinateSystemViewModel.Options.SelectedItem as ITransformationSet;
        // Sets that share a FromId share one cached grid view model.
        return transformationSet == null ? null :
          transformationSetCache.GetOrAdd(transformationSet.FromId, () =>
            new TransformationSetGridViewModel(transformationSet));
      }
    }

    public UnitViewModel<AngularUnit> SelectedLatLongUnit
    {
      get
      {
        var settings = settingMediator.Edit();
        return LatLongUnits.FirstOrDefault(u => u.Model == settings.LatLongUnit);
      }
      set
      {
        if (value == null) return;
        settingMediator.Edit().LatLongUnit = value.Model;
        NotifyOfPropertyChange(() => SelectedLatLongUnit);
      }
    }

    public UnitViewModel<LinearUnit> SelectedLinearUnit
    {
      get
      {
        var settings = settingMediator.Edit();
        return LinearUnits.FirstOrDefault(u => u.Model == settings.LinearUnit);
      }
      set
      {
        if (value == null) return;
        settingMediator.Edit().LinearUnit = value.Model;
        NotifyOfPropertyChange(() => SelectedLinearUnit);
      }
    }

    public UnitViewModel<PressureUnit> SelectedPressureUnit
    {
      get
      {
        var settings = settingMediator.Edit();
        return PressureUnits.FirstOrDefault(u => u.Model == settings.PressureUnit);
      }
      set
      {
        if (value == null) return;
        settingMediator.Edit().PressureUnit = value.Model;
        NotifyOfPropertyChange(() => SelectedPressureUnit);
      }
    }

    public UnitViewModel<TemperatureUnit> SelectedTemperatureUnit
    {
      get
      {
        var settings = settingMediator.Edit();
        return TemperatureUnits.FirstOrDefault(u => u.Model == settings.TemperatureUnit);
      }
      set
      {
        if (value == null) return;
        settingMediator.Edit().TemperatureUnit = value.Model;
        NotifyOfPropertyChange(() => SelectedTemperatureUnit);
      }
    }

    public UnitViewModel<VolumeUnit> SelectedVolumeUnit
    {
      get
      {
        var settings = settingMediator.Edit();
        return VolumeUnits.FirstOrDefault(u => u.Model == settings.VolumeUnit);
      }
      set
      {
        if (value == null) return;
        settingMediator.Edit().VolumeUnit = value.Model;
        NotifyOfPropertyChange(() => SelectedVolumeUnit);
      }
    }

    /// <summary>
    /// These four flags are plain auto-properties with no change notification and no link to the
    /// settings.
    /// </summary>
    public bool? ShowLocalCartesian { get; set; } = null;

    public bool? ShowLocalGeodetic { get; set; } = null;

    public bool? ShowWGS84Cartesian { get; set; } = null;

    public bool? ShowWGS84Geodetic { get; set; } = null;

    public IList<UnitViewModel<TemperatureUnit>> TemperatureUnits => temperatureUnits ?? (temperatureUnits = (from u in UnitCache<TemperatureUnit>.AllUnits
                                                                                                              select new UnitViewModel<TemperatureUnit>(u)).ToList());

    public IList<UnitViewModel<VolumeUnit>> VolumeUnits => volumeUnits ?? (volumeUnits = (from u in UnitCache<VolumeUnit>.AllUnits
                                                                                          where !u.IsFixed
                                                                                          select new UnitViewModel<VolumeUnit>(u)).ToList());

    #endregion

    #region Methods

    /// <summary>
    /// Dropping the cached lists makes their next read rebuild them, including CoordinateDisplay's
    /// callbacks, before Refresh raises notifications.
    /// </summary>
    internal void Reload()
    {
      angularUnits = null;
      areaUnits = null;
      coordinateDisplay = null;
      coordinateOrders = null;
      latLongUnits = null;
      linearUnits = null;
      pressureUnits = null;
      temperatureUnits = null;
      volumeUnits = null;

      Refresh();
    }

    /// <summary>
    /// Re-announces the whole picker property whenever any of its properties changes.
    /// </summary>
    private void OnMasterCoordinateSystemPropertyChanged(object sender, PropertyChangedEventArgs e) => NotifyWithoutRecording(() => MasterCoordinateSystemViewModel);

    /// <summary>
    /// Any change to the picker's options, including its selected item, re-announces
    /// SelectedCoordinateSystemInfo so a grid for the new set is fetched from the cache.
    /// </summary>
    private void OnOptionsPropertyChanged(object sender, PropertyChangedEventArgs e) => NotifyWithoutRecording(() => SelectedCoordinateSystemInfo);

    /// <summary>
    /// Turns off the mediator's change recording for one notification and restores the previous
    /// flag in finally, so a throwing handler cannot leave recording off.
    /// </summary>
    private void NotifyWithoutRecording<TProperty>(Expression<Func<TProperty>> property)
    {
      var oldRecording = settingMediator.IsRecordingChanges;

      try
      {
        settingMediator.IsRecordingChanges = false;
        NotifyOfPropertyChange(property);
      }
      finally
      {
        settingMediator.IsRecordingChanges = oldRecording;
      }
    }

    private void OnSettingsRefreshed(object sender, SettingsRefreshedEventArgs<ProjectSettings> args)
    {
      // Notifications that report no refresh are ignored.
      if (args.IsRefreshed)
      {
        Reload();
      }
    }

    #endregion

    #region Inner types

    /// <summary>
    /// Pairs a date-time format string with a sample rendered from that format.
    /// </summary>
    internal class DateTimeViewModel
    {
      #region Fields

      private readonly string format;
      private readonly string example;

      #endregion

      #region Constructors

      public DateTimeViewModel(string format)
      {
        this.format = format;
        // The sample is fixed at construction and does not update as time passes; a null format
        // gives the general date-time pattern, since DateTime.ToString treats null as "G".
        example = DateTime.Now.ToString(format);
      }

      #endregion

      #region Properties

      public string Example => example;

      public string Format => this.format;

      #endregion

      #region Methods

      /// <summary>
      /// Shows the format string, falling back to the sample only when the format is null.
      /// </summary>
      public override string ToString() => Format ?? Example;

      #endregion
    }

    #endregion
  }
}
