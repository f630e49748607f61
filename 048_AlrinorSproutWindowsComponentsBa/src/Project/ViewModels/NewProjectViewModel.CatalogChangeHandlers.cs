/*
 * Keeps the CoordinateSystems list of grid view models in step with global catalog change
 * messages: transformation sets the catalog reports as new are wrapped and appended, modified ones
 * are pushed into their matching entry, and removed ones are dropped. Entries are matched by Id
 * with IsIdentical. Each handler casts the message to PersistenceCatalogEventArgs, so any other
 * runtime type throws InvalidCastException.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    [Export(typeof(NewProjectViewModel))]
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        #region GlobalCatalogChangedEventArgs Handler Methods
        private void OnNewEntities(GlobalCatalogChangedEventArgs message)
        {
            // Each new set gets a grid view model with an empty context; nothing checks whether
            // the list already holds an entry with the same Id.
            foreach (var transformationSet in ((PersistenceCatalogEventArgs)message).NewEntitiesOfType<TransformationSet>())
            {
                this.CoordinateSystems.Add(new TransformationSetGridViewModel(DomainItemViewModelContext.Empty, transformationSet));
            }
        }

        //
        // Transformation set has been modified. So need to update its properties.
        //
        private void OnModifiedEntities(GlobalCatalogChangedEventArgs message)
        {
            foreach (var modifiedTransformationSet in ((PersistenceCatalogEventArgs)message).ModifiedEntitiesOfType<TransformationSet>())
            {
                // Only the first entry whose Id is identical is found, so any later duplicates are
                // left as they are.
                var mts = this.CoordinateSystems.FirstOrDefault(vm => vm.TransformationSet.Id.IsIdentical(modifiedTransformationSet.Id));
                if (null == mts)
                {
                    // Sets with no entry in the list are skipped rather than added.
                    continue;
                }

                // The entry gets both the changed set and its Representation() so it can refresh
                // what it displays.
                mts.UpdateTransformationSet(modifiedTransformationSet, modifiedTransformationSet.Representation());
            }
        }

        /// <summary>
        /// Catalog items removed.
        /// </summary>
        /// <param name="message">Cache action event arguments.</param>
        private void OnRemovedEntities(GlobalCatalogChangedEventArgs message)
        {
            foreach (var removedTransformationSet in ((PersistenceCatalogEventArgs)message).RemovedEntitiesOfType<TransformationSet>())
            {
                var mts = this.CoordinateSystems.FirstOrDefault(vm => vm.TransformationSet.Id.IsIdentical(removedTransformationSet.Id));
                if (null == mts)
                {
                    continue;
                }

                // First clear the selection!
                if (this.selectedCoordinateSystem == mts)
                {
                    // Assigning through the property, not the field, runs the setter's logic, and
                    // the selection never points at an entry about to leave the list.
                    this.SelectedCoordinateSystem = MasterCoordinateSystemViewModel.EmptyTransformationSetGridViewModel;
                }

                this.CoordinateSystems.Remove(mts);
            }
        }
        #endregion
    }
}
