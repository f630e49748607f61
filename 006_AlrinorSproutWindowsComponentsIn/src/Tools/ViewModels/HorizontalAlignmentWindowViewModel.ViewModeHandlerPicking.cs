namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Input;
	using Alrinor.Sprout.Dom.Infrastructure;
	using Alrinor.Sprout.Dom.Infrastructure.Road;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Geometry.Shapes;
	using Alrinor.Sprout.Geomatics.Infrastructure;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Workspace;

	public sealed partial class HorizontalAlignmentWindowViewModel : InfrastructureWindowViewModel
	{
		private sealed partial class HorizontalAlignmentViewModeHandler : InfrastructureViewModeHandler
		{
			private readonly HorizontalAlignmentWindowViewModel horizontalAlignmentViewModel;
			private readonly List<LayeredStyledShape> pickLineShapes;

			public List<LayeredStyledShape> PickLineShapes
			{
				get
				{
					return this.pickLineShapes;
				}
			}

			public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
			{
				var selectionManager = this.Context.ProjectDocumentContext.SelectionManager;

				// Clicking empty space clears the selection.
				if (item == null)
				{
					selectionManager.ClearSelection();
					return;
				}

				var alignment = ((HorizontalAlignmentWindowViewModel)this.horizontalAlignmentViewModel).alignment;
				var horizontalAlignment = ((HorizontalAlignmentWindowViewModel)this.horizontalAlignmentViewModel).horizontalAlignment;
				// A single non-polyline shape is wrapped as a one-curve polyline, so curve indices
				// still count from zero for both kinds of shape.
				var shape = horizontalAlignment?.Shape != null
					? horizontalAlignment.Shape as Polyline ?? new Polyline(new[] { horizontalAlignment.Shape }, DimensionKind.XY)
					: null;

				if (shape != null && item.Reference is ICurve)
				{
					var curves = shape.Curves.ToList();
					var curveIndex = curves.IndexOf((ICurve)item.Reference);
					if (curveIndex >= 0 && curveIndex < curves.Count)
					{
						// Every pickable curve must carry HorizontalSegmentConstructionData as
						// UserData; any other UserData makes this cast throw.
#if OTHER_DOMAIN_VERSION
						var constructionData = (HorizontalSegmentConstructionData)((ICurve)item.Reference).UserData;
#endif
						var extension = new AlignmentSegmentSelectionExtension();
#if OTHER_DOMAIN_VERSION
						extension.SetHorizontalSegmentKind(constructionData.SegmentKind);
#endif
						// Only a horizontal segment was picked, so the vertical kind is always
						// None.
#if OTHER_DOMAIN_VERSION
						extension.SetVerticalSegmentKind(VerticalAlignmentSegmentKind.None);
#endif

#if OTHER_DOMAIN_VERSION
						if (typeof(Road).IsAssignableFrom(item.ObjectReference.RootType))
						{
							var road = (Road)((HorizontalAlignmentWindowViewModel)this.horizontalAlignmentViewModel).road;
							var indexAlignment = ((HorizontalAlignmentWindowViewModel)this.horizontalAlignmentViewModel).indexAlignment;
							// The curve's position in the drawn shape is used as the segment
							// index, so the shape's curves must stay in the same order as
							// Horizontal.Segments of the alignment at indexAlignment.
							var reference = ObjectReference.Create<Road, IHorizontalAlignmentSegment>(road, r => r.Alignments[indexAlignment].Horizontal.Segments[curveIndex]);
							var objectProvider = ObjectProvider.Create(road, reference);

							selectionManager.Select(this, new SelectedItem(objectProvider) { SelectionExtension = extension });
						}
						else if (typeof(Alignment).IsAssignableFrom(item.ObjectReference.RootType))
						{
							var alignmentRoot = (Alignment)alignment;
							var reference = ObjectReference.Create<Alignment, IHorizontalAlignmentSegment>(alignmentRoot, a => a.Horizontal.Segments[curveIndex]);
							var objectProvider = ObjectProvider.Create(alignmentRoot, reference);

							selectionManager.Select(this, new SelectedItem(objectProvider) { SelectionExtension = extension });
						}
#endif

						// A curve pick never falls through to a plain object selection; if the
						// root is neither a Road nor an Alignment, the selection is left as it
						// was.
						return;
					}
				}

				SelectedItem selection = new SelectedItem(item.Reference);
				IScanPointIntersectionResult result = item as IScanPointIntersectionResult;
				if (result != null)
				{
#if OTHER_DOMAIN_VERSION
					selection.SelectionExtension = result.GetSelectionExtension();
#endif
				}
				else if (item.Reference is IPoint3)
				{
					selection.SelectionExtension = item.Reference;
				}

				// With either Ctrl key held, the pick is added to the current selection instead of
				// replacing it.
				if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
				{
					selectionManager.Select(this, selectionManager.SelectedItems.Concat(new[] { selection }));
					return;
				}

				selectionManager.Select(this, selection);
			}
		}
	}
}
