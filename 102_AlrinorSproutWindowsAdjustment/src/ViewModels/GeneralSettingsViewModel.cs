namespace Alrinor.Sprout.Windows.Adjustment.ViewModels
{
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Windows.Data;
  using Caliburn.Micro;
  using Alrinor.Sprout.Persistence.Settings;
  using Alrinor.Sprout.Common;
  using Alrinor.Sprout.Configuration;
  using Alrinor.Sprout.Geometry.Contracts;
  using NLog;
  using CommonLocalization = Alrinor.Sprout.Windows.Adjustment.Properties.CommonLocalResources;
  using AdjustmentResourcesLocalization = Alrinor.Sprout.Windows.Adjustment.Properties.AdjustmentResources;
  using Alrinor.Sprout.Dom.Adjustment;
  using Alrinor.Sprout.Utility;

  /// <summary>
  /// This view model provides data for the general settings.
  /// </summary>
  public sealed class GeneralSettingsViewModel : Screen, IHaveDisplayName
  {
    private readonly PersistenceSettingMediator<AdjustmentSettings> m_settingMediator;
    public readonly EnumViewModel AdjustmentDimensionViewModel;
    public readonly EnumViewModel AdjustmentKnownStationStochasticsKindViewModel;
    /// <summary>
    /// A null logger discards all messages.
    /// </summary>
    private static readonly Logger Logger = LogManager.CreateNullLogger();
    private bool m_isActiveProject = false;

    /// <summary>
    /// Initializes a new instance of the <see cref="GeneralSettingsViewModel" /> class.
    /// </summary>
    [InjectionConstructorCaliburnMicro]
    public GeneralSettingsViewModel(PersistenceSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
    {
      m_settingMediator = adjustmentSettingMediator;
      AdjustmentDimensionViewModel = new EnumViewModel(typeof(DimensionKind), CommonLocalization.Dimension, AdjustmentResourcesLocalization.ResourceManager);
      AdjustmentKnownStationStochasticsKindViewModel = new EnumViewModel(typeof(KnownStationStochasticsKind), AdjustmentResourcesLocalization.KnownStationStochasticsKind, AdjustmentResourcesLocalization.ResourceManager);
      // Subscribes to both refresh events. The handlers keep this instance reachable from the
      // mediator for as long as the mediator lives, because they are never detached here.
      if (m_settingMediator != null)
      {
        m_settingMediator.RefreshingSettings += OnRefreshingSettings;
        m_settingMediator.RefreshedSettings += OnRefreshedSettings;
      }
      // Raises change notifications once at construction so bindings pick up the values already in
      // the mediator's content before any refresh event fires.
      OnRefreshedSettings(this, new SettingsRefreshedEventArgs<AdjustmentSettings>());
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public GeneralSettingsViewModel(): this(null)
    {
    }

    /// <summary>
    /// Gets a list of DimensionKind.
    /// </summary>
    public EnumViewModel AdjustmentDimensions
    {
      get { return AdjustmentDimensionViewModel; }
    }

    public IList<EnumValue> AdjustmentDimensionsValues
    {
      get { return AdjustmentDimensionViewModel.Values; }
    }

    /// <summary>
    /// Gets a list of KnownStationStochasticsKind.
    /// </summary>
    public EnumViewModel AdjustmentKnownStationStochasticsKind
    {
      get { return AdjustmentKnownStationStochasticsKindViewModel; }
    }

    public IList<EnumValue> AdjustmentKnownStationStochasticsKindValues
    {
      get { return AdjustmentKnownStationStochasticsKindViewModel.Values; }
    }

    /// <summary>
    /// Gets the title of the view model.
    /// </summary>
    /// <value>The model display name.</value>
    public override string DisplayName
    {
      get { return AdjustmentResourcesLocalization.General; }
    }

    /// <summary>
    /// Allows the filtering of AdjustmentDimension.
    /// </summary>
    public bool FilterAdjustmentDimension(object o)
    {
      // Used as a collection filter and accepts only boxed DimensionKind items.
      return o is DimensionKind;
    }

    /// <summary>
    /// Allows the filtering of AdjustmentKnownStationStochasticsKind.
    /// </summary>
    public bool FilterAdjustmentKnownStationStochasticsKind(object o)
    {
      // Used as a collection filter and accepts only boxed KnownStationStochasticsKind items.
      return o is KnownStationStochasticsKind;
    }

    /// <summary>
    /// Gets the header of the options dialog.
    /// </summary>
    /// <value>The header text.</value>
    public string Header
    {
      get { return AdjustmentResourcesLocalization.AdjustmentOptionsCaption; }
    }

    /// <summary>
    /// Gets a value indicating whether project is active.
    /// </summary>
    public bool IsActiveProject
    {
      get { return m_isActiveProject; }
      private set
      {
        m_isActiveProject = value;
      }
    }

    /// <summary>
    /// Normally, the adjustment results are stored immediately after the adjustment computation.
    /// By unmarking that, the adjustment results are only stored after an explicit save operation.
    /// </summary>
    public bool StoreResultsImmediatelyAfterComputing
    {
      // Reads and writes the stored setting in the mediator's content.
      get { return m_settingMediator.Content.StoreResultsImmediatelyAfterComputing; }
      set { m_settingMediator.Content.StoreResultsImmediatelyAfterComputing = value; }
    }

    /// <summary>
    /// Gets or sets the number of iterations for an iterative adjustment computation.
    /// </summary>
    public int MaxNumberOfIterations
    {
      // Reads and writes go straight to the mediator's content and are kept only when OnOk saves.
      get { return m_settingMediator.Content.MaxNumberOfIterations; }
      set { m_settingMediator.Content.MaxNumberOfIterations = value; }
    }

    /// <summary>
    /// Gets or sets the iteration criteria for iterative adjustmentn computation.
    /// </summary>
    public double IterationCriteria
    {
      get { return m_settingMediator.Content.IterationCriteria; }
      set { m_settingMediator.Content.IterationCriteria = value; }
    }

    /// <summary>
    /// Gets or sets the selected adjustment dimension.
    /// </summary>
    /// <value>The selected adjustment dimension.</value>
    public DimensionKind SelectedAdjustmentDimension
    {
      // The selection is the current item of the default collection view over the enum values, so
      // it is shared by every control bound to that same list. The cast assumes a current item
      // exists and is a DimensionKind.
      get { return (DimensionKind)CollectionViewSource.GetDefaultView(AdjustmentDimensionViewModel.Values).CurrentItem; }
      // MoveCurrentTo leaves the current position unchanged if the value is not in the list, so an
      // unlisted enum value is silently ignored.
      set { CollectionViewSource.GetDefaultView(AdjustmentDimensionViewModel.Values).MoveCurrentTo(value); }
    }

    /// <summary>
    /// Gets or sets the selected known station stochastics kind.
    /// </summary>
    /// <value>The selected known station stochastics kind.</value>
    public KnownStationStochasticsKind SelectedAdjustmentKnownStationStochasticsKind
    {
      get { return (KnownStationStochasticsKind)CollectionViewSource.GetDefaultView(AdjustmentKnownStationStochasticsKindViewModel.Values).CurrentItem; }
      set { CollectionViewSource.GetDefaultView(AdjustmentKnownStationStochasticsKindViewModel.Values).MoveCurrentTo(value); }
    }

    /// <summary>
    /// Saves the edited properties
    /// </summary>
    public void OnOk()
    {
      // Saves before closing so the mediator's content is persisted even if closing is vetoed.
      m_settingMediator.Save();
      TryClose(true);
    }

    /// <summary>
    /// Cancels this dialog 
    /// </summary>
    public void OnCancel()
    {
      // Closes without saving. Edits already written into the mediator's content stay there in
      // memory.
      TryClose(false);
    }

    private void OnRefreshingSettings(object o, SettingsRefreshedEventArgs<AdjustmentSettings> args)
    {
    }

    /// <summary>
    /// Only raises notifications and changes no state. Every bound property, including the two
    /// selections, is re-read from the refreshed settings.
    /// </summary>
    private void OnRefreshedSettings(object o, SettingsRefreshedEventArgs<AdjustmentSettings> args)
    {
      NotifyOfPropertyChange(() => AdjustmentDimensions);
      NotifyOfPropertyChange(() => SelectedAdjustmentDimension);
      NotifyOfPropertyChange(() => AdjustmentKnownStationStochasticsKind);
      NotifyOfPropertyChange(() => SelectedAdjustmentKnownStationStochasticsKind);
      NotifyOfPropertyChange(() => StoreResultsImmediatelyAfterComputing);
      NotifyOfPropertyChange(() => MaxNumberOfIterations);
      NotifyOfPropertyChange(() => IterationCriteria);
      // IsActiveProject is included so bindings to it are refreshed as well.
      NotifyOfPropertyChange(() => IsActiveProject);
    }
  }
}
