/*
 * Drives a wizard page where the user picks an image from an image group and then one of that
 * image's point observations, keeping the image, preview and observation selections in step.
 * Setting the image selection mirrors it into the preview selection and re-selects, inside the new
 * image's children, the observation matching the previous one. Setting an observation stores its
 * id in the shared wizard context, refreshes shapes and marked-image counts, asks the context to
 * project the point, and rebuilds the context menu. Picks from the view resolve either to an
 * observation of the current image or to an image in the sorted list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Model.Identifyables;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels;

public sealed class WizardPageMarkPointsBasicViewModel : WizardPageMarkPointsBaseViewModel
{
	private NodeViewModel selectedImageNodeViewModel;

	private NodeViewModel selectedImageObservationNodeViewModel;

	private NodeViewModel selectedPreviewImageNodeViewModel;

	/// <summary>
	/// Created once and refilled in place by UpdateCustomContextMenu, so bindings keep the same
	/// collection instance.
	/// </summary>
	private readonly BindableCollection<NodeViewModel<ContextMenuItemViewModel>> contextMenuItems;

	public WizardPageMarkPointsBasicViewModel(GroundControlPointsWizardContext groundControlPointsWizardContext, IValidationAggregator validationAggregator, NodeViewModel<BaseViewModel> imageGroupNodeViewModel)
		: base(groundControlPointsWizardContext, validationAggregator, imageGroupNodeViewModel)
	{
		contextMenuItems = new BindableCollection<NodeViewModel<ContextMenuItemViewModel>>();
	}

	public BindableCollection<NodeViewModel<ContextMenuItemViewModel>> ContextMenuItems
	{
		get
		{
			return contextMenuItems;
		}
	}

	public INodeViewModelCollectionView SelectedImageNodeChildrenView
	{
		get
		{
			// Yields null when no image is selected or the selected node has no children.
			return (INodeViewModelCollectionView)SelectedImageNodeViewModel?.Children?.ChildrenView;
		}
	}

	public NodeViewModel SelectedImageNodeViewModel
	{
		get
		{
			return selectedImageNodeViewModel;
		}
		set
		{
			// This guard also ends the round trip through SelectedPreviewImageNodeViewModel, whose
			// setter writes back here only when the two differ.
			if (selectedImageNodeViewModel == value)
			{
				return;
			}
			selectedImageNodeViewModel = value;
			SelectedPreviewImageNodeViewModel = value;
			// The old observation is captured so a match can be found among the new image's
			// children; matching uses IsIdentical rather than reference, and no previous
			// observation leaves the selection empty.
			NodeViewModel currentImageObservationNodeViewModel = selectedImageObservationNodeViewModel;
			NotifyOfPropertyChange("SelectedImageNodeViewModel");
			NotifyOfPropertyChange("SelectedImageNodeChildrenView");
			SelectedImageObservationNodeViewModel = ((currentImageObservationNodeViewModel != null) ? selectedImageNodeViewModel?.Children?.FirstOrDefault((NodeViewModel n) => n.IsIdentical(currentImageObservationNodeViewModel)) : null);
			NotifyOfPropertyChange("ShowBasicPageSearch");
		}
	}

	public override NodeViewModel SelectedImageObservationNodeViewModel
	{
		get
		{
			return selectedImageObservationNodeViewModel;
		}
		set
		{
			if (selectedImageObservationNodeViewModel == value)
			{
				return;
			}
			selectedImageObservationNodeViewModel = value;
			// A null selection skips these steps, so LastSelectedTechnicalPointId keeps the last
			// real point for OnActivate to restore.
			if (selectedImageObservationNodeViewModel != null)
			{
				GroundControlPointsWizardContext.LastSelectedTechnicalPointId = selectedImageObservationNodeViewModel.Id;
				UpdateShapes();
				UpdateMarkedImagesIndicator();
			}
			GroundControlPointsWizardContext groundControlPointsWizardContext = GroundControlPointsWizardContext;
			if (groundControlPointsWizardContext != null)
			{
				// The context is asked to project even when the selection is null or not an
				// ImageObservationGridViewModel, in which case it receives null.
				groundControlPointsWizardContext.TryProjectPoint(selectedImageObservationNodeViewModel?.ValueViewModel as ImageObservationGridViewModel);
			}
			NotifyOfPropertyChange("ShowBasicPageSearch");
			NotifyOfPropertyChange("SelectedImageObservationNodeViewModel");
			UpdateCustomContextMenu();
		}
	}

	public NodeViewModel SelectedPreviewImageNodeViewModel
	{
		get
		{
			return selectedPreviewImageNodeViewModel;
		}
		set
		{
			if (selectedPreviewImageNodeViewModel == value)
			{
				return;
			}
			selectedPreviewImageNodeViewModel = value;
			// Forwards a non-null preview into the image selection; clearing the preview leaves
			// the image selection as it was.
			if (selectedPreviewImageNodeViewModel != null && selectedPreviewImageNodeViewModel != selectedImageNodeViewModel)
			{
				SelectedImageNodeViewModel = selectedPreviewImageNodeViewModel;
			}
			NotifyOfPropertyChange("SelectedPreviewImageNodeViewModel");
		}
	}

	public override IEnumerable<NodeViewModel> SortedImages
	{
		get
		{
			// Distance sorting applies only when enabled and the selected observation is an
			// ImageObservationGridViewModel, whose LocalGridPosition seeds the comparer; otherwise
			// the group's children come back in their own order.
			if (SortByDistanceToPoint && SelectedImageObservationNodeViewModel?.ValueViewModel is ImageObservationGridViewModel imageObservationGridViewModel)
			{
				DistanceToPositionComparer comparer = new DistanceToPositionComparer(imageObservationGridViewModel.LocalGridPosition);
				return ((NodeViewModel)ImageGroupNodeViewModel).Children.OrderBy<NodeViewModel, IBaseViewModel>((NodeViewModel n) => n.ValueViewModel, comparer);
			}
			return ((NodeViewModel)ImageGroupNodeViewModel).Children;
		}
	}

	public override IEnumerable<ValidationRuleContainer> GetValidationRules()
	{
		// One rule, bound to SelectedImageNodeChildrenView, checks the marked control points of
		// the selected image.
		yield return ValidationRuleContainer.Simple(this, () => SelectedImageNodeChildrenView, ValidateNumberOfMarkedControlPoints);
	}

	public override void OnImageObservationPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
	{
		if (!(sender is ImageObservationGridViewModel))
		{
			return;
		}
		// Marking or visibility changes refresh the selected image node's image and counts, then
		// return without the context menu check below.
		if ((string.Equals(propertyChangedEventArgs.PropertyName, "IsMarked") || string.Equals(propertyChangedEventArgs.PropertyName, "Visible")) && SelectedImageNodeViewModel is ImageNodeViewModel)
		{
			((PropertyChangedBase)SelectedImageNodeViewModel).NotifyOfPropertyChange("Image");
			((PropertyChangedBase)SelectedImageNodeViewModel).NotifyOfPropertyChange("VisibleNumberOfControlPoints");
			((PropertyChangedBase)SelectedImageNodeViewModel).NotifyOfPropertyChange("VisibleNumberOfMarkedControlPoints");
			return;
		}
		if (string.Equals(propertyChangedEventArgs.PropertyName, "IsObservationOnActiveImage"))
		{
			UpdateCustomContextMenu();
		}
	}

	public void OpenLinkedImage(object obj)
	{
		if (obj is NodeViewModel<ImageObservationGridViewModel> nodeViewModel)
		{
			nodeViewModel.Value.OpenLinkedImage();
		}
	}

	public void OpenStereoPairFlyout(object obj)
	{
		if (obj is NodeViewModel<ImageObservationGridViewModel> nodeViewModel)
		{
			nodeViewModel.Value.OpenStereoPairFlyout();
		}
	}

	protected internal override NodeViewModel<ImageObservationGridViewModel> GetImageObservationNodeViewModel(IIntersectionResult intersectionResult)
	{
		// Only technical point references qualify; the point is looked up by root id in the query
		// cache and then matched against the selected image's observation nodes, so a point not
		// observed on this image yields null.
		if (intersectionResult?.Reference == null || !typeof(TechnicalPoint).IsAssignableFrom(intersectionResult.Reference.RootType))
		{
			return null;
		}
		TechnicalPoint technicalPoint = DocumentContext.QueryCache.TechnicalPoints.Find(intersectionResult.Reference.RootId);
		if (technicalPoint == null)
		{
			return null;
		}
		return SelectedImageNodeViewModel?.Children?.OfType<NodeViewModel<ImageObservationGridViewModel>>().FirstOrDefault((NodeViewModel<ImageObservationGridViewModel> n) => n.Value.TechnicalPoint.IsIdentical(technicalPoint));
	}

	protected internal override bool OnPickItem(IIntersectionResult intersectionResult)
	{
		if (intersectionResult?.Reference == null)
		{
			return false;
		}
		// Technical point hits select the matching observation and report success only if one
		// exists on the selected image.
		if (typeof(TechnicalPoint).IsAssignableFrom(((IObjectReference)intersectionResult.Reference).RootType))
		{
			NodeViewModel<ImageObservationGridViewModel> imageObservationNodeViewModel = GetImageObservationNodeViewModel(intersectionResult);
			if (imageObservationNodeViewModel == null)
			{
				return false;
			}
			SelectedImageObservationNodeViewModel = imageObservationNodeViewModel;
			return true;
		}
		if (!typeof(Image).IsAssignableFrom(intersectionResult.Reference.RootType))
		{
			return false;
		}
		Image image = DocumentContext.QueryCache.Images.Find((string)intersectionResult.Reference.RootId);
		if (image == null)
		{
			return false;
		}
		// An image hit selects the first sorted image node that is identical to the image and also
		// passes the current search text.
		ImageNodeViewModel imageNodeViewModel = SortedImages.OfType<ImageNodeViewModel>().FirstOrDefault((ImageNodeViewModel n) => ValidateSearchText(n, image));
		if (imageNodeViewModel == null)
		{
			return false;
		}
		SelectedImageNodeViewModel = imageNodeViewModel;
		return true;
	}

	protected override void OnActivate()
	{
		base.OnActivate();
		if (ImageGroupNodeViewModel == null)
		{
			return;
		}
		// The image is chosen first so the observation fallbacks below have children to search.
		SelectedImageNodeViewModel = ((NodeViewModel)ImageGroupNodeViewModel).Children.FirstOrDefault();
		// Keeps an existing observation, else the one matching the last selected point id, else
		// the first by natural name order, so "P2" comes before "P10".
		SelectedImageObservationNodeViewModel = SelectedImageObservationNodeViewModel
			?? SelectedImageNodeViewModel?.Children?.FirstOrDefault(ValidateLastSelectedObservation)
			?? SelectedImageNodeViewModel?.Children?.OrderBy((NodeViewModel n) => n.ValueViewModel.Name, NaturalStringComparer.DefaultInstance).FirstOrDefault();
		// SortedImages may now differ from the group order because distance sorting uses the
		// observation just chosen; switching images carries that observation over by identity.
		NodeViewModel firstImageNodeViewModel = SortedImages.FirstOrDefault();
		if (SelectedImageNodeViewModel != null && firstImageNodeViewModel != null && SelectedImageNodeViewModel != firstImageNodeViewModel)
		{
			SelectedImageNodeViewModel = firstImageNodeViewModel;
		}
		Refresh();
	}

	private void UpdateCustomContextMenu()
	{
		using (BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>> appender = new BindableCollectionAppender<NodeViewModel<ContextMenuItemViewModel>>(ContextMenuItems))
		{
			// The menu is cleared first, so a null menu from GetCustomContextMenu leaves it empty.
			appender.Clear();
			IList<NodeViewModel<ContextMenuItemViewModel>> element = GetCustomContextMenu(selectedImageObservationNodeViewModel?.ValueViewModel as ImageObservationGridViewModel);
			if (element != null)
			{
				appender.AddRange(element);
			}
		}
	}

	private void UpdateMarkedImagesIndicator()
	{
		IEnumerable<ImageNodeViewModel> nodeViewModels = SortedImages.OfType<ImageNodeViewModel>();
		// The SortedImages getter runs on the caller's thread, but the lazy sequence is enumerated
		// inside the task, which the caller does not wait for.
		Task.Run(delegate
		{
			foreach (ImageNodeViewModel nodeViewModel in nodeViewModels)
			{
				nodeViewModel.NotifyOfPropertyChange("VisibleNumberOfMarkedControlPoints");
			}
		});
	}

	private string ValidateNumberOfMarkedControlPoints()
	{
		return ValidateNumberOfMarkedControlPoints(SelectedImageNodeChildrenView);
	}

	private bool ValidateSearchText(ImageNodeViewModel n, Image image)
	{
		// Identity with the image is required first; an empty search then accepts, otherwise the
		// name must contain the search text ignoring case, so "IMG" matches "img_01".
		if (!n.IsIdentical(image))
		{
			return false;
		}
		if (string.IsNullOrEmpty(SearchText))
		{
			return true;
		}
		return ((BaseViewModel)n.Value).Name.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) >= 0;
	}

	private bool ValidateLastSelectedObservation(NodeViewModel n)
	{
		// Compares against the point id that the observation setter last wrote into the wizard
		// context.
		return n.IsIdentical(GroundControlPointsWizardContext.LastSelectedTechnicalPointId);
	}
}
