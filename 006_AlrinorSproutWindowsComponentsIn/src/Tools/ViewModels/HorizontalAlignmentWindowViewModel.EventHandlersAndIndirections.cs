namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Media.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Math = System.Math;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// Represents the logic for the <see cref="HorizontalAlignmentWindow"/>.
    /// </summary>
    public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel
    {
        #region Event handlers

        private void OnGeometryChanged(object sender, EventArgs e)
        {
            if (sender is HorizontalAlignmentSegmentGridViewModel horizontalAlignmentSegmentGridViewModel)
            {
                this.modifiedHorizontalAlignmentSegments.AddIfNotNull(horizontalAlignmentSegmentGridViewModel.HorizontalAlignmentSegment);

                if (horizontalAlignmentSegmentGridViewModel.Root != null && horizontalAlignmentSegmentGridViewModel.ERef != null)
                {
                    this.Select(new ObjectProvider<IHorizontalAlignmentSegment>(horizontalAlignmentSegmentGridViewModel.Root, horizontalAlignmentSegmentGridViewModel.ERef));
                }
            }

            // The shape is re-evaluated before station equations and the view refresh, because
            // both read the new geometry.
#if OTHER_DOMAIN_VERSION
            this.horizontalAlignment.Shape = this.horizontalAlignment.Evaluate();
#endif

            // Update station equation values
            foreach (var nodeViewModel in StationEquationsNodeViewModel.Children.OfType<NodeViewModel<StationEquationGridViewModel>>())
            {
                // Station equation rows show values that depend on the alignment geometry, so they
                // are refreshed after every segment change.
                nodeViewModel.Value.UpdateNotifications(true);
            }

            ControlHost.Reload(true);
            // The marker is placed along the current shape, so it is repositioned after every
            // geometry change.
            this.UpdateCurrentPositionDisplay();
        }

        private void OnPositionOnBarChanged(object sender, EventArgs e)
        {
            this.UpdateCurrentPositionDisplay();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The view is fitted to the full extent again whenever the window is resized.
#if OTHER_DOMAIN_VERSION
            this.ControlHost.FullExtent();
#endif
        }

        private void OnStationEquationChanged(object sender, EventArgs e)
        {
            this.ControlHost.Reload(false);

            if (sender is StationEquationGridViewModel stationEquationGridViewModel)
            {
                if (stationEquationGridViewModel.ERef != null && stationEquationGridViewModel.Root != null)
                {
                    this.Select(new ObjectProvider<IStationEquation>(stationEquationGridViewModel.Root, stationEquationGridViewModel.ERef));
                }
            }

            // Update geometry changes
            foreach (var nodeViewModel in GeometryBySegmentsNodeViewModel.Children.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>())
            {
                // A station equation change shifts the chainages shown on the segment rows, so
                // every segment row is refreshed.
                nodeViewModel.Value.RefreshModifiedChainages();
            }

            this.InfrastructureManagerContext.RaiseStationEquationsChanged();
        }

        private void OnStationEquationCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The property name is taken from the handler's own name with its first three
            // characters removed, which drops the "OnS" prefix. The result is
            // "tationEquationCollectionChanged", not the name of any property shown here.
            this.NotifyOfPropertyChange(MethodBase.GetCurrentMethod().Name.Substring(3));
            this.InfrastructureManagerContext.RaiseStationEquationsChanged();
        }
        #endregion

        #region Private methods
        private void RefreshTemporaryShapes()
        {
            // Pick lines and the chainage marker are shown together in one call, so both sets are
            // always passed in every refresh.
            this.ControlHost.ShapeManager.ShowTemporaryShapes(this.viewModeHandler.PickLineShapes.Concat(this.currentChainageShapes).ToList());
        }

        private void UpdateCurrentPositionDisplay()
        {
            // The list is cleared before the ControlHost check, so an old marker is never left in
            // the list once the host is gone.
            currentChainageShapes.Clear();

            if (this.ControlHost == null)
            {
                return;
            }

            var curve = this.horizontalAlignment?.Shape;

            if (curve != null)
            {
                double medianStationValue = this.InfrastructureManagerContext.PositionOnBar;
                double startChainage = this.alignment?.StartDistanceAlong ?? 0.0;

                // A NaN position is treated as the curve start, so the marker never receives NaN
                // coordinates.
                if (double.IsNaN(medianStationValue))
                {
                    medianStationValue = 0.0;
                }

                // PositionOnBar is an absolute station but GetPointAtLength takes a distance from
                // the curve start, so the start chainage is subtracted first. With a start
                // chainage of 1000 and a bar position of 1250, the marker sits 250 along the
                // curve.
                medianStationValue -= startChainage;

                // Calculate the position in world coordinates from the station value
                var currentPosition = curve.GetPointAtLength(medianStationValue, DimensionKind.XY);
                var tangentVector = curve.GetTangentAtLength(medianStationValue, DimensionKind.XY);
                tangentVector.Normalize();

#if OTHER_DOMAIN_VERSION
                var appBaseLayer = (IPredefinedLayer)this.ControlHost.ShapeManager.Context.ProjectDocumentContext.PredefinedLayers.ApplicationBase;
#endif
                // The marker's half-length is a twenty-fifth of the curve length, so it scales
                // with the alignment. For a 500 long curve it reaches 20 to each side of the
                // point.
                var chainageLength = curve.GetLength() / 25;
                // The ends are offset along the tangent's perpendicular (Y, -X) and (-Y, X),
                // giving a short line square to the alignment and centred on the current position.
                // The tangent is normalized first so the offset equals chainageLength.
#if OTHER_DOMAIN_VERSION
                var chainageShape =
                    new LayeredStyledShape(
                        new LineSegment(
                            new Point3(currentPosition.GetX() + (chainageLength * tangentVector.Y), currentPosition.GetY() - (chainageLength * tangentVector.X)),
                            new Point3(currentPosition.GetX() - (chainageLength * tangentVector.Y), currentPosition.GetY() + (chainageLength * tangentVector.X)),
                            DimensionKind.XYZ),
                        appBaseLayer.Style,
                        appBaseLayer);
                currentChainageShapes.Add(chainageShape);
#endif
            }

            this.RefreshTemporaryShapes();
        }
        #endregion

        #region Extraction indirection
        private bool IndirBelongToAlignment(ICrossSection cs)
        {
            return cs.LocatedAlong == this.alignment;
        }

        private bool IndirBelongToAlignment(IAlignment a)
        {
            return a == this.alignment;
        }

        private void IndirHasNoValidParent(IRoadElement re)
        {
            // The parent link is cleared only when it points to this window's alignment. Elements
            // belonging to other alignments keep theirs.
#if OTHER_DOMAIN_VERSION
            if (re.ParentAlignment == this.alignment)
            {
                re.ParentAlignment = null;
            }
#endif
        }

        private IGraphicsControlHost IndirControlHost()
        {
            return this.ControlHost;
        }

        private IEnumerable<IEntity> IndirOldEntityExtractor()
        {
#if OTHER_DOMAIN_VERSION
            return new IEntity[] { this.road };
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private StyledShapeFactory IndirShapeFactoryFactory(ShapeManager s)
        {
            // The index is passed as a getter, so the factory always reads the current
            // indexAlignment rather than the value at creation.
#if OTHER_DOMAIN_VERSION
            return new HorizontalAlignmentStyledShapeFactory(s.Context, () => Editing.ViewModels.IndirDrawingTransformation.DrawingTransformation(s.Context), this.IndirCurrentAlignmentIndexIndirGetter);
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private int IndirCurrentAlignmentIndexIndirGetter()
        {
            return this.indexAlignment;
        }

        private IEnumerable<IEntity> IndirOldAlignmentEntityExtractor()
        {
#if OTHER_DOMAIN_VERSION
            return new IEntity[] { this.alignment };
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
        #endregion
    }
}
