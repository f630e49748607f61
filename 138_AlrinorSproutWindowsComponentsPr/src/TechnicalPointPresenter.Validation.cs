/*
 * Provides validation helpers for the technical point presenter. One returns the code selected on
 * the point's abstract point. The other re-derives a local position's dimension and reference
 * system from which of its coordinates are NaN. When the dimension changes, it rebuilds the
 * position and swaps it onto the view model while the extended-position handler and the quality
 * display events are detached. It then reapplies the earlier quality selections on the new
 * position's manager and reattaches those events.
 */
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>, IHandle<ModelChangedEventArgs>
    {
        #region Validation
        private string ValidateCode()
        {
            // The explicit casts throw if the abstract point is not an ICodeContainer or if the
            // selected code is not a string.
            return (string)((ICodeContainer)technicalPointViewModel.AbstractPoint).SelectedCode;
        }

        private void ValidateLocalCoordinateReferenceSystem()
        {
            DimensionKind newDimensionKind;

            CoordinateReferenceSystem newCRS;

            PositionViewModel currentPosition = null;

            if (this.technicalPointViewModel != null)
            {
                Alrinor.Sprout.Dom.IPosition matchingPosition = this.technicalPointViewModel.Position;

                if (matchingPosition != null)
                {
                    currentPosition = matchingPosition as PositionViewModel;
                }
            }

            // Stops if there is no view model or if its position is not a PositionViewModel.
            if (currentPosition == null)
                return;

            if (!currentPosition.IsLocal())
                return;

            // Only local grid or local Cartesian positions are adjusted.
            if (!currentPosition.IsLocalGrid() && !currentPosition.IsLocalCartesian())
                return;

            // For example, X=1, Y=2, Z=NaN falls to the XY branch with LocalGrid, and X=NaN,
            // Y=NaN, Z=5 gives Z with Vertical. Any other mix, such as only X set, returns without
            // changes.
            if (!double.IsNaN(currentPosition.X) && !double.IsNaN(currentPosition.Y) && !double.IsNaN(currentPosition.Z))
            {
                // A matching dimension means nothing needs rebuilding.
                if (currentPosition.Dimension == DimensionKind.XYZ)
                    return;

                newDimensionKind = DimensionKind.XYZ;
                newCRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);
            }
            else if (!double.IsNaN(currentPosition.X) && !double.IsNaN(currentPosition.Y))
            {
                if (currentPosition.Dimension == DimensionKind.XY)
                    return;

                newDimensionKind = DimensionKind.XY;
                newCRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid);
            }
            else if (double.IsNaN(currentPosition.X) && double.IsNaN(currentPosition.Y) && !double.IsNaN(currentPosition.Z))
            {
                if (currentPosition.Dimension == DimensionKind.Z)
                    return;

                newDimensionKind = DimensionKind.Z;
                newCRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.Vertical);
            }
            else
            {
                return;
            }

            ((ExtendedTechnicalPoint)technicalPointViewModel.Extended).Position.PropertyChanged -= this.OnExtendedPositionModified;

            // The selections are read from the old position's manager before it is replaced, so
            // they can be reapplied to the new one.
            var qualityDisplayManager =
                ((PositionViewModel)this.technicalPointViewModel.Position).QualityDisplayManager;
            var displayKind = qualityDisplayManager.SelectedCoordinateQualityDisplayKind.Value;
            var qualityKind = qualityDisplayManager.SelectedQualityKind.Value;

            UnregisterQualityDisplayManagerEvents();

            // All three coordinates are copied, including NaN ones, and the quality is copied into
            // a new Quality object rather than shared.
            var position = new Alrinor.Sprout.Dom.Position(currentPosition.X, currentPosition.Y, currentPosition.Z, newDimensionKind)
            {
                CRS = newCRS,
                Quality = currentPosition.Quality != null ? new Quality(currentPosition.Quality) : null
            };

            technicalPointViewModel.Position = technicalPointViewModel.TryBoxAdditional<Alrinor.Sprout.Dom.IPosition>(position);
            RefreshExtendedDomainObject(technicalPointViewModel);

            ((ExtendedTechnicalPoint)technicalPointViewModel.Extended).Position.PropertyChanged += this.OnExtendedPositionModified;

            // The kind lists are refreshed before the selections below are looked up in them.
            UpdateCoordinateQualityDisplayKinds();

            // The manager is fetched again from the new position.
            qualityDisplayManager =
                ((PositionViewModel)this.technicalPointViewModel.Position).QualityDisplayManager;
            // Falls back to the first entry if the earlier kind is no longer offered. First throws
            // on an empty list.
            qualityDisplayManager.SelectedCoordinateQualityDisplayKind =
                qualityDisplayManager.CoordinateQualityDisplayKinds.FirstOrDefault(v => Equals(v.Value, displayKind))
                ?? qualityDisplayManager.CoordinateQualityDisplayKinds.First();

            qualityDisplayManager.SelectedQualityKind =
                qualityDisplayManager.QualityKinds.FirstOrDefault(v => Equals(v.Value, qualityKind))
                ?? qualityDisplayManager.QualityKinds.First();

            // Events are registered only after both selections are set, so those assignments
            // happen while the events are unregistered.
            RegisterQualityDisplayManagerEvents();
        }

        #endregion
    }
}
