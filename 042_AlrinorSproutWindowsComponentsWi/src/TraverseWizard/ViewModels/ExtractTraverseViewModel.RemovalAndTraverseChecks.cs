/*
 * Maintains an ordered chain of total-station traverse setups for a wizard page, together with the
 * start and end points derived from that chain. AddSetupToTraverseSetupList appends either an
 * existing traverse setup or a new one built from an instrument setup, and links neighbours
 * through backsight and foresight measurements. Remove and RemoveAll shrink the chain and then
 * refresh the tree view. CheckTraverse reads the first and last setups to fill the start and end
 * point properties, or clears them when the traverse is invalid. It then rebuilds the point-picker
 * flyouts, and CheckTraverseType turns the chosen points and roles into a traverse technique
 * string.
 */
using Alrinor.Sprout.Dom;
namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class ExtractTraverseViewModel : Alrinor.Sprout.Windows.UserControls.Wizard.WizardPageViewModelBase
    {
        /// <summary>
        /// Drops the last setup in the chain, whatever the argument is. Enumerable.Last throws on
        /// an empty sequence, so at least one setup must be present. The next foresight candidate
        /// is then chosen as the selected source before the tree view is reloaded.
        /// </summary>
        public void Remove(object o)
        {
            CurrentTraverseSetups.Remove(System.Linq.Enumerable.Last<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>)CurrentTraverseSetups));
            SelectedSource = TraverseSelection.SelectNextForesightSetup(CurrentTraverseSetups, parent.ProjectInstrumentSetups, SourceInstrumentSetupViewModels);
            ReloadAndCheckTraverseSetupTreeView();
        }

        /// <summary>
        /// Empties the whole chain and reloads the tree view so that the view and the derived
        /// checks follow the now-empty list.
        /// </summary>
        public void RemoveAll()
        {
            CurrentTraverseSetups.Clear();
            ReloadAndCheckTraverseSetupTreeView();
        }

        /// <summary>
        /// Page-specific activation runs after the base page has activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            Activate();
        }

        /// <summary>
        /// Page-specific deactivation runs before the base deactivation, mirroring OnActivate so
        /// the page's own work stays nested inside the base lifecycle.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            Deactivate();
            base.OnDeactivate(close);
        }

        /// <summary>
        /// Returns the tail node of the list, or null for an empty list instead of throwing.
        /// </summary>
        private static Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel> GetLastCollectionItem(System.Collections.Generic.IList<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel>> collection)
        {
            if (collection.Count == 0)
            {
                return null;
            }
            return collection[collection.Count - 1];
        }

        private static bool IsTraverseFinished(object lastTraverseSetup)
        {
            return false;
        }

        /// <summary>
        /// Appends the currently selected source to the chain. SelectedSource must be non-null and
        /// its Value must be an IDomainObjectContainer, since both are dereferenced and cast
        /// without checks. A null chain makes this a no-op.
        /// </summary>
        private void AddSetupToTraverseSetupList()
        {
            Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup last = null;
            if (CurrentTraverseSetups == null)
            {
                return;
            }
            // The current tail is captured before anything is added, because it is the setup the
            // new entry must connect to.
            if (CurrentTraverseSetups.Count > 0)
            {
                last = System.Linq.Enumerable.Last<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>)CurrentTraverseSetups);
            }
            Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup traverseSetup = ((Alrinor.Sprout.Windows.Components.Contracts.IDomainObjectContainer)SelectedSource.Value).DomainObject as Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup;
            // An existing traverse setup is added as is. It is only added when the list is empty
            // or TraverseValidation accepts it as a match for the tail; otherwise nothing changes
            // and the selection is kept.
            if (traverseSetup != null)
            {
                if (last != null)
                {
                    if (!TraverseValidation.IsMatchTraverseSetups(last, traverseSetup))
                    {
                        return;
                    }
                }
                CurrentTraverseSetups.Add(traverseSetup);
                SelectedSource = null;
                return;
            }
            // A source that is neither a traverse setup nor an instrument setup is silently
            // ignored.
            Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup instrumentSetup = ((Alrinor.Sprout.Windows.Components.Contracts.IDomainObjectContainer)SelectedSource.Value).DomainObject as Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup;
            if (instrumentSetup == null)
            {
                return;
            }
            // A read-only instrument setup is cloned before it is attached, so the new traverse
            // setup owns an instance it can hold.
            instrumentSetup = Alrinor.Sprout.Model.MetadataProviderExtensions.CloneIfReadOnly<Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup>(instrumentSetup);
            Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup newSetup = new Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseSetup();
            newSetup.InstrumentSetup = instrumentSetup;
            if (last != null)
            {
                // Links the two neighbours in both directions: the old tail gets a foresight to
                // the new setup's point, and the new setup gets a backsight to the old tail's
                // point. For a chain A followed by a new B, A.Foresight targets B and B.Backsight
                // targets A.
                last.Foresight = parent.CreateReducedMeasurementByAbstractPoint(last.InstrumentSetup, instrumentSetup.TechnicalPoint.AbstractPoint);
                newSetup.Backsight = parent.CreateReducedMeasurementByAbstractPoint(instrumentSetup, last.InstrumentSetup.TechnicalPoint.AbstractPoint);
            }
            CurrentTraverseSetups.Add(newSetup);
            // Clearing the selection after a successful add means the same source cannot be added
            // twice in a row.
            SelectedSource = null;
        }

        /// <summary>
        /// Recomputes the start and end points from the chain. When the traverse is not valid, all
        /// point selections are cleared, and the target lists and technique are also reset once no
        /// setup view models remain. In both branches the four flyouts are then rebuilt with their
        /// current filters, and change notifications are raised.
        /// </summary>
        private void CheckTraverse()
        {
            if (!IsValidTraverse)
            {
                StartPoint = null;
                StartTargetPoint = null;
                StartTargetAbstractPoint = null;
                EndPoint = null;
                EndTargetAbstractPoint = null;
                EndTargetPoint = null;
                if (!System.Linq.Enumerable.Any<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel>>((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<Alrinor.Sprout.Windows.Components.Contracts.IDomainItemViewModel>>)CurrentTraverseSetupViewModels))
                {
                    if (StartTargetPoints != null)
                    {
                        StartTargetPoints.Clear();
                    }
                    if (EndTargetPoints != null)
                    {
                        EndTargetPoints.Clear();
                    }
                    TraverseTechnique = string.Empty;
                }
            }
            else
            {
                Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup startTraverseSetup = System.Linq.Enumerable.FirstOrDefault<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>)CurrentTraverseSetups);
                if (startTraverseSetup != null)
                {
                    Alrinor.Sprout.Dom.ITechnicalPoint startPointValue = startTraverseSetup.InstrumentSetup.SetupTechnicalPoint;
                    // Keeps the existing startPoint object when its PointId equals that of the
                    // first setup's point; otherwise the setup's point is used. For example, if
                    // both ids are P1 the held object survives, but if the field holds P2 it is
                    // replaced.
                    StartPoint = (startPoint != null && string.Equals(startPointValue != null ? Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(startPointValue) : null, Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(startPoint))) ? startPoint : startPointValue;
                    // A remembered previous start point whose id matches wins over both
                    // candidates, so reselecting the same id restores the earlier object.
                    if (previousStartPoint?.Value != null && string.Equals(Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(startPoint), Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(previousStartPoint.Value)))
                    {
                        StartPoint = previousStartPoint.Value;
                    }
                    if (startTraverseSetup.Backsight != null)
                    {
                        // Finds the backsight target among the offered start target points by
                        // comparing each AbstractPoint with == against the backsight's target
                        // abstract point. The result is null when nothing matches.
                        Alrinor.Sprout.Dom.ITechnicalPoint startTargetPointValue = System.Linq.Enumerable.FirstOrDefault<Alrinor.Sprout.Dom.ITechnicalPoint>((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.ITechnicalPoint>)StartTargetPoints, point => point.AbstractPoint == startTraverseSetup.Backsight.TargetAbstractPoint());
                        StartTargetPoint = (startTargetPoint != null && string.Equals(startTargetPointValue != null ? Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(startTargetPointValue) : null, Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(startTargetPoint))) ? startTargetPoint : startTargetPointValue;
                        if (previousStartBacksightPoint?.Value != null && string.Equals(Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(startTargetPoint), Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(previousStartBacksightPoint.Value)))
                        {
                            StartTargetPoint = previousStartBacksightPoint.Value;
                        }
                        // The role falls back to the default PointRole when no start target point
                        // could be resolved.
                        StartTargetPointRole = StartTargetPoint != null ? StartTargetPoint.PointRole : default(Alrinor.Sprout.Dom.PointRole);
                    }
                }
                // The end side mirrors the start side: it uses the last setup's point and its
                // foresight instead of the first setup's point and its backsight.
                Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup endTraverseSetup = System.Linq.Enumerable.Last<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup>)CurrentTraverseSetups);
                if (endTraverseSetup != null)
                {
                    Alrinor.Sprout.Dom.ITechnicalPoint endPointValue = endTraverseSetup.InstrumentSetup.SetupTechnicalPoint;
                    EndPoint = (endPoint != null && string.Equals(endPointValue != null ? Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(endPointValue) : null, Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(endPoint))) ? endPoint : endPointValue;
                    if (previousEndPoint?.Value != null && string.Equals(Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(endPoint), Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(previousEndPoint.Value)))
                    {
                        EndPoint = previousEndPoint.Value;
                    }
                    if (endTraverseSetup.Foresight != null)
                    {
                        Alrinor.Sprout.Dom.ITechnicalPoint endTargetPointValue = System.Linq.Enumerable.FirstOrDefault<Alrinor.Sprout.Dom.ITechnicalPoint>((System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.ITechnicalPoint>)EndTargetPoints, point => point.AbstractPoint == endTraverseSetup.Foresight.TargetAbstractPoint());
                        EndTargetPoint = (endTargetPoint != null && string.Equals(endTargetPointValue != null ? Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(endTargetPointValue) : null, Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(endTargetPoint))) ? endTargetPoint : endTargetPointValue;
                        if (previousEndForesightPoint?.Value != null && string.Equals(Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(endTargetPoint), Alrinor.Sprout.Dom.TechnicalPointExtensions.PointId(previousEndForesightPoint.Value)))
                        {
                            EndTargetPoint = previousEndForesightPoint.Value;
                        }
                        EndTargetPointRole = EndTargetPoint != null ? EndTargetPoint.PointRole : default(Alrinor.Sprout.Dom.PointRole);
                    }
                }
                // The technique is only recomputed on the valid branch, after both ends have been
                // resolved.
                CheckTraverseType();
            }
            // Each flyout is recreated so that it picks up the filter matching the current
            // selections.
            SelectStartPointFlyout = new Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel(SelectStartPointFilter);
            this.NotifyOfPropertyChange(GetString(16106));
            this.NotifyOfPropertyChange(GetString(16154));
            SelectStartTargetPointFlyout = new Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel(SelectStartTargetPointFilter);
            this.NotifyOfPropertyChange(GetString(16200));
            this.NotifyOfPropertyChange(GetString(16260));
            SelectEndPointFlyout = new Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel(SelectEndPointFilter);
            this.NotifyOfPropertyChange(GetString(16318));
            this.NotifyOfPropertyChange(GetString(16362));
            SelectEndTargetPointFlyout = new Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectTechnicalPointFlyoutViewModel(SelectEndTargetPointFilter);
            this.NotifyOfPropertyChange(GetString(16404));
            this.NotifyOfPropertyChange(GetString(16460));
        }

        private void CheckTraverseType()
        {
            // Derives the technique from the ids, roles and target abstract points of both ends,
            // and stores the string that TraverseValidation returns.
            TraverseTechnique = TraverseValidation.GetTraverseMethod(startPointId, endPointId, startPointRole, endPointRole, startTargetPointRole, endTargetPointRole, startTargetAbstractPoint, endTargetAbstractPoint);
            // Raises change notifications for the property names that GetString returns, so bound
            // views re-read the new technique.
            this.NotifyOfPropertyChange(GetString(15770));
            this.NotifyOfPropertyChange(GetString(14792));
        }
    }
}
