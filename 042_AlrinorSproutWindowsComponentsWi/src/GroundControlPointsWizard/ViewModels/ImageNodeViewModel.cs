using System;
using System.Linq;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Model.Identifyables;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    /// <summary>
    /// A type of NodeViewModel for an image. 
    /// </summary>
    internal sealed class ImageNodeViewModel : NodeViewModel<ImageGridViewModel>
    {
        private GroundControlPointsWizardContext groundControlPointsWizardContext;
        private NodeViewModel selectedNodeViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageNodeViewModel"/> class.
        /// </summary>
        /// <param name="valueViewModel">The value view model.</param>
        /// <param name="groundControlPointsWizardContext">Keeps track of the state of GroundControlPointsWizard.</param>
        /// <param name="dataTemplateKeys">The data template keys.</param>
        public ImageNodeViewModel(ImageGridViewModel valueViewModel,
                                  GroundControlPointsWizardContext groundControlPointsWizardContext,
                                  params string[] dataTemplateKeys)
            : base(valueViewModel, dataTemplateKeys)
        {
            this.groundControlPointsWizardContext = groundControlPointsWizardContext;
        }

        /// <summary>
        /// Tells whether this image contains the last selected technicl point.
        /// </summary>
        public bool ContainsLastSelectedTechnicalPoint
        {
            get
            {
                // Without a wizard context there is no last selected point to look for.
                if (this.groundControlPointsWizardContext == null)
                    return false;

                // Only a child that is an image observation node counts; a matching child of any
                // other node type yields false.
                var child = this.Children.FirstOrDefault(x => x.IsIdentical(this.groundControlPointsWizardContext.LastSelectedTechnicalPointId)) as NodeViewModel<ImageObservationGridViewModel>;
                if (child == null)
                    return false;

                var position = child.Value.ImageObservation.Position;
                // A NaN position means the observation has not been marked on this image yet.
                return !position.IsNaN;
            }
        }

        /// <summary>
        /// Gets the count of ImageObservationGridViewModelNodes in this ImageRefNodeViewModel that contain markers.
        /// </summary>
        public int CountMarkedPoints
        {
            get
            {
                // Children of other node types are skipped; each remaining observation counts once
                // when its position is not NaN. For example, three observations with one NaN
                // position give 2.
                return this.Children.OfType<NodeViewModel<ImageObservationGridViewModel>>().Count(i => !i.Value.ImageObservation.Position.IsNaN);
            }
        }

        /// <summary>
        /// Tells whether this ImageRefNodeViewModel contains at least one ImageObservationGRidVLodeViewModel with a marker
        /// </summary>
        public bool HasMarkedPoints
        {
            get
            {
                // The full count is recomputed on every read, because no count is cached.
                return this.CountMarkedPoints > 0;
            }
        }

        /// <summary>
        /// Gets or sets the selected node view model.
        /// </summary>
        /// <value>The selected node view model.</value>
        public NodeViewModel SelectedNodeViewModel
        {
            get { return this.selectedNodeViewModel; }
            set
            {
                // Assigning the same reference again raises no change notification.
                if (this.selectedNodeViewModel == value)
                    return;

                this.selectedNodeViewModel = value;
                this.NotifyOfPropertyChange(() => SelectedNodeViewModel);
            }
        }
    }
}
