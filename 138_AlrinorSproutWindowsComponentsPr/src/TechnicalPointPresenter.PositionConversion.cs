namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  using System.Linq;
  using Caliburn.Micro;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Windows;
  using Alrinor.Sprout.Interactivity;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace.Cache;
  using Alrinor.Sprout.Workspace.Project;

  /// <summary>
  /// Presents a <see cref="TechnicalPointViewModel"/> in the <see cref="PropertyViewer"/>.
  /// </summary>
  internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>, IHandle<ModelChangedEventArgs>, IHandle
  {
    /// <summary>
    /// Determines whether the position can be converted to the active WGS84 position display kind.
    /// </summary>
    /// <param name="arg">Command argument, not used.</param>
    /// <returns>
    /// <c>True</c> if the position can be converted; otherwise, <c>false</c>. 
    /// </returns>
    private bool CanConvertToSelectedWgs84Position(object arg)
    {
      // Without an active WGS84 display kind, there is no target to convert to.
      if (technicalPointViewModel?.CoordinateDisplayManager?.ActiveWGS84PositionDisplayKind == null)
      {
        return false;
      }

      if (!(technicalPointViewModel?.CoordinateDisplayManager?.ActiveWGS84PositionDisplayKind?.Value is CoordinateDisplayManager.WGS84PositionDisplayKind wgsPositionKind))
      {
        return false;
      }

      // Converting to the kind the position already has would do nothing, so the command is
      // disabled.
      if (wgsPositionKind == CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian &&
          technicalPointViewModel.Position.IsCartesian())
      {
        return false;
      }

      if (wgsPositionKind == CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic &&
          technicalPointViewModel.Position.IsEllipsoidal())
      {
        return false;
      }

      // A local position is always offered for conversion; other positions depend on
      // CanConvertToWgs84.
      if (technicalPointViewModel.Position.IsLocal())
      {
        return true;
      }

#if OTHER_DOMAIN_VERSION
      return technicalPointViewModel.Position.CanConvertToWgs84;
#else
      return false;
#endif
    }

    /// <summary>
    /// Converts the position of the <see cref="EntityPresenter{TEntity}.ViewModel"/> to the selected position of the 
    /// corresponding control point.
    /// </summary>
    /// <param name="parameter">Command parameter, not used.</param>
    private void ConvertToSelectedLocalPosition(object parameter)
    {
      // Capture the selected quality kind before the switch, because the steps below rebuild the
      // quality display and the earlier selection would be lost.
      var qualityDisplayManager = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
      var qualityDisplay = QualityDisplayManager.QualityDisplayKind.StandardDeviation;
      if (qualityDisplayManager.SelectedQualityKind != null)
      {
        qualityDisplay = (QualityDisplayManager.QualityDisplayKind)qualityDisplayManager.SelectedQualityKind.Value;
      }

      // The order matters: the CRS is set first, then the coordinate properties and quality kinds
      // are refreshed from the new position, and only then are the read-only flags applied.
      SetSelectedLocalCrs();
#if OTHER_DOMAIN_VERSION
      coordinateProperties.Update(ViewModel.Position);
#endif
      UpdateCoordinateQualityDisplayKinds();
      UpdatePositionQualityDisplay();
      SetPositionQualityReadonlyFlags(technicalPointViewModel);

      // Re-read the quality display manager, because the updates above can replace it, so the old
      // reference may no longer be the one shown.
      qualityDisplayManager = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
      // First throws if the rebuilt list of quality kinds does not contain the captured kind; None
      // is restored when nothing was selected.
      qualityDisplayManager.SelectedQualityKind = qualityDisplayManager.QualityKinds.First(qualityKind => Equals(qualityKind.Value, qualityDisplay));
      qualityDisplayManager.SelectCoordinateQuality(technicalPointViewModel.CoordinateDisplayManager.ActiveLocalPositionDisplayKind);
    }

    /// <summary>
    /// Converts the position of the <see cref="EntityPresenter{TEntity}.ViewModel"/> to the selected Wgs84 position defined by the 
    /// active <see cref="CoordinateDisplayManager"/> of the corresponding control point.
    /// </summary>
    /// <param name="parameter">Command parameter, not used.</param>
    private void ConvertToSelectedWgs84Position(object parameter)
    {
      // Same sequence as the local conversion: keep the chosen quality kind across the switch to
      // the WGS84 display.
      var qualityDisplayManager = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
      var qualityDisplay = QualityDisplayManager.QualityDisplayKind.StandardDeviation;
      if (qualityDisplayManager.SelectedQualityKind != null)
      {
        qualityDisplay = (QualityDisplayManager.QualityDisplayKind)qualityDisplayManager.SelectedQualityKind.Value;
      }

      SetSelectedWgs84Crs();
#if OTHER_DOMAIN_VERSION
      coordinateProperties.Update(ViewModel.Position);
#endif
      UpdateCoordinateQualityDisplayKinds();
      UpdatePositionQualityDisplay();
      SetPositionQualityReadonlyFlags(technicalPointViewModel);

      // Fetch again after the refresh, since the earlier instance may have been replaced.
      qualityDisplayManager = ((PositionViewModel)technicalPointViewModel.Position).QualityDisplayManager;
      qualityDisplayManager.SelectedQualityKind = qualityDisplayManager.QualityKinds.First(qualityKind => Equals(qualityKind.Value, qualityDisplay));
      qualityDisplayManager.SelectCoordinateQuality(technicalPointViewModel.CoordinateDisplayManager.ActiveWGS84PositionDisplayKind);
    }

    /// <summary>
    /// Tries to find the corresponding control point and determines whether a control point can be created.
    /// </summary>
    /// <param name="technicalPoint">Technical point for which to find the control point.</param>
    private void FindControlPoint(TechnicalPointViewModel technicalPoint)
    {
      var projectPerspective = ActiveProject;
      if (projectPerspective == null)
      {
        return;
      }

      if (technicalPoint.AbstractPoint == null)
      {
        return;
      }

      // Points shown as adjustment or time series results are never promoted to control points.
      var propertyGridItem = PresentedItem;
      if (propertyGridItem?.SelectionItem?.SelectionExtension != null)
      {
        if (PresentedItem.SelectionItem.SelectionExtension is AdjustmentResultSelectionExtension ||
            PresentedItem.SelectionItem.SelectionExtension is TimeSeriesPointResultSelectionExtension)
        {
          technicalPoint.CanCreateControl = false;
          return;
        }
      }

      // A point that is not yet an entity has no cache entry, so it can be promoted without
      // checking roles.
      if (!Alrinor.Sprout.Model.MetadataProviderExtensions.IsEntity((Alrinor.Sprout.Model.IMetadataProvider)ViewModel.AbstractPoint))
      {
        technicalPoint.CanCreateControl = true;
        return;
      }

      var highestTechnicalPoint = projectPerspective.QueryCache.AbstractPointToHighestTechnicalPoint[(IAbstractPoint)technicalPoint.AbstractPoint];
      // CanCreateControl is left unchanged here, so it keeps its earlier value.
      if (highestTechnicalPoint == null)
      {
        Logger.Warn("No technical point found for the abstract point.");
        return;
      }

      // Promotion is allowed only while the highest role recorded for this abstract point is below
      // Control.
#if OTHER_DOMAIN_VERSION
      technicalPoint.CanCreateControl = highestTechnicalPoint.Role.IsLowerThan(PointRole.Control);
#endif
    }
  }
}
