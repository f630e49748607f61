/*
 * Ribbon group view model that follows the active document's selection, gathers the selected image
 * groups and MVS processing results, and rebuilds a list of report menu items from them. When the
 * document context changes, it moves its SelectionChanged subscription from the old context to the
 * new one and refreshes. Each selection change recomputes both collections, clears Reports and
 * refills it through an appender, then raises notifications. CanCreateReport needs a ready project
 * and at least one of the two collections to be non-null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Imaging.RibbonTab
{
    public sealed class RibbonTabImagingGroupMvsProcessingViewModel : RibbonGroupWithDocumentContextViewModel
    {
        #region Attributes
        private IEnumerable<IImageGroup> imageGroups;
        private IEnumerable<IMvsProcessingResult> mvsProcessingResults;
        private readonly BindableCollection<NodeViewModel> reports;
        #endregion

        #region Constructors
        public RibbonTabImagingGroupMvsProcessingViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            reports = new BindableCollection<NodeViewModel>();

            Text = Properties.Resources.RibbonTab_Imaging_Group_MvsProcessing;
            ImageKey = "/Alrinor.Sprout.Imaging;component/Resources/MultipleViewStereoProcessingSmall.ico";
            Bind();
        }
        #endregion

        #region Properties
        public bool CanCreateReport
        {
            // Both collections stay null until the first selection change. After that they are
            // lists, possibly empty, so the Any checks in the handler decide what gets added.
            get { return ProjectCommandEnforcer.IsProjectReady() && (MvsProcessingResults != null || ImageGroups != null); }
        }

        public IEnumerable<IImageGroup> ImageGroups
        {
            get { return imageGroups; }
            private set { imageGroups = value; }
        }

        public IEnumerable<IMvsProcessingResult> MvsProcessingResults
        {
            get { return mvsProcessingResults; }
            private set { mvsProcessingResults = value; }
        }

        public BindableCollection<NodeViewModel> Reports
        {
            get { return reports; }
        }
        #endregion

        #region Methods
        public override bool IsLicenseAvailable()
        {
            return LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Photogrammetry);
        }
        #endregion

        #region Overrides
        protected override void OnDocumentContextChanged(IDocumentContext newContext, IDocumentContext oldContext)
        {
            base.OnDocumentContextChanged(newContext, oldContext);

            // Unhooking the old context first means the handler only hears the active document's
            // selection. It also stops the old context's event from keeping this view model
            // referenced.
            if (oldContext != null)
                oldContext.SelectionManager.SelectionChanged -= OnSelectionChanged;

            if (newContext != null)
                newContext.SelectionManager.SelectionChanged += OnSelectionChanged;

            Refresh();
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Takes object because the factory's return is cast here. A null item adds nothing.
        /// </summary>
        private static void AddInstanceOrDescendants(BindableCollectionAppender<NodeViewModel> bindableCollectionAppender,
            object nodeViewModel)
        {
            if (nodeViewModel is null)
                return;

            // A menu item without children is added itself. One with children is replaced by its
            // non-null descendants, so the ribbon shows those entries instead of the container.
            if (!((NodeViewModel) nodeViewModel).HasItems)
                bindableCollectionAppender.Add((NodeViewModel) nodeViewModel);
            else
                bindableCollectionAppender.AddRange(((NodeViewModel) nodeViewModel).Descendants().WhereNotNull());
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Keeps references whose leaf type implements IImageGroup, then resolves them.
            // References that fail to resolve come back null and are dropped by WhereNotNull.
            var references = args.SelectedEntityReferences.Where(e => typeof (IImageGroup).IsAssignableFrom(e.LeafType)).ToList();
            ImageGroups = references.Select(r => r.TryGetObject<IImageGroup>()).WhereNotNull().ToList();
            MvsProcessingResults = args.SelectedEntities.OfType<IMvsProcessingResult>().ToList();

            // Clear and the adds go through the appender wrapped around Reports, which is disposed
            // when the block ends.
            using (var items = new BindableCollectionAppender<NodeViewModel>(Reports))
            {
                items.Clear();

                if (CanCreateReport)
                {
                    // The results menu item may be flattened into its descendants, while the
                    // image-group item below is always added as a single entry.
                    if (MvsProcessingResults.Any())
                        AddInstanceOrDescendants(items, EntityContextMenuFactory.NewMvsProcessingReportMenuItem(DocumentContext,
                            MvsProcessingResults));
                    if (ImageGroups.Any())
                        items.Add((NodeViewModel) EntityContextMenuFactory.NewMvsProcessingReportMenuItem(DocumentContext, ImageGroups));
                }
            }

            // CanCreateReport is computed rather than stored, so bindings learn of its change only
            // through this explicit notification.
            NotifyOfPropertyChange("CanCreateReport");
            Refresh();
        }
        #endregion
    }
}
