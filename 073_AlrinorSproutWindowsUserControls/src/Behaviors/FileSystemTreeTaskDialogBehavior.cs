/*
 * Attaches to a FileSystemTree and forwards each of its PreviewFeedback events to
 * FeedbackProvider.OnFeedback, together with the nearest ancestor Window found by ParentOfType.
 */
using System.Windows;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.Behaviors
{
	public  class FileSystemTreeTaskDialogBehavior : global::System.Windows.Interactivity.Behavior<FileSystemTree>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			// Each subscription made here is removed in OnDetaching, so the tree does not keep
			// calling a detached behavior.
			base.AssociatedObject.PreviewFeedback += AssociatedObjectPreviewFeedback;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			base.AssociatedObject.PreviewFeedback -= AssociatedObjectPreviewFeedback;
		}

		private void AssociatedObjectPreviewFeedback(object sender, UserFeedbackEventArgs e)
		{
			// With no Window ancestor, the event is ignored and FeedbackProvider is not called.
			Window window = base.AssociatedObject.ParentOfType<Window>();
			if (window != null)
			{
				FeedbackProvider.OnFeedback(window, e);
			}
		}
	}
}
