namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Interactivity;

    internal sealed partial class CreateTechnicalPointViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        private void OnCancelEditPointAnnotationsFlyout(object obj)
        {
            if (EditPointAnnotationsFlyoutViewModel == null)
            {
                return;
            }

            EditPointAnnotationsFlyoutViewModel.OnCancel(obj);
            // Raise a change for Name so bindings read the name again after the edit is cancelled.
            EditPointAnnotationsFlyoutViewModel.Point?.Refresh("Name");
            // Keep the flag in step with the flyout's own state after OnCancel.
            IsEditPointAnnotationsFlyoutOpen = EditPointAnnotationsFlyoutViewModel.IsOpen;
        }

        private void OnCoordinateQualityPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs, ExtendedQuality extendedCoordinateQuality)
        {
            if (extendedCoordinateQuality == null)
            {
                return;
            }

            // Skip while the quality is already updating, so a change raised by Update does not
            // start Update again.
            if (extendedCoordinateQuality.IsUpdating)
            {
                return;
            }

            extendedCoordinateQuality.Update();
        }

        private void OnExtendedPositionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("SelectedExtendedPosition");
            NotifyOfPropertyChange("SelectedExtendedTechnicalPoint");
            NotifyOfPropertyChange("SelectedTechnicalPointViewModel");
            // The selected point's marker is always removed first. It is redrawn at 15 by 15 only
            // when the position has a local grid X, Y or Z, so a cleared position leaves no marker
            // on the map.
            OverlayShapeRegistry.Instance.Remove(SelectedTechnicalPointViewModel.OverlayShapeId);

            var extendedPosition = sender as ExtendedPosition;
            if (extendedPosition == null)
            {
                return;
            }

            if (projectPerspective == null)
            {
                return;
            }

            if (extendedPosition.LocalGridPosition == null)
            {
                return;
            }

            if (extendedPosition.LocalGridPosition.HasXYOrZ())
            {
                this.CreateOverlayShape(SelectedTechnicalPointViewModel.Name, SelectedTechnicalPointViewModel.OverlayShapeId, extendedPosition.LocalGridPosition, 15, 15);
            }
        }

        private void OnExtendedQualityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("SelectedExtendedTechnicalPoint");
            NotifyOfPropertyChange(() => SelectedExtendedTechnicalPoint.Quality);
        }

        private void OnPointRoleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var pointRoleViewModel = sender as EnumViewModel;
            if (pointRoleViewModel == null)
            {
                return;
            }

            // Only a change of SelectedEnum updates the default role. Other property changes on
            // the role view model are ignored.
            if (e.PropertyName != "SelectedEnum")
            {
                return;
            }

            var selectedValue = pointRoleViewModel.SelectedEnum?.Value;
            // A null or non-PointRole value leaves defaultPointRole as it was.
            if (!(selectedValue is PointRole))
            {
                return;
            }

            this.defaultPointRole = (PointRole)pointRoleViewModel.SelectedEnum?.Value;
        }

        private void OnViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            var graphicalViewModeManager = sender as GraphicalViewModeManager;
            if (graphicalViewModeManager == null)
            {
                return;
            }

            // Only an active tool forces its view mode back.
            if (!IsActive)
            {
                return;
            }

            // Already in TemporaryPoints, so there is nothing to switch.
            if (graphicalViewModeManager.CurrentViewMode == GraphicalViewMode.TemporaryPoints)
            {
                return;
            }

            // Register this handler only once. Later switches reuse the existing registration.
            if (!graphicalViewModeManager.Handlers.ContainsKey(GraphicalViewMode.TemporaryPoints))
            {
                graphicalViewModeManager.RegisterHandler(this);
            }

            graphicalViewModeManager.SwitchTo(GraphicalViewMode.TemporaryPoints);
        }

        private void RegisterExtendedPropertyChanged(ExtendedTechnicalPoint extendedTechnicalPoint)
        {
            ExtendedPosition extendedPosition = null;
            if (extendedTechnicalPoint != null)
            {
                extendedPosition = extendedTechnicalPoint.Position;
            }

            if (extendedPosition == null)
            {
                return;
            }

            extendedPosition.PropertyChanged += OnExtendedPositionPropertyChanged;

            // Quality may be null. The quality handler is then not attached, while the position
            // handler still is.
            var extendedQuality = (ExtendedQuality)extendedPosition.Quality;
            if (extendedQuality != null)
            {
                extendedQuality.PropertyChanged += OnExtendedQualityPropertyChanged;
            }
        }

        private void RemoveSelectedTechnicalPoint(object obj)
        {
            if (SelectedTechnicalPointViewModel == null)
            {
                return;
            }

            // Capture the id, index and name before Remove, because changing the selection below
            // points SelectedTechnicalPointViewModel at another item.
            string id = SelectedTechnicalPointViewModel.OverlayShapeId;
            var index = TechnicalPointViewModels.IndexOf(SelectedTechnicalPointViewModel);
            var pointId = SelectedTechnicalPointViewModel.Name;

            if (!TechnicalPointViewModels.Remove(SelectedTechnicalPointViewModel))
            {
                return;
            }

            // After Remove, the items after the removed one shift down by one, so the same index
            // now holds the next point. With three points, removing index 1 selects the former
            // index 2. Removing index 2 leaves Count at 2, so the last point is selected instead.
            if (index == -1 || index == TechnicalPointViewModels.Count)
            {
                SelectedTechnicalPointViewModel = TechnicalPointViewModels.LastOrDefault();
            }
            else
            {
                SelectedTechnicalPointViewModel = TechnicalPointViewModels[index];
            }

            // More than one point can carry the same name, so the name is released only when no
            // remaining point uses it.
            if (!TechnicalPointViewModels.Any(x => x.Name == pointId))
            {
                existingPointNames.Remove(pointId);
            }

            // Remove map shape from all views showing that point.
            OverlayShapeRegistry.Instance.Remove(id);
        }

        private void SetPosition(bool canSet, IPosition position, ICoordinateReferenceSystem coordinateReferenceSystem)
        {
            var technicalPointViewModel = SelectedTechnicalPointViewModel;

            if (!canSet)
            {
                return;
            }

            if (technicalPointViewModel == null)
            {
                return;
            }

            // Unsubscribe from the current extended point before its position is replaced, so
            // handlers do not stay attached to the old objects.
            UnRegisterExtendedPropertyChanged(SelectedExtendedTechnicalPoint);
            technicalPointViewModel.BoxingContext.Instances.Remove(SelectedExtendedPosition);
            // Remembered as the default only once a point is really updated. A false canSet or no
            // selection leaves the previous default unchanged.
            defaultCoordinateReferenceSystem = coordinateReferenceSystem;

            if (position == null)
            {
                // With no position given, all coordinates become NaN, which marks them as unset,
                // while the chosen CRS is still kept.
                technicalPointViewModel.Position.X = double.NaN;
                technicalPointViewModel.Position.Y = double.NaN;
                technicalPointViewModel.Position.Z = double.NaN;
                technicalPointViewModel.Position.CoordinateReferenceSystem = technicalPointViewModel.TryBoxAdditional<ICoordinateReferenceSystem>(coordinateReferenceSystem);
            }
            else
            {
                technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(position);

                var technicalPointCrs = technicalPointViewModel.CRS();
                var crsNotNullEquals = technicalPointCrs.NotNullEquals(coordinateReferenceSystem);
                var heightKindEquals = technicalPointCrs.HeightKindEquals(coordinateReferenceSystem);
                // A different CRS makes the stored X and Y meaningless, so they are set to NaN. A
                // different height kind does the same for Z only. In both cases the new CRS is
                // then assigned.
                if (!crsNotNullEquals || !heightKindEquals)
                {
                    if (!crsNotNullEquals)
                    {
                        technicalPointViewModel.Position.X = double.NaN;
                        technicalPointViewModel.Position.Y = double.NaN;
                    }

                    if (!heightKindEquals)
                    {
                        technicalPointViewModel.Position.Z = double.NaN;
                    }

                    technicalPointViewModel.Position.CoordinateReferenceSystem = technicalPointViewModel.TryBoxAdditional<ICoordinateReferenceSystem>(coordinateReferenceSystem);
                }
            }

            // Undulation is reset on every set, whichever branch ran.
            technicalPointViewModel.Position.Undulation = double.NaN;
            technicalPointViewModel.UpdateExtended(this.DocumentContext.Perspective);
            // UpdateExtended builds a new extended point, so handlers are attached again only
            // after it.
            RegisterExtendedPropertyChanged(SelectedExtendedTechnicalPoint);

            if (technicalPointViewModel.Position.Quality != null)
            {
                ((QualityViewModel)technicalPointViewModel.Position.Quality).PropertyChanged += OnQualityViewModelPropertyChanged;
            }

            RefreshCommands();
        }

        private void UnInitializeTechnicalPointViewModel(TechnicalPointViewModel technicalPointViewModel)
        {
            if (technicalPointViewModel == null)
            {
                return;
            }

            if (this.DocumentContext?.Perspective == null)
            {
                return;
            }

            var extendedTechnicalPoint = technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
            if (extendedTechnicalPoint != null && projectPerspective != null)
            {
                var localGridPosition = extendedTechnicalPoint.Position?.LocalGridPosition;
                if (localGridPosition != null && localGridPosition.HasXYOrZ())
                {
                    OverlayShapeRegistry.Instance.Remove(technicalPointViewModel.OverlayShapeId);
                    // Redraw at 8 by 8, the smaller size, replacing the 15 by 15 marker used while
                    // the point is selected.
                    this.CreateOverlayShape(technicalPointViewModel.Name, technicalPointViewModel.OverlayShapeId, localGridPosition, 8, 8);
                }
            }

            technicalPointViewModel.PointRoleViewModel.PropertyChanged -= OnPointRoleViewModelPropertyChanged;

            var abstractPointViewModel = technicalPointViewModel.PointType as IAbstractPointViewModel;
            // Points whose PointType is not an IAbstractPointViewModel have no layer or extended
            // handlers to detach, so the method ends here.
            if (abstractPointViewModel == null)
            {
                return;
            }

            abstractPointViewModel.PropertyChanged -= OnAbstractPointPropertyChanged;
            if (abstractPointViewModel.LayerProperty is LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel)
            {
                layerPropertyViewModel.LayerChanged -= LayerSettingsChanged;
            }

            UnRegisterExtendedPropertyChanged(extendedTechnicalPoint);

            if (technicalPointViewModel.Position.Quality != null)
            {
                PropertyChangedEventHandler extendedQuality_PropertyChanged = (sender, args) => OnCoordinateQualityPropertyChanged(sender, args, (ExtendedQuality)extendedTechnicalPoint.Position.Quality);
                ((QualityViewModel)technicalPointViewModel.Position.Quality).PropertyChanged -= extendedQuality_PropertyChanged;
            }
        }
    }
}
