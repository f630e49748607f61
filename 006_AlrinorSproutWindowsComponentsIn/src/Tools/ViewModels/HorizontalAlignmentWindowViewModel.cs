using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using SharpDX.Mathematics.Interop;
using ICurve = Alrinor.Sprout.Geometry.Contracts.ICurve;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel
    {
        static readonly System.Lazy<ViewSettingsCache> InstanceField;
        readonly IList<LayeredStyledShape> currentChainageShapes;
        readonly IdentitySet<IHorizontalAlignmentSegment> modifiedHorizontalAlignmentSegments;
        IAlignment alignment;
        string cursorPosition;
        IHorizontalAlignment horizontalAlignment;
        int indexAlignment;
        bool isCreated;
        IRoad road;
        HorizontalAlignmentViewModeHandler viewModeHandler;
        readonly NodeViewModel<IBaseViewModel> geometryByPointOfInterestNodeViewModel;
        readonly NodeViewModel<IBaseViewModel> geometryBySegmentsNodeViewModel;
        readonly NodeViewModel<IBaseViewModel> geometryNodeViewModel;
        readonly NodeViewModel<IBaseViewModel> stationEquationsNodeViewModel;

        /// <summary>
        /// IsGeometryBySegmentsVisible is always true, so this always returns the segments view and
        /// the point-of-interest branch is never reached.
        /// </summary>
        public override INodeViewModelCollectionView CurrentView
        {
            get
            {
                if (IsGeometryBySegmentsVisible)
                {
                    return GeometryBySegmentsChildrenView;
                }

                return GeometryByPointOfInterestChildrenView;
            }
        }

        public string CursorPosition
        {
            get => cursorPosition;
            set
            {
                // Raise PropertyChanged only on a real change, so that identical cursor updates do
                // not refresh the bindings.
                if (cursorPosition == value)
                {
                    return;
                }

                cursorPosition = value;
                NotifyOfPropertyChange(nameof(CursorPosition));
            }
        }

        public override string DefaultDisplayName => (string)Assembly.GetDecryptedString(9209);

        
        /// <summary>
        /// Returns null until the node has a value, so bindings get no collection instead of an
        /// empty one.
        /// </summary>
        public INodeViewModelCollectionView GeometryByPointOfInterestChildrenView => GeometryByPointOfInterestNodeViewModel?.Value is not null ? GeometryByPointOfInterestNodeViewModel.Children.ChildrenView : null;
        
        public NodeViewModel<IBaseViewModel> GeometryByPointOfInterestNodeViewModel => geometryByPointOfInterestNodeViewModel;

        public INodeViewModelCollectionView GeometryBySegmentsChildrenView => GeometryBySegmentsNodeViewModel?.Value is not null ? GeometryBySegmentsNodeViewModel.Children.ChildrenView : null;

        public NodeViewModel<IBaseViewModel> GeometryBySegmentsNodeViewModel => geometryBySegmentsNodeViewModel;

        public NodeViewModel<IBaseViewModel> GeometryNodeViewModel => geometryNodeViewModel;

        /// <summary>
        /// The modified column is hidden whenever there are no station equations.
        /// </summary>
        public bool HideModifedColumn => !StationEquationsNodeViewModel.HasItems;

        public override string ImageKey => "Infrastructure:Images:HorizontalAlignmentWindow16.png";

        public bool IsGeometryByPointOfInterestVisible => !IsGeometryBySegmentsVisible;

        public bool IsGeometryBySegmentsVisible => true;

        public INodeViewModelCollectionView StationEquationChildrenView => StationEquationsNodeViewModel?.Value is not null ? StationEquationsNodeViewModel.Children.ChildrenView : null;

        public NodeViewModel<IBaseViewModel> StationEquationsNodeViewModel => stationEquationsNodeViewModel;

        public override ViewSettingsCache ViewSettingsCache => InstanceField.Value;

        /// <summary>
        /// Enabled when at least one selected row qualifies, not all of them. Segment tab: a
        /// selected segment qualifies only if a station-equation row in its own collection has it
        /// as Parent. Equation tab: a selected equation qualifies only if a segment row in its
        /// collection refers to the same Segment.
        /// </summary>
        protected internal override bool CanDelete
        {
            get
            {
                switch (SelectedIndex)
                {
                    case 0:
#if OTHER_DOMAIN_VERSION
                        return SelectedItems.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>().Where(n => n.ParentCollection.OfType<NodeViewModel<StationEquationGridViewModel>>().Any(m => m.Parent == n)).ToList().Count > 0;
#endif
                    case 1:
#if OTHER_DOMAIN_VERSION
                        return SelectedItems.OfType<NodeViewModel<StationEquationGridViewModel>>()
                            .Where(n => n.ParentCollection.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>()
                                .Any(m => m.Value.Segment == n.Value.Segment))
                            .ToList().Count > 0;
#endif
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Tab 1 holds station equations and tab 0 holds segments. Every other kind opens the
        /// segment tab.
        /// </summary>
        internal override void ActivateWith(InfrastructureParametersKind kind) => SelectedIndex = kind == InfrastructureParametersKind.EditorStationEquation ? 1 : 0;
        

        /// <summary>
        /// Apply needs an alignment. If it has horizontal segments, that is enough. Otherwise it is
        /// allowed only when the alignment, seen as a 3D alignment, already has a shape.
        /// </summary>
        protected internal override bool CanApply()
        {
            if (alignment is null)
            {
                return false;
            }

            if (alignment.Horizontal is not null && alignment.Horizontal.Segments.Count > 0)
            {
                return true;
            }

#if OTHER_DOMAIN_VERSION
            IAlignment3D alignment3D = ToIHorizontalAlignmentAlignment3d(alignment) as IAlignment3D;
            return alignment3D?.Shape is not null;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        protected internal override bool CanEditInfrastructureAddAbove(object o)
        {
#if OTHER_DOMAIN_VERSION
            switch (SelectedIndex)
            {
                case 0:
                    {
                        NodeViewModel<HorizontalAlignmentSegmentGridViewModel> node = SelectedItems.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>().OrderBy(n => n.I).ThenBy(n => n.Value.HorizontalAlignmentSegmentKind).FirstOrDefault();
                        return node?.Value is not null && node.Value.HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.StartOfAlignment;
                    }
                case 1:
                    // On the equation tab, inserting above needs only one selected equation row,
                    // whatever its position.
                    NodeViewModel<StationEquationGridViewModel> model = SelectedItems.OfType<NodeViewModel<StationEquationGridViewModel>>().OrderBy(n => n.I).FirstOrDefault();
                    return model?.Value is not null;
            }
#endif

            return false;
        }

        protected internal override bool CanEditInfrastructureAddBellow(object o)
        {
#if OTHER_DOMAIN_VERSION
            switch (SelectedIndex)
            {
                case 0:
                    {
                        // The bottom selected row (highest I) decides. Nothing can be inserted
                        // below the end-of-alignment row, because it must stay last.
                        NodeViewModel<HorizontalAlignmentSegmentGridViewModel> node = SelectedItems.OfType<NodeViewModel<HorizontalAlignmentSegmentGridViewModel>>().OrderBy(n => n.I).LastOrDefault();
                        return node?.Value is not null && HorizontalAlignmentViewModeHandler.GetHorizontalAlignmentSegmentKind(node.Value) is not HorizontalAlignmentSegmentKind.EndOfAlignment;
                    }
                case 1:
                    // Inserting below is allowed on the equation tab even when no row is selected.
                    return true;
            }
#endif

            return false;
        }

        /// <summary>
        /// Adding a row needs both the alignment and its horizontal alignment. Without the
        /// horizontal alignment there is nothing to add rows to.
        /// </summary>
        protected internal override bool CanEditInfrastructureAddNewItem()
        {
            if (alignment is not null)
            {
                return horizontalAlignment is not null;
            }

            return false;
        }


        /// <summary>
        /// Only tabs 0 and 1 can delete. Any other index does nothing, which matches CanDelete
        /// returning false for it.
        /// </summary>
        protected internal override void Delete()
        {
            switch (SelectedIndex)
            {
                case 0:
                    DeleteHorizontalAlignmentSegment();
                    break;
                case 1:
                    DeleteStationEquations();
                    break;
            }
        }
    }
}
