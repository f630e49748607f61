/*
 * Shows a GNSS obstruction in a property grid and keeps a shared coordinator in step with it.
 * Property definitions are built only when the attached view model is a GNSSObstructionViewModel.
 * Pending edits on the root view model are committed and turned into a modify operation. The
 * coordinator is looked up once at construction and may be null, so each use checks it first.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows.Gnss;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    internal sealed class GNSSObstructionPresenter : EntityPresenter<IGNSSObstruction>
    {
        private readonly IGNSSObstructionCoordinator coordinator;

        public GNSSObstructionPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            // SingleOrDefault throws if more than one coordinator is exported; if none is
            // exported, the coordinator stays null.
            coordinator = ServiceProvider.Current.GetExports<IGNSSObstructionCoordinator>().SingleOrDefault()?.Value;
        }

        /// <summary>
        /// Returns null when there is nothing to record, either because the root is not a domain
        /// view model or because it has no unsaved changes.
        /// </summary>
        public override Operation CreateOperation()
        {
            var rootViewModel = PropertyViewModel.CurrentRootViewModel as ISproutDomainViewModel;
            if (rootViewModel == null)
            {
                return null;
            }

            if (!rootViewModel.IsDirty)
            {
                return null;
            }

            // Commit the current root VM to apply any changes made.
            rootViewModel.Commit();

            return Operation.Factory.NewModifyOperation(rootViewModel);
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            if (!(this.ViewModel is GNSSObstructionViewModel model))
            {
                return null;
            }

            return this.GetPropertyDefinitions(Properties.Resources._40064040);
        }

        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            if (coordinator != null)
            {
                // Clearing this on detach means the coordinator does not keep pointing at an
                // obstruction that is no longer shown.
                coordinator.ActiveGNSSObstruction = null;
            }
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            if (!(ViewModel is GNSSObstructionViewModel model))
            {
                return;
            }

            if (coordinator != null)
            {
                // This is set only when the view model has the expected type; otherwise the
                // coordinator's current value is left as it is.
                coordinator.ActiveGNSSObstruction = model;
            }
        }
    }
}
