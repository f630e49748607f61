#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;

#endregion

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    /// Represents the create technical point tool view-model.
    /// </summary>
    internal sealed partial class CreateTechnicalPointViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        #region Protected Methods

        /// <summary>
        ///    Occurs when the settings of the current <see cref="CoordinateSystemSettings"/> have been changed.
        /// </summary>
        /// <param name="message">The settings event argument.</param>
        protected override void OnCoordinateSystemSettingsChanged(ISettingsChangedEventArgs<CoordinateSystemSettings> message)
        {
            // Update coordinate system navigator members when the settings are changed
            base.OnCoordinateSystemSettingsChanged(message);

            // Only a change to the coordinate format affects these bindings. Other coordinate
            // system changes are left to the base class.
#if OTHER_DOMAIN_VERSION
            if (message.ModifiedProperties.Contains(nameof(CoordinateSystemSettings.Format)))
            {
                this.NotifyOfPropertyChange(nameof(this.CoordinateFormats));
                this.NotifyOfPropertyChange(nameof(this.SelectedCoordinateFormat));
                this.NotifyOfPropertyChange(nameof(this.SelectedDisplayPositionXyzComponents));
                // This is a string literal, so renaming the property will not update it.
                this.NotifyOfPropertyChange("SelectedDisplayPositionComponents");
            }
#endif
        }
        #endregion

        #region Private Methods

        /// <summary>
        ///    Determines if the selected point provides editable code attributes.
        /// </summary>
        private static bool CanEditCodeAttributes(object abstractPointViewModel)
        {
            var selectedCode = abstractPointViewModel?.As<ICodeContainer>()?.SelectedCode;

            // Both a null code and the NoCode sentinel mean there are no attributes to edit.
            if (selectedCode == null || selectedCode == CodeInfoViewModel.NoCode)
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            var selectedDefinedCode = selectedCode?.DefinedCode;
#endif

#if OTHER_DOMAIN_VERSION
            var canEditCodeAttributes = selectedDefinedCode?.Attributes?.Count() > 0;
#endif

            // Attributes that the code definition does not declare also count, so a defined code
            // without attributes can still be editable.
            var canEditLooseCodeAttributes = abstractPointViewModel?.As<ICodeContainer>()?.CodeInstance.Attributes?.Count() > 0;

#if OTHER_DOMAIN_VERSION
            return canEditCodeAttributes || canEditLooseCodeAttributes;
#else
            return default;
#endif
        }

        /// <summary>
        ///    Determines if the selected point provides a block.
        /// </summary>
        private static bool HasBlock(object abstractPointViewModel)
        {
            var selectedCode = abstractPointViewModel?.As<ICodeContainer>()?.SelectedCode;

            // Unlike CanEditCodeAttributes, a null code gets past this check and is caught by the
            // null check on the cast below.
            if (selectedCode == CodeInfoViewModel.NoCode)
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            var permanentCode = selectedCode?.DefinedCode;
#endif

            // Only an ICode definition carries block references. Any other kind of definition
            // counts as having no block.
#if OTHER_DOMAIN_VERSION
            var code = permanentCode as ICode;
#endif

#if OTHER_DOMAIN_VERSION
            if (code == null)
            {
                return false;
            }
#endif

            // A null BlockReferences makes the comparison false, so the result is a non-null
            // false.
#if OTHER_DOMAIN_VERSION
            return code.BlockReferences?.Count > 0;
#else
            return default;
#endif
        }

        /// <summary>
        ///    Point role predicate.
        /// </summary>
        private static bool PointRolePredicate(object arg)
        {
            // The argument must be a boxed PointRole, otherwise the cast throws. Only the two
            // listed roles are accepted.
            var pointRole = (PointRole)arg;
#if OTHER_DOMAIN_VERSION
            if (pointRole == PointRole.LevelBenchmarkTemporaryPoint)
            {
                return true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            return pointRole == PointRole.NonOrientedPoint;
#else
            return default;
#endif
        }

        /// <summary>
        ///    Determines if technical point can be removed.
        /// </summary>
        private bool CanRemoveSelectedTechnicalPoint(object arg)
        {
            if (SelectedTechnicalPointViewModel == null)
            {
                return false;
            }

            // At least one point must always remain, so the last point cannot be removed.
            return TechnicalPointViewModels.Count > 1;
        }

        /// <summary>
        ///    Commits the abstract point from the technical point view-model to the underlying technical point domain object.
        /// </summary>
        /// <param name="technicalPointViewModel">Technical point view-model.</param>
        private void CommitAbstractPoint(TechnicalPointViewModel technicalPointViewModel)
        {
            var abstractPointViewModel = (IAbstractPointViewModel)technicalPointViewModel.AbstractPoint;
            // A point with no stored loose attributes is given an empty set, so UpdateCode always
            // receives a dictionary.
            if (!looseCodes.TryGetValue(technicalPointViewModel, out var codeAttributes))
            {
                codeAttributes = new Dictionary<string, object>();
            }

            CodeInfoViewModel.UpdateCode((ICodeContainer)abstractPointViewModel, codeAttributes);

            var codeInstance = ((IAbstractPoint)abstractPointViewModel).CodeInstances?.FirstOrDefault();

            // Index 0 of the layer list is treated as the "no layer" entry; choosing it clears the
            // selection so that the point ends up with no layer rather than the placeholder. This
            // assumes Layers is a BindableCollection<object> with at least one item.
            if (abstractPointViewModel.SelectedLayer == ((BindableCollection<object>)abstractPointViewModel.Layers)[0])
            {
                abstractPointViewModel.SelectedLayer = null;
            }

            ILayer layer = ((LayerViewModelProvider.LayerPropertyViewModel)abstractPointViewModel.SelectedLayer)?.Layer;

            // The selection is swapped from the layer property wrapper to the boxed ILayer, so
            // from here on SelectedLayer holds either null or a boxed layer.
            abstractPointViewModel.SelectedLayer = layer != null ? abstractPointViewModel.TryBoxAdditional<ILayer>(layer) : null;

            // When nothing was edited, the domain point is left untouched. The code update and the
            // layer normalisation above still run before this check.
            if (!abstractPointViewModel.IsDirty)
            {
                return;
            }

            // The existing domain point is located by metadata key. If none matches, a new one is
            // built from the boxed view-model and carries over its PointUid.
#if OTHER_DOMAIN_VERSION
            Alrinor.Sprout.Dom.AbstractPoint abstractPoint = DocumentContext.AbstractPoints.FirstOrDefault(ati => ati.MetadataKey == technicalPointViewModel.AbstractPoint.AbstractPointMetadataKey);
#endif

#if OTHER_DOMAIN_VERSION
            if (abstractPoint == null)
            {
                abstractPoint = new Alrinor.Sprout.Dom.AbstractPoint(abstractPointViewModel.BoxedObject<IAbstractPoint>())
                {
                    PointUid = abstractPointViewModel.PointUid
                };
            }
#endif
            
#if OTHER_DOMAIN_VERSION
            technicalPointViewModel.AbstractPoint = technicalPointViewModel.TryBoxAdditional<IAbstractPoint>(abstractPoint);
#endif

            technicalPointViewModel.AbstractPoint.Layer = layer != null ? technicalPointViewModel.TryBoxAdditional<ILayer>(layer) : null;

            // With no layer, the source is forced to NotAssigned so that it cannot claim a source
            // for a layer that is absent.
#if OTHER_DOMAIN_VERSION
            technicalPointViewModel.AbstractPoint.LayerSource = layer != null ? ((IAbstractPoint)abstractPointViewModel).LayerSource : LayerSource.NotAssigned;
#endif

            // Only the first code instance is copied. If the point has none, any code instances it
            // already holds stay as they are.
            if (codeInstance == null)
            {
                return;
            }

            // Update the underlying data using the viewmodel
            if (technicalPointViewModel.AbstractPoint.CodeInstances == null)
            {
                technicalPointViewModel.AbstractPoint.CodeInstances = new List<ICodeInstance> { codeInstance };
            }
            else
            {
                // Clearing and then adding keeps the existing collection instance, which leaves
                // the point with exactly one code instance.
                technicalPointViewModel.AbstractPoint.CodeInstances.Clear();
                technicalPointViewModel.AbstractPoint.CodeInstances.Add(codeInstance);
            }
        }

        /// <summary>
        ///    Commits the annotations from the technical point view-model to the underlying technical point domain object.
        /// </summary>
        private void CommitAnnotations(TechnicalPointViewModel technicalPointViewModel)
        {
            // Each field creates the info object only when it has text. Once the info object
            // exists, every later field is written even when empty, which also clears values
            // stored earlier.
            if (!string.IsNullOrEmpty(technicalPointViewModel.Note) && technicalPointViewModel.Info == null)
            {
                technicalPointViewModel.Info = technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
            }

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Note = technicalPointViewModel.Note;
            }

            if (!string.IsNullOrEmpty(technicalPointViewModel.Annotation1) && technicalPointViewModel.Info == null)
            {
                technicalPointViewModel.Info = technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
            }

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Annotation1 = technicalPointViewModel.Annotation1;
            }

            if (!string.IsNullOrEmpty(technicalPointViewModel.Annotation2) && technicalPointViewModel.Info == null)
            {
                technicalPointViewModel.Info = technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
            }

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Annotation2 = technicalPointViewModel.Annotation2;
            }

            if (!string.IsNullOrEmpty(technicalPointViewModel.Annotation3) && technicalPointViewModel.Info == null)
            {
                technicalPointViewModel.Info = technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
            }

            if (technicalPointViewModel.Info != null)
            {
                technicalPointViewModel.Info.Annotation3 = technicalPointViewModel.Annotation3;
            }

#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrEmpty(technicalPointViewModel.Description) && technicalPointViewModel.Info == null)
            {
                technicalPointViewModel.Info = technicalPointViewModel.TryBoxAdditional<IPointInfo>(new PointInfo());
            }
#endif

            if (technicalPointViewModel.Info != null)
            {
#if OTHER_DOMAIN_VERSION
                technicalPointViewModel.Info.Description = technicalPointViewModel.Description;
#endif
            }
        }

        /// <summary>
        ///    Commits the coordinate quality from the technical point view-model to the underlying technical point domain object.
        /// </summary>
        private void CommitCoordinateQuality(TechnicalPointViewModel technicalPointViewModel)
        {
            IQuality coordinateQuality;
#if OTHER_DOMAIN_VERSION
            PositionViewModel settingsPositionViewModel = technicalPointViewModel.PositionViewModel as PositionViewModel;
#endif

#if OTHER_DOMAIN_VERSION
            if (settingsPositionViewModel == null)
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if ((coordinateQuality = settingsPositionViewModel.CoordinateQuality) == null)
            {
                return;
            }
#endif

            // Any quality component that is set keeps the whole quality object. It is cleared only
            // when Q11 through Q33 are all null.
#if OTHER_DOMAIN_VERSION
            if (!ReferenceEquals(coordinateQuality.Q11, null))
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!ReferenceEquals(coordinateQuality.Q12, null))
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!ReferenceEquals(coordinateQuality.Q13, null))
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (!ReferenceEquals(coordinateQuality.Q22, null))
            {
                return;
            }

            if (!ReferenceEquals(coordinateQuality.Q23, null))
            {
                return;
            }

            if (!ReferenceEquals(coordinateQuality.Q33, null))
            {
                return;
            }
#endif

            // If no quality component is initialized, clear the coordinate quality.
#if OTHER_DOMAIN_VERSION
            settingsPositionViewModel.CoordinateQuality = null;
#endif
        }

        /// <summary>
        ///    Create and select a technical point view-model.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        private void CreateAndSelectTechnicalPoint(ITechnicalPoint technicalPoint)
        {
            // The name is recorded before the view-model is created. A point without an id adds
            // nothing.
            existingPointNames.AddIfNotNull(technicalPoint.PointId());

            // The role of the most recently created point becomes the default for the next one.
            defaultPointRole = technicalPoint.PointRole;

            var position = technicalPoint.Position;

            if (position == null)
            {
                // With no position, a NaN placeholder in the default reference system is used, so
                // later steps always have a position and a reference system to read.
#if OTHER_DOMAIN_VERSION
                position = new Position(DomainViewModel.DomainContext.GetDefaultCoordinateReferenceSystem(), double.NaN, double.NaN, double.NaN, DimensionKind.All);
#endif
            }

            if (position.Quality == null)
            {
                // A quality with only Q11 = 1 is used as the default. CommitCoordinateQuality
                // keeps it, because Q11 is set.
                position.Quality = new Quality { Q11 = 1 };
            }

#if OTHER_DOMAIN_VERSION
            var crs = position.CoordinateReferenceSystem;
#endif
            // A null reference system leaves the previous default in place rather than clearing
            // it.
#if OTHER_DOMAIN_VERSION
            if (crs != null)
                defaultCoordinateReferenceSystem = crs;
#endif

            SelectedTechnicalPointViewModel = SproutDomainViewModel.TryBox<TechnicalPointViewModel>(technicalPoint);

            // The point is selected before it is added, so handlers reacting to the collection
            // change already see it as the selection.
            TechnicalPointViewModels.Add(SelectedTechnicalPointViewModel);
        }
        #endregion
    }
}
