/*
 * Shows one GNSS reference station in the property grid and lets it be edited and saved.
 * CreateViewModel finds the station, either from the selection or by reference through the global
 * predefined document context, and boxes it into the shared gnssReferenceStationViewModel field.
 * The other members read that field, so CreateViewModel has to run first. GetPropertyDefinitions
 * builds the grid rows, shows one WGS84 coordinate form at a time and registers the uniqueness
 * rules. Apply pushes the position and password into the view model, checks validation, commits,
 * and records a modify operation in the catalog history.
 */
#pragma warning disable SA1649 // File name should match first type name
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using static Alrinor.Sprout.Dom.Windows.CoordinateDisplayManager;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
  internal sealed class GNSSReferenceStationPresenter : EntityPresenter<IGNSSReferenceStation>
  {
    /// <summary>
    /// The manager is resolved from the service provider on first access and then kept for every
    /// instance of this presenter, because the field is static.
    /// </summary>
    private static readonly Lazy<IDocumentContextManager> DocumentContextManager =
      new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

    /// <summary>
    /// Set by CreateViewModel and read without a null check by CanApply, Apply,
    /// GetPropertyDefinitions, the validators and OnPresenterAttached.
    /// </summary>
    private GNSSReferenceStationViewModel gnssReferenceStationViewModel;

    /// <summary>
    /// Replaced on each GetPropertyDefinitions call while CanApply is true. HandleAcceptedFlyout
    /// reads it, so accepting the URL flyout depends on that call having run first.
    /// </summary>
    private GNSSReferenceStationEditUrlFlyoutViewModel urlFlyoutViewModel;

    public GNSSReferenceStationPresenter(PropertyGridViewModel propertyViewModel)
      : base(propertyViewModel)
    {
    }

    /// <summary>
    /// A null DataSource makes the null-conditional result null, which does not equal true, so the
    /// station counts as not editable. A station that is not user entered also yields false, and
    /// that makes every row read-only.
    /// </summary>
    public override bool CanApply => gnssReferenceStationViewModel.DataSource?.IsUserEntered() == true;

    /// <summary>
    /// The steps run in a fixed order: copy the position, apply the password, validate, commit,
    /// then record the operation. The position and password are written to the view model before
    /// the validation guard, so they stay set even when validation later stops the apply.
    /// </summary>
    public override void Apply(bool ignoreValidation, Action<IOperation> createOperationCallback, Action<IOperation> modifyOperationCallback)
    {
      // Guard: Verify the request is possible
      if (!CanApply)
      {
        return;
      }

      // Set the appropriate global position (WGS84 or WGS84Cartesian) based on the user's selection in the UI
      switch (gnssReferenceStationViewModel.ActiveWGS84PositionDisplayKind.Value)
      {
        case WGS84PositionDisplayKind.Geodetic:
          gnssReferenceStationViewModel.Position = gnssReferenceStationViewModel.WGS84EllipsoidalPosition;
          break;
        case WGS84PositionDisplayKind.Cartesian:
          gnssReferenceStationViewModel.Position = gnssReferenceStationViewModel.WGS84CartesianPosition;
          break;
      }

      // Apply the password to the viewmodel
      var passwordBox = Telerik.Windows.Controls.ParentOfTypeExtensions.FindChildByType<System.Windows.Controls.PasswordBox>(VisualTreeHelper.GetParent(PropertyViewModel.PropertyGrid));
      if (passwordBox != null)
      {
        gnssReferenceStationViewModel.NetworkCredentialInfo.SetPassword(passwordBox.SecurePassword);
      }
      else
      {
        // Without a password box the method stops here, so nothing is validated or committed.
        return;
      }

      // Guard: Don't apply if there are any validation errors on fields for this GNSSReferenceStation
      var validationContext = ((DomainViewModelBase)gnssReferenceStationViewModel).BoxingContext.ValidationContext;
      // CreateViewModel disabled validation. Turning it on here makes the StationId and Name rules
      // from PrepareViewModel run, so their errors only appear once the user tries to apply.
      validationContext.EnableValidation();
      if (validationContext.HasAnyErrors)
      {
        return;
      }

      // All good - Apply
      ((DomainViewModelBase)gnssReferenceStationViewModel).Commit();
      var operation = Operation.Factory.NewModifyOperation(gnssReferenceStationViewModel);
      var context = DocumentContextManager.Value?.GetGlobalPredefinedDocumentContext();

      // If there is no global predefined context, the committed view model is left without a
      // recorded operation.
      if (context == null)
      {
        return;
      }

      context.Catalog.History.Do(operation, modifyOperationCallback, OperationNotificationOptions.DomOnly);
    }

    /// <summary>
    /// Uses the same lookup as CreateViewModel: the selected value if it is a station, otherwise a
    /// resolver search by ERef. It returns null when neither finds a station.
    /// </summary>
    public override Dom.Features.EntityRepresentation GetEntityRepresentation(PropertyGridItem item, Workspace.IPerspective perspective)
    {
      IGNSSReferenceStation ellipsoidPoint = item.SelectionItem.Value as IGNSSReferenceStation;
      if (ellipsoidPoint == null)
      {
        var context = DocumentContextManager.Value;
        var panelContext = context?.GetGlobalPredefinedDocumentContext();
        var obj = panelContext?.Resolver.Find<Dom.Gnss.GNSSReferenceStation>(item.ERef);
        ellipsoidPoint = obj;
        if (ellipsoidPoint == null)
        {
          return null;
        }
      }

      return ellipsoidPoint.Representation(perspective);
    }

    public override List<PropertyDefinition> GetPropertyDefinitions()
    {
      var properties = new List<PropertyDefinition>();

      // Get the base property definitions
      properties.AddRange(GetPropertyDefinitions("StationId"));

      // Editable stations get the Ellipsoidal/Cartesian labels and read-only stations the
      // WGS84/Geocentric labels. RefreshCoordinates looks rows up by the Ellipsoidal and Cartesian
      // names.
      var displayName = CanApply ? Resources.PropertyDefinitionName_GnssReferenceStation_WGS84Ellipsoidal : Resources.PropertyDefinitionName_GnssReferenceStation_WGS84;
      properties.Add(GetPropertyDefinition(displayName));
      displayName = CanApply ? Resources.PropertyDefinitionName_GnssReferenceStation_WGS84Cartesian : Resources.PropertyDefinitionName_GnssReferenceStation_WGS84Geocentric;
      properties.Add(GetPropertyDefinition(displayName));

      properties.Add(GetPropertyDefinition(Resources.PropertyDefinitionName_GnssReferenceStation_GridPosition));

      properties.AddRange(GetPropertyDefinitions("Radius"));
      properties.AddRange(GetPropertyDefinitions("Name"));

      // Changeable properties by user are readonly if no user entered (from LiveUpdate)
      properties.ForEach(p => p.IsReadOnly = true);

      if (CanApply)
      {
        // Get the base property definitions
        properties.AddRange(GetPropertyDefinitions(Resources.PropertyDefinitionName_GnssReferenceStation_NetworkCredentialInfoUsername));
        properties.ForEach(p => p.IsReadOnly = false);
        urlFlyoutViewModel = new GNSSReferenceStationEditUrlFlyoutViewModel(gnssReferenceStationViewModel.DownloadUrl);
        urlFlyoutViewModel.UrlExpression = gnssReferenceStationViewModel.DownloadUrl;
        var flyout = new EnhancedFlyout { Title = Resources.FlyoutTitle_EditPointAnnotations };

        // The URL row stays read-only in the grid. Its value is edited only through the flyout
        // registered under the URL display name, which is the id HandleAcceptedFlyout matches.
        var urlPropertyDefinition = properties.Find(p => p.DisplayName == Resources.PropertyDefinitionName_GnssReferenceStation_URL);
        urlPropertyDefinition.IsReadOnly = true;
        RegisterPropertyFlyout(Resources.PropertyDefinitionName_GnssReferenceStation_URL, flyout, urlFlyoutViewModel, urlPropertyDefinition);
      }

      // Hides whichever WGS84 row does not match the active display kind. PrepareViewModel then
      // adds the validation rules against the view model that CreateViewModel boxed.
      RefreshCoordinates();

      PrepareViewModel();

      return properties;
    }

    /// <summary>
    /// Other flyout ids are ignored. An invalid URL expression is dropped without changing
    /// DownloadUrl.
    /// </summary>
    public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
    {
      if (flyoutId == Resources.PropertyDefinitionName_GnssReferenceStation_URL)
      {
        if (urlFlyoutViewModel.IsValid)
        {
          gnssReferenceStationViewModel.DownloadUrl = urlFlyoutViewModel.UrlExpression;
        }
      }
    }

    protected override IGNSSReferenceStation CreateViewModel(PropertyGridItem item)
    {
      var ellipsoidPoint = item.SelectionItem.Value as IGNSSReferenceStation;
      if (ellipsoidPoint == null)
      {
        var context = DocumentContextManager.Value;
        var panelContext = context?.GetGlobalPredefinedDocumentContext();
        var obj = panelContext?.Resolver.Find<Dom.Gnss.GNSSReferenceStation>(item.ERef);

        ellipsoidPoint = obj;

        if (ellipsoidPoint == null)
        {
          return null;
        }
      }

      // The as-cast leaves the field null if boxing does not produce a
      // GNSSReferenceStationViewModel.
      gnssReferenceStationViewModel = SproutDomainViewModel.Box((IDomainObject)ellipsoidPoint) as GNSSReferenceStationViewModel;
      PropertyViewModel.CurrentViewModel = gnssReferenceStationViewModel;
      PropertyViewModel.CurrentRootViewModel = gnssReferenceStationViewModel;

      // Make a library of the coordinate display kinds to support display changes
      gnssReferenceStationViewModel.WGS84PositionDisplayKinds.Add(
        new EnumValue(WGS84PositionDisplayKind.Geodetic));
      gnssReferenceStationViewModel.WGS84PositionDisplayKinds.Add(
        new EnumValue(WGS84PositionDisplayKind.Cartesian));

      // Validation is only enabled when the changes are applied
      var currentViewModel = PropertyViewModel.CurrentViewModel;
      // Validation stays off while editing so that errors are not shown field by field. Apply
      // turns it back on.
      if (currentViewModel != null)
      {
        ((IValidationAggregator)currentViewModel).ValidationContext.DisableValidation();
      }

      return gnssReferenceStationViewModel;
    }

    /// <summary>
    /// Subscribes to display kind changes and fills the password box from the stored credential. A
    /// null credential gives the box a null password.
    /// </summary>
    protected override void OnPresenterAttached()
    {
      base.OnPresenterAttached();

      gnssReferenceStationViewModel.CoordinateDisplayChanged += this.OnCoordinateDisplayChanged;

      var passwordBox = Telerik.Windows.Controls.ParentOfTypeExtensions.FindChildByType<System.Windows.Controls.PasswordBox>(VisualTreeHelper.GetParent(PropertyViewModel.PropertyGrid));
      if (passwordBox != null)
      {
        passwordBox.Password = gnssReferenceStationViewModel.NetworkCredentialInfo.GetNetworkCredential()?.Password;
      }
    }

    protected override void OnPresenterDetached()
    {
      // Unbind from coordinate display changes
      if (gnssReferenceStationViewModel != null)
      {
        gnssReferenceStationViewModel.CoordinateDisplayChanged -= this.OnCoordinateDisplayChanged;
      }

      // Continue base (parent) processing
      base.OnPresenterDetached();
    }

    private void OnCoordinateDisplayChanged(object sender, EventArgs e)
    {
      RefreshCoordinates();
    }

    /// <summary>
    /// Registers two rule containers on the boxed view model's validation context, one for
    /// StationId and one for Name, each aimed at that property of the view model itself.
    /// </summary>
    private void PrepareViewModel()
    {
      ValidationTargetPath targetPath;

      {
        targetPath = new ValidationTargetPath(ObjectPath.Self);
        targetPath.AddProperty("StationId");
        var validationPropertyContainer = new ValidationRuleContainer(
                                                                      gnssReferenceStationViewModel, ValidateStationId, targetPath);
        ((DomainViewModelBase)gnssReferenceStationViewModel).BoxingContext.ValidationContext.ValidationRules.Add(validationPropertyContainer);
      }

      {
        targetPath = new ValidationTargetPath(ObjectPath.Self);
        targetPath.AddProperty("Name");
        var validationPropertyContainer = new ValidationRuleContainer(
                                                                      gnssReferenceStationViewModel, ValidateStationName, targetPath);
        ((DomainViewModelBase)gnssReferenceStationViewModel).BoxingContext.ValidationContext.ValidationRules.Add(validationPropertyContainer);
      }
    }

    /// <summary>
    /// Example: with Geodetic active, the Cartesian rows are hidden and the Ellipsoidal rows shown,
    /// and Cartesian does the opposite. A null active kind, or any other value, leaves the
    /// visibility as it is.
    /// </summary>
    private void RefreshCoordinates()
    {
      var cartesianDefinitions = this.GetPropertyDefinitions(Resources.PropertyDefinitionName_GnssReferenceStation_WGS84Cartesian);
      var ellipsoidalDefinitions = this.GetPropertyDefinitions(Resources.PropertyDefinitionName_GnssReferenceStation_WGS84Ellipsoidal);

      if (gnssReferenceStationViewModel.ActiveWGS84PositionDisplayKind?.Value is WGS84PositionDisplayKind kind)
      {
        switch (kind)
        {
          case WGS84PositionDisplayKind.Geodetic:
            this.PropertyViewModel.SetPropertyVisibility(cartesianDefinitions, false);
            this.PropertyViewModel.SetPropertyVisibility(ellipsoidalDefinitions, true);
            break;
          case WGS84PositionDisplayKind.Cartesian:
            this.PropertyViewModel.SetPropertyVisibility(cartesianDefinitions, true);
            this.PropertyViewModel.SetPropertyVisibility(ellipsoidalDefinitions, false);
            break;
        }
      }
    }

    /// <summary>
    /// Returns the uniqueness error text when some other station, with a different Id and a
    /// user-entered data source, has the same StationId ignoring case. For example, "abc1" clashes
    /// with an existing "ABC1". An empty string means the value is valid, and that is also the
    /// result when there is no context.
    /// </summary>
    private string ValidateStationId()
    {
      if (DocumentContextManager.Value?.GetGlobalPredefinedDocumentContext() is { } panelContext)
      {
        // Stations with a null or non-user-entered data source are skipped, so only user-entered
        // stations can cause a clash.
        return (panelContext.QueryCache.GNSSReferenceStations.Any(x => x.DataSource != null && !gnssReferenceStationViewModel.IsIdentical(x.Id) && x.DataSource.IsUserEntered() && x.StationId.Equals(gnssReferenceStationViewModel.StationId, StringComparison.InvariantCultureIgnoreCase))) ?
         string.Format(Resources.GNSSReferenceStation_FieldUniqueError, Resources.PropertyDefinitionName_GnssReferenceStation_StationId) : string.Empty;
      }
      else
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Does the same check as ValidateStationId, applied to Name, and reports the error with the
    /// Name label.
    /// </summary>
    private string ValidateStationName()
    {
      if (DocumentContextManager.Value?.GetGlobalPredefinedDocumentContext() is { } panelContext)
      {
        return (panelContext.QueryCache.GNSSReferenceStations.Any(x => x.DataSource != null && x.DataSource.IsUserEntered() && !gnssReferenceStationViewModel.IsIdentical(x.Id) && x.Name.Equals(gnssReferenceStationViewModel.Name, StringComparison.InvariantCultureIgnoreCase))) ?
          string.Format(Resources.GNSSReferenceStation_FieldUniqueError, Resources.PropertyDefinitionName_GnssReferenceStation_Name) : string.Empty;
      }
      else
      {
        return string.Empty;
      }
    }
  }
}
