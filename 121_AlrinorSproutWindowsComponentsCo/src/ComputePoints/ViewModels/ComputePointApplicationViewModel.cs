/*
 * Wraps a concrete CogoApplicationViewModel and keeps a bindable list of computed point results
 * for display. Selecting a result clears the virtual overlay shapes and, when enabled at
 * construction, highlights the result's point with a small rectangle on the highlighting layer.
 * GetCogoApplication stamps and commits the wrapped application, then fills the boxed
 * CogoApplication with either all results or only the selected one. Project settings changes push
 * the current coordinate order into every result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Globalization;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Cogo.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.Cogo.Shapes;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels
{
    public class ComputePointApplicationViewModel : CogoResultBaseViewModel
    {
        /// <summary>
        /// Fixed at construction and read only by the SelectedResult setter to decide whether a
        /// highlight rectangle is drawn.
        /// </summary>
        private readonly bool showOverlayOnSelection;

        private ComputePointResultViewModel selectedResult;
        private readonly CogoApplicationViewModel applicationViewModel;
        private readonly string headerText;
        private bool isPointIdEditable;
        private readonly BindableCollection<ComputePointResultViewModel> results;

        public ComputePointApplicationViewModel(
            IDocumentContext documentContext,
            ICogoApplication application,
            bool isPointIdEditable,
            bool showOverlayOnSelection)
            : base(documentContext)
        {
            // The parameter is typed as the interface, but only a CogoApplicationViewModel is
            // accepted; any other implementation, or null, makes the cast yield null and throws
            // ArgumentException.
            var cogoApplicationViewModel = application as CogoApplicationViewModel;
            if (cogoApplicationViewModel == null)
            {
                throw new ArgumentException(Resources.Cogo_Wizard_ComputePointApplicationViewModel_Argument_Unknown_Application_Type);
            }

            this.applicationViewModel = cogoApplicationViewModel;

            this.IsPointIdEditable = isPointIdEditable;

            // Build header text.
            this.headerText = string.Format(
                CultureInfo.CurrentCulture,
                "{0} {1}",
                Resources.Cogo_Result_Header,
                DateTime.Now.ToString(CultureInfo.CurrentCulture));

            // The header above uses the time of construction, so it does not change later even
            // when GetCogoApplication stamps a new time.
            this.results = new BindableCollection<ComputePointResultViewModel>();

            this.showOverlayOnSelection = showOverlayOnSelection;
        }

        public CogoApplicationViewModel ApplicationViewModel
        {
            get { return this.applicationViewModel; }
        }

        public override IList<Identifyable> GraphicalResults
        {
            // A new list is built on each call; a GraphicalResult that is not an Identifyable
            // throws InvalidCastException, while a null one is passed through as null.
            get { return this.Results.Select(x => (Identifyable)x.GraphicalResult).ToList(); }
        }

        public string HeaderText
        {
            get { return this.headerText; }
        }

        public bool IsPointIdEditable
        {
            get { return this.isPointIdEditable; }
            // Unlike SelectedResult, this setter raises no change notification.
            set { this.isPointIdEditable = value; }
        }

        public BindableCollection<ComputePointResultViewModel> Results
        {
            get { return this.results; }
        }

        public ComputePointResultViewModel SelectedResult
        {
            get
            {
                return this.selectedResult;
            }
            set
            {
                // Reselecting the same result returns early, so overlays are not redrawn and no
                // notification is raised.
                if (Equals(value, this.selectedResult))
                {
                    return;
                }

                this.selectedResult = value;

                var point = this.selectedResult is null ? null : this.selectedResult.TechnicalPoint;

                // When the new selection is null or has no TechnicalPoint, the overlays from the
                // previous selection are left as they are.
                if (point != null)
                {
                    // Clearing happens even when the highlight is disabled, so an earlier overlay
                    // never stays next to a new selection.
                    ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();

                    if (showOverlayOnSelection)
                    {
                        var layer = ProjectDisplayManager.ShapeManager.Context.PredefinedLayers.Highlighting;

                        IPosition position = CogoShapeFactory.ToLocalGrid(this.DocumentContext, point);

                        // If the point cannot be placed on the local grid, no rectangle is shown
                        // and the overlay stays cleared.
                        if (position != null)
                        {
                            var shape = new OverlayRectangle(
                                10,
                                10,
                                (IPoint3)position,
                                layer,
                                layer.Style);

                            var shapes = new List<OverlayShape>() { shape };

                            ProjectDisplayManager.ShapeManager.ShowVirtualOverlayShapes(shapes);
                        }
                    }
                }

                NotifyOfPropertyChange("SelectedResult");
            }
        }

        public override CogoApplication GetCogoApplication(bool includeAllResults)
        {
            // Get data.
            this.ApplicationViewModel.Results.Clear();

            this.ApplicationViewModel.DateTime = DateTime.Now;

            this.ApplicationViewModel.Commit();

            CogoApplication application = (CogoApplication)this.ApplicationViewModel.BoxedObject;

            if (includeAllResults)
            {
                // Results whose CreatePointResult returns null are skipped, so three results with
                // one null give two entries.
                application.Results.AddRange(Results.Select(result => result.CreatePointResult())
                                                   .WhereNotNull());
            }
            else
            {
                // With no selected result, or one that creates no result, the application is
                // returned with an empty result list.
                var result = this.SelectedResult is null ? null : this.SelectedResult.CreatePointResult();

                if (result != null)
                {
                    application.Results.Add(result);
                }
            }

            return application;
        }

        protected override void OnSettingsChanged(IProjectSettings projectSettings)
        {
            // The base handler runs first, then every result gets the new coordinate order from
            // the project settings.
            base.OnSettingsChanged(projectSettings);

            using (var enumerator = this.Results.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.CoordinateOrder = projectSettings.CoordinateSystemSettings.CoordinateOrder;
                }
            }
        }
    }
}
