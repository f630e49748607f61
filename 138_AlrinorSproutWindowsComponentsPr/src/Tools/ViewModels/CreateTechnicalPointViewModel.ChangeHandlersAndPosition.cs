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
#if OTHER_DOMAIN_VERSION
            IsEditPointAnnotationsFlyoutOpen = EditPointAnnotationsFlyoutViewModel.IsOpen;
#endif
        }

        private void OnCoordinateQualityPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs, ExtendedQuality extendedCoordinateQuality)
        {
            if (extendedCoordinateQuality == null)
            {
                return;
            }

            // Skip while the quality is already updating, so a change raised by Update does not
            // start Update again.
#if OTHER_DOMAIN_VERSION
            if (extendedCoordinateQuality.IsUpdating)
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            extendedCoordinateQuality.Update();
#endif
        }

        private void OnExtendedPositionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("SelectedExtendedPosition");
            NotifyOfPropertyChange("SelectedExtendedTechnicalPoint");
            NotifyOfPropertyChange("SelectedTechnicalPointViewModel");
            // The selected point's marker is always removed first. It is redrawn at 15 by 15 only
            // when the position has a local grid X, Y or Z, so a cleared position leaves no marker
            // on the map.
#if OTHER_DOMAIN_VERSION
            OverlayShapeRegistry.Instance.Remove(SelectedTechnicalPointViewModel.OverlayShapeId);
#endif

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
#if OTHER_DOMAIN_VERSION
                this.CreateOverlayShape(SelectedTechnicalPointViewModel.Name, SelectedTechnicalPointViewModel.OverlayShapeId, extendedPosition.LocalGridPosition, 15, 15);
#endif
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

#if OTHER_DOMAIN_VERSION
            var selectedValue = pointRoleViewModel.SelectedEnum?.Value;
#endif
            // A null or non-PointRole value leaves defaultPointRole as it was.
#if OTHER_DOMAIN_VERSION
            if (!(selectedValue is PointRole))
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            this.defaultPointRole = (PointRole)pointRoleViewModel.SelectedEnum?.Value;
#endif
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
#if OTHER_DOMAIN_VERSION
            if (graphicalViewModeManager.CurrentViewMode == GraphicalViewMode.TemporaryPoints)
            {
                return;
            }
#endif

            // Register this handler only once. Later switches reuse the existing registration.
#if OTHER_DOMAIN_VERSION
            if (!graphicalViewModeManager.Handlers.ContainsKey(GraphicalViewMode.TemporaryPoints))
            {
                graphicalViewModeManager.RegisterHandler(this);
            }
#endif

#if OTHER_DOMAIN_VERSION
            graphicalViewModeManager.SwitchTo(GraphicalViewMode.TemporaryPoints);
#endif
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
#if OTHER_DOMAIN_VERSION
            var pointId = SelectedTechnicalPointViewModel.Name;
#endif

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
#if OTHER_DOMAIN_VERSION
            if (!TechnicalPointViewModels.Any(x => x.Name == pointId))
            {
                existingPointNames.Remove(pointId);
            }
#endif

            // Remove map shape from all views showing that point.
#if OTHER_DOMAIN_VERSION
            OverlayShapeRegistry.Instance.Remove(id);
#endif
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
#if OTHER_DOMAIN_VERSION
            technicalPointViewModel.BoxingContext.Instances.Remove(SelectedExtendedPosition);
#endif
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
#if OTHER_DOMAIN_VERSION
                technicalPointViewModel.Position.CoordinateReferenceSystem = technicalPointViewModel.TryBoxAdditional<ICoordinateReferenceSystem>(coordinateReferenceSystem);
#endif
            }
            else
            {
                technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<IPosition>(position);

                var technicalPointCrs = technicalPointViewModel.CRS();
#if OTHER_DOMAIN_VERSION
                var crsNotNullEquals = technicalPointCrs.NotNullEquals(coordinateReferenceSystem);
#endif
                var heightKindEquals = technicalPointCrs.HeightKindEquals(coordinateReferenceSystem);
                // A different CRS makes the stored X and Y meaningless, so they are set to NaN. A
                // different height kind does the same for Z only. In both cases the new CRS is
                // then assigned.
#if OTHER_DOMAIN_VERSION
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

#if OTHER_DOMAIN_VERSION
                    technicalPointViewModel.Position.CoordinateReferenceSystem = technicalPointViewModel.TryBoxAdditional<ICoordinateReferenceSystem>(coordinateReferenceSystem);
#endif
                }
#endif
            }

            // Undulation is reset on every set, whichever branch ran.
            technicalPointViewModel.Position.Undulation = double.NaN;
#if OTHER_DOMAIN_VERSION
            technicalPointViewModel.UpdateExtended(this.DocumentContext.Perspective);
#endif
            // UpdateExtended builds a new extended point, so handlers are attached again only
            // after it.
            RegisterExtendedPropertyChanged(SelectedExtendedTechnicalPoint);

            if (technicalPointViewModel.Position.Quality != null)
            {
#if OTHER_DOMAIN_VERSION
                ((QualityViewModel)technicalPointViewModel.Position.Quality).PropertyChanged += OnQualityViewModelPropertyChanged;
#endif
            }

#if OTHER_DOMAIN_VERSION
            RefreshCommands();
#endif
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
#if OTHER_DOMAIN_VERSION
                    OverlayShapeRegistry.Instance.Remove(technicalPointViewModel.OverlayShapeId);
#endif
                    // Redraw at 8 by 8, the smaller size, replacing the 15 by 15 marker used while
                    // the point is selected.
#if OTHER_DOMAIN_VERSION
                    this.CreateOverlayShape(technicalPointViewModel.Name, technicalPointViewModel.OverlayShapeId, localGridPosition, 8, 8);
#endif
                }
            }

            technicalPointViewModel.PointRoleViewModel.PropertyChanged -= OnPointRoleViewModelPropertyChanged;

#if OTHER_DOMAIN_VERSION
            var abstractPointViewModel = technicalPointViewModel.PointType as IAbstractPointViewModel;
#endif
            // Points whose PointType is not an IAbstractPointViewModel have no layer or extended
            // handlers to detach, so the method ends here.
#if OTHER_DOMAIN_VERSION
            if (abstractPointViewModel == null)
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            abstractPointViewModel.PropertyChanged -= OnAbstractPointPropertyChanged;
#endif
#if OTHER_DOMAIN_VERSION
            if (abstractPointViewModel.LayerProperty is LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel)
            {
                layerPropertyViewModel.LayerChanged -= LayerSettingsChanged;
            }
#endif

            UnRegisterExtendedPropertyChanged(extendedTechnicalPoint);

            if (technicalPointViewModel.Position.Quality != null)
            {
#if OTHER_DOMAIN_VERSION
                ((QualityViewModel)technicalPointViewModel.Position.Quality).PropertyChanged -= OnQualityViewModelPropertyChanged;
#endif
            }
        }
    }
}
