namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Traverse validation.
    /// </summary>
    public abstract class TraverseValidation
    {
        /// <summary>
        /// Gets the position of the constraint of the point.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="point">The point.</param>
        /// <param name="constraintPosition">The constraint position of the point.</param>
        /// <returns>True, if the position is not null otherwise false.</returns>
        public static bool GetPointPositionConstraint(IDocumentContext documentContext, ITechnicalPoint point, out IPosition constraintPosition)
        {
            constraintPosition = null;
            if (point != null)
            {
                // The indexer on the cache is used directly, so an abstract point missing from the
                // cache throws rather than returning null.
                TechnicalPoint technicalPoint = documentContext.QueryCache.AbstractPointToHighestTechnicalPoint[point.AbstractPoint];

                // Only points whose role is at least FreeStation count as constraints; weaker
                // roles leave the output null.
                if (technicalPoint != null && !technicalPoint.PointRole.IsLessThan(PointRole.FreeStation))
                {
                    constraintPosition = GetLocalGridPosition(documentContext, technicalPoint);
                }
            }

            return constraintPosition != null;
        }

        /// <summary>
        /// Gets the traverse method.
        /// </summary>
        /// <param name="startPointId">The start point id of the traverse.</param>
        /// <param name="endPointId">The end point id of the traverse.</param>
        /// <param name="startPointRole">The start point role of the traverse.</param>
        /// <param name="endPointRole">The end point role of the traverse.</param>
        /// <param name="startTargetPointRole">The start target point role of the traverse.</param>
        /// <param name="endTargetPointRole">The end target point role of the traverse.</param>
        /// <param name="startTargetPoint">The start target point of the traverse.</param>
        /// <param name="endTargetPoint">The end target point of the traverse.</param>
        /// <returns> The traverse method.</returns>
        public static string GetTraverseMethod(string startPointId, string endPointId, PointRole startPointRole, PointRole endPointRole, PointRole startTargetPointRole, PointRole endTargetPointRole, IAbstractPoint startTargetPoint, IAbstractPoint endTargetPoint)
        {
            // Checks below run in order and each later match overwrites the previous one, so their
            // order decides the result.
            string traverseMethod = Resources.Unknown;

            if (startPointId == null)
            {
                throw new ArgumentNullException(nameof(startPointId));
            }

            if (endPointId == null)
            {
                throw new ArgumentNullException(nameof(endPointId));
            }

            // Without both targets the method cannot be decided, so the Unknown text is returned.
            if (endTargetPoint == null || startTargetPoint == null)
            {
                return traverseMethod;
            }

            // A closed loop is detected when the start station is the last target or the end
            // station is the first target; later checks may still overwrite this result.
            if (startPointId.Equals(endTargetPoint.PointId) || endPointId.Equals(startTargetPoint.PointId))
            {
                traverseMethod = Resources.Wizard_Traverse_ClosedLoop;
            }

            // Closed in position needs control at the start, its target and the end, and must not
            // be a loop; the end target being control adds the angular closure.
            if (startPointRole.IsControl() && startTargetPointRole.IsControl() && endPointRole.IsControl() && !startPointId.Equals(endTargetPoint.PointId) && !endPointId.Equals(startTargetPoint.PointId))
            {
                if (endTargetPointRole.IsControl())
                {
                    traverseMethod = Resources.Wizard_Traverse_ClosedInPosition;
                }
                else
                {
                    traverseMethod = Resources.Wizard_Traverse_ClosedInPositionWithoutAngularClosure;
                }
            }

            // Flying open traverse: controlled start and start target, with neither end point nor
            // end target under control.
            if (startPointRole.IsControl() && startTargetPointRole.IsControl() && !endPointRole.IsControl() && !endTargetPointRole.IsControl())
            {
                traverseMethod = Resources.Wizard_Traverse_OpenTraverseFlying;
            }

            // Minimally constrained: the start is control but its target is not, and exactly one
            // of the end point and end target is control. Because this check runs last it wins
            // over any earlier match.
            if (startPointRole.IsControl() && !startTargetPointRole.IsControl() && endPointRole.IsControl() != endTargetPointRole.IsControl())
            {
                traverseMethod = Resources.Wizard_Traverse_MinimalyConstrained;
            }

            return traverseMethod;
        }

        /// <summary>
        /// Gets the traverse points.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="tpsTraverseApplication">The traverse application.</param>
        /// <param name="startTraversePoint">The start traverse point which is the instrument position of the first traverse setup.</param>
        /// <param name="endTraversePoint">The end traverse point which is the instrument position of the last traverse setup.</param>
        /// <returns>True, if the start traverse point is found and the end traverse point is found or not needed otherwise false.</returns>
        public static bool GetTraversePoints(IDocumentContext documentContext, ITPSTraverseApplication tpsTraverseApplication, out IPosition startTraversePoint, out IPosition endTraversePoint)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            if (tpsTraverseApplication == null)
            {
                throw new ArgumentNullException(nameof(tpsTraverseApplication));
            }

            bool result = false;
            startTraversePoint = null;
            endTraversePoint = null;

            // First() and Last() throw InvalidOperationException on an empty setup list.
            if (tpsTraverseApplication.TraverseSetups.First().InstrumentSetup != null)
            {
                startTraversePoint = GetLocalGridPosition(documentContext, tpsTraverseApplication.TraverseSetups.First().InstrumentSetup.TechnicalPoint);
                result = startTraversePoint != null;
            }

            // When the last setup has no instrument setup, the end point stays null and the result
            // rests on the start point alone, meaning the end point is treated as not needed.
            if (tpsTraverseApplication.TraverseSetups.Last().InstrumentSetup != null)
            {
                endTraversePoint = GetLocalGridPosition(documentContext, tpsTraverseApplication.TraverseSetups.Last().InstrumentSetup.TechnicalPoint);
                // A missing end position makes the whole result false even when the start was
                // found.
                result = result && endTraversePoint != null;
            }

            return result;
        }

        /// <summary>
        /// Gets the traverse points constraints.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="traverseApplication">The traverse application.</param>
        /// <param name="startConstraint">The start traverse point constraint which is a first backsight measurement in the first traverse setup.</param>
        /// <param name="endConstraint">The end traverse point constraint which is a last foresight measurement in the last traverse setup.</param>
        /// <returns>Always true.</returns>
        public static bool GetTraversePointsConstraints(IDocumentContext documentContext, ITPSTraverseApplication traverseApplication, out IPosition startConstraint, out IPosition endConstraint)
        {
            if (traverseApplication == null)
            {
                throw new ArgumentNullException(nameof(traverseApplication));
            }

            startConstraint = null;
            endConstraint = null;

            ITPSMeasurement firstBacksightMeasurement = traverseApplication.TraverseSetups.First().Backsight;
            if (firstBacksightMeasurement != null)
            {
                ITechnicalPoint point = firstBacksightMeasurement.Target.TechnicalPoint;

                // When the backsight target is not a known constraint point, the position is taken
                // from the measurement itself.
                if (!GetPointPositionConstraint(documentContext, point, out startConstraint))
                {
                    ITPSReducedMeasurement reducedMeasurement = firstBacksightMeasurement as ITPSReducedMeasurement;

                    // A plain measurement carries no reduced target, so the target's own technical
                    // point is used.
                    if (reducedMeasurement == null)
                    {
                        startConstraint = GetLocalGridPosition(documentContext, firstBacksightMeasurement.Target.TechnicalPoint);
                    }
                    else if (reducedMeasurement.TargetPosition().HasXY())
                    {
                        startConstraint = reducedMeasurement.TargetPosition();
                    }
                    else
                    {
                        // The reduced measurement has no XY yet, so it is reduced first and the
                        // reduced target point then supplies the position.
                        TPSReducedNumerics.ReduceMeasurements(ref reducedMeasurement);
                        startConstraint = GetLocalGridPosition(documentContext, reducedMeasurement.TargetTechnicalPoint());
                    }
                }
            }

            ITPSMeasurement lastForesightMeasurement = traverseApplication.TraverseSetups.Last().Foresight;
            if (lastForesightMeasurement != null)
            {
                ITechnicalPoint foresightTechnicalPoint = lastForesightMeasurement.Target.TechnicalPoint;
                // Same fallback chain as for the start constraint, applied to the last foresight.
                if (!GetPointPositionConstraint(documentContext, foresightTechnicalPoint, out endConstraint))
                {
                    ITPSReducedMeasurement reducedMeasurement = lastForesightMeasurement as ITPSReducedMeasurement;

                    if (reducedMeasurement == null)
                    {
                        endConstraint = GetLocalGridPosition(documentContext, lastForesightMeasurement.Target.TechnicalPoint);
                    }
                    else if (reducedMeasurement.TargetPosition().HasXY())
                    {
                        endConstraint = reducedMeasurement.TargetPosition();
                    }
                    else
                    {
                        TPSReducedNumerics.ReduceMeasurements(ref reducedMeasurement);
                        endConstraint = GetLocalGridPosition(documentContext, reducedMeasurement.TargetTechnicalPoint());
                    }
                }
            }

            // Returns true even when one or both constraints stay null; callers must check the
            // outputs themselves.
            return true;
        }

        /// <summary>
        /// Indicates if the traverse items has the given domain object.
        /// </summary>
        /// <param name="item">A TraverseItemViewModel.</param>
        /// <param name="traversSetupItems">The collection of traverse setups.</param>
        /// <returns>Returns true if the traverse item contains the instrument setup in the list of traverse setups otherwise false.</returns>
        public static bool IsAdded(NodeViewModel<IDomainItemViewModel> item, IEnumerable<ITPSTraverseSetup> traversSetupItems)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            if (traversSetupItems == null)
            {
                throw new ArgumentNullException(nameof(traversSetupItems));
            }

            foreach (ITPSTraverseSetup traverseSetupItem in traversSetupItems)
            {
                if (traverseSetupItem != null)
                {
                    // Only instrument setups that are Entity instances can match; equality is
                    // checked against the domain object of the view model node.
                    Entity entity = traverseSetupItem.InstrumentSetup as Entity;
                    if (entity != null && entity.Equals(item.Value.DomainObject))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if the instrument setup is of type ITPSInstrumentSetup, has observations which all have a measurement and has no transformation parameters otherwise false.
        /// </summary>
        /// <param name="key">The key which contains the instrument setup.</param>
        /// <returns>Returns true if the instrument setup is valid for a traverse otherwise false.</returns>
        public static bool IsInstrumentSetupValid(ISetup key)
        {
            ITPSInstrumentSetup instrumentSetup = key as ITPSInstrumentSetup;

            if (instrumentSetup == null)
            {
                return false;
            }

            // A setup without an application or without observations cannot supply traverse legs.
            if (instrumentSetup.SetupApplication == null)
            {
                return false;
            }

            if (!instrumentSetup.SetupApplication.SetupObservations.Any())
            {
                return false;
            }

            // Setups with transformation parameters are rejected before any observation is
            // examined.
            if (instrumentSetup.HasTransformationParam())
            {
                return false;
            }

            foreach (var setupObservation in instrumentSetup.SetupApplication.SetupObservations)
            {
                if (setupObservation.Measurement == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if the sequence of the setups are matching in the traverse.
        /// </summary>
        /// <param name="currentTraverseSetup">The current traverse setup.</param>
        /// <param name="nextTraverseSetup">The next traverse setup.</param>
        /// <returns>True if the traverse setups are matching in the traverse otherwise false.</returns>
        public static bool IsMatchTraverseSetups(ITPSTraverseSetup currentTraverseSetup, TPSTraverseSetup nextTraverseSetup)
        {
            if (currentTraverseSetup == null)
            {
                throw new ArgumentNullException(nameof(currentTraverseSetup));
            }

            if (nextTraverseSetup == null)
            {
                throw new ArgumentNullException(nameof(nextTraverseSetup));
            }

            // Reads the point ids of the previous setup; a null Foresight or Backsight is passed
            // to the extension methods as they stand, and any null id means the pair cannot be
            // chained.
            string previousInstrumentPointId = currentTraverseSetup.InstrumentSetup.PointId();
            string previousForesightPointId = currentTraverseSetup.Foresight.TargetPointId();
            string previousBacksightPointId = currentTraverseSetup.Backsight.TargetPointId();

            if (previousInstrumentPointId == null || previousForesightPointId == null || previousBacksightPointId == null)
            {
                return false;
            }

            string currentInstrumentPointId = nextTraverseSetup.InstrumentSetup.TechnicalPoint.PointId();
            string currentForesightPointId = nextTraverseSetup.Foresight.TargetPointId();
            string currentBacksightPointId = nextTraverseSetup.Backsight.TargetPointId();

            if (currentInstrumentPointId == null || currentForesightPointId == null || currentBacksightPointId == null)
            {
                return false;
            }

            // Already chained: this setup backsights the previous station and the previous setup
            // foresights this one, so nothing is swapped.
            if (previousInstrumentPointId.Equals(currentBacksightPointId) && currentInstrumentPointId.Equals(previousForesightPointId))
            {
                return true;
            }

            // The next setup points its foresight back at the previous station, so only the next
            // setup has its backsight and foresight exchanged.
            if (previousInstrumentPointId.Equals(currentForesightPointId) && currentInstrumentPointId.Equals(previousForesightPointId))
            {
                return SwapBacksightForesight(nextTraverseSetup);
            }

            // Both setups sight each other the wrong way round, so both are swapped; the previous
            // setup is swapped first, and on failure the next setup is left untouched.
            if (previousInstrumentPointId.Equals(currentForesightPointId) && currentInstrumentPointId.Equals(previousBacksightPointId))
            {
                // The cast to the concrete type throws InvalidCastException when a different
                // ITPSTraverseSetup implementation is passed; it is not caught here.
                if (!SwapBacksightForesight((TPSTraverseSetup)currentTraverseSetup))
                {
                    return false;
                }

                return SwapBacksightForesight(nextTraverseSetup);
            }

            // Only the previous setup is reversed: its backsight, not its foresight, hits the next
            // station.
            if (previousInstrumentPointId.Equals(currentBacksightPointId) && currentInstrumentPointId.Equals(previousBacksightPointId))
            {
                return SwapBacksightForesight((TPSTraverseSetup)currentTraverseSetup);
            }

            return false;
        }

        /// <summary>
        /// Returns true if the traverse application is valid otherwise false.
        /// </summary>
        /// <param name="tpsTraverseApplication">The traverse application.</param>
        /// <returns>Returns true if every traverse setup has an instrument setup, every traverse setup but the last has a foresight and the first has a backsight otherwise false.</returns>
        public static bool IsTraverseApplicationValid(ITPSTraverseApplication tpsTraverseApplication)
        {
            if (tpsTraverseApplication == null)
            {
                throw new ArgumentNullException(nameof(tpsTraverseApplication));
            }

            foreach (var traverseSetup in tpsTraverseApplication.TraverseSetups)
            {
                if (traverseSetup.InstrumentSetup == null)
                {
                    return false;
                }

                // Last() and First() are re-evaluated on every pass and compared by reference, so
                // the same setup object appearing twice is judged by identity, not position.
                if (traverseSetup != tpsTraverseApplication.TraverseSetups.Last() && traverseSetup.Foresight == null)
                {
                    return false;
                }

                if (traverseSetup == tpsTraverseApplication.TraverseSetups.First() && traverseSetup.Backsight == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if the sequence of the setups are matching in the traverse.
        /// </summary>
        /// <param name="currentTraverseSetup">The current traverse setup.</param>
        /// <param name="nextTraverseSetup">The next traverse setup.</param>
        /// <returns>True if the traverse setups are matching in the traverse otherwise false.</returns>
        public static bool IsTraverseSetupValid(ITPSTraverseSetup currentTraverseSetup, TPSTraverseSetup nextTraverseSetup)
        {
            if (currentTraverseSetup == null)
            {
                throw new ArgumentNullException(nameof(currentTraverseSetup));
            }

            if (nextTraverseSetup == null)
            {
                throw new ArgumentNullException(nameof(nextTraverseSetup));
            }

            string currentTraverseSetupInstrumentPointId = currentTraverseSetup.InstrumentSetup.PointId();
            string currentTraverseSetupForesightTargetPointId = currentTraverseSetup.Foresight.TargetPointId();
            string currentTraverseSetupBacksightTargetPointId = currentTraverseSetup.Backsight.TargetPointId();
            string nextTraverseSetupInstrumentPointId = nextTraverseSetup.InstrumentSetup.TechnicalPoint.PointId();
            string nextTraverseSetupForesightTargetPointId = nextTraverseSetup.Foresight.TargetPointId();
            string nextTraverseSetupBacksightTargetPointId = nextTraverseSetup.Backsight.TargetPointId();

            if (currentTraverseSetupInstrumentPointId == null || currentTraverseSetupForesightTargetPointId == null || currentTraverseSetupBacksightTargetPointId == null || nextTraverseSetupInstrumentPointId == null || nextTraverseSetupForesightTargetPointId == null || nextTraverseSetupBacksightTargetPointId == null)
            {
                return false;
            }

            // Unlike IsMatchTraverseSetups, either sight direction is accepted here and nothing is
            // swapped; both stations must see each other.
            bool isCurrentInstrumentTargeted = currentTraverseSetupInstrumentPointId.Equals(nextTraverseSetupBacksightTargetPointId) || currentTraverseSetupInstrumentPointId.Equals(nextTraverseSetupForesightTargetPointId);
            bool isNextInstrumentTargeted = nextTraverseSetupInstrumentPointId.Equals(currentTraverseSetupForesightTargetPointId) || nextTraverseSetupInstrumentPointId.Equals(currentTraverseSetupBacksightTargetPointId);

            return isCurrentInstrumentTargeted && isNextInstrumentTargeted;
        }

        /// <summary>
        /// Returns true if the traverse setups are valid otherwise false.
        /// </summary>
        /// <param name="currentTraverseSetup">The current traverse setup.</param>
        /// <param name="nextInstrumentSetup">The next instrument setup.</param>
        /// <param name="projectInstrumentSetups">The project measured instrument setups.</param>
        /// <returns>Returns true if the next traverse setup instrument is valid for the current traverse setup otherwise false.</returns>
        public static bool IsTraverseSetupValid(ITPSTraverseSetup currentTraverseSetup, TPSInstrumentSetup nextInstrumentSetup, Dictionary<ISetup, IEnumerable<IGrouping<IAbstractPoint, IMeasurement>>> projectInstrumentSetups)
        {
            if (currentTraverseSetup == null)
            {
                throw new ArgumentNullException(nameof(currentTraverseSetup));
            }

            if (projectInstrumentSetups == null)
            {
                throw new ArgumentNullException(nameof(projectInstrumentSetups));
            }

            IEnumerable<IGrouping<IAbstractPoint, IMeasurement>> nextTraverseSetupMeasurements;

            // Both directions must exist: the next station needs valid traverse legs to the
            // current station, and the current station needs valid legs back to the next one.
            if (projectInstrumentSetups.TryGetValue(nextInstrumentSetup, out nextTraverseSetupMeasurements))
            {
                foreach (var projectInstruments in nextTraverseSetupMeasurements)
                {
                    IEnumerable<IGrouping<IAbstractPoint, IMeasurement>> currentTraverseSetupMeasurements;

                    // A group is keyed by its target point, so a key matching the current station
                    // id means the next setup measured that station.
                    if (projectInstruments.Key.PointId.Equals(currentTraverseSetup.InstrumentSetup.PointId()) && TPSTraverseNumerics.IsValidForTraverseLegs(projectInstruments.Cast<ITPSMeasurement>().ToList(), false))
                    {
                        // Looked up only after a matching group is found; if the current setup has
                        // no entry, the remaining groups of the next setup are still checked.
                        if (projectInstrumentSetups.TryGetValue(currentTraverseSetup.InstrumentSetup, out currentTraverseSetupMeasurements))
                        {
                            foreach (var traversSetupInstruments in currentTraverseSetupMeasurements)
                            {
                                if (traversSetupInstruments.Key.PointId.Equals(nextInstrumentSetup.PointId()) && TPSTraverseNumerics.IsValidForTraverseLegs(traversSetupInstruments.Cast<ITPSMeasurement>().ToList(), false))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the local grid position.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="technicalPoint">The technical point.</param>
        /// <returns> The position of the technical point.</returns>
        internal static IPosition GetLocalGridPosition(IDocumentContext documentContext, ITechnicalPoint technicalPoint)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // Throws on a null technical point; only the document context is checked for null.
            IPosition position = technicalPoint.Position;

            // A position already in the local grid is returned unchanged; otherwise it is
            // converted using the document perspective.
            if (position.IsLocalGrid())
            {
                return position;
            }

            return new ExtendedPosition(technicalPoint, documentContext.Perspective).LocalGridPosition;
        }

        /// <summary>
        /// Swaps the backsight and foresight.
        /// </summary>
        /// <param name="traverseSetup">The traverse setup.</param>
        /// <returns>True if the swap succeeded otherwise false.</returns>
        private static bool SwapBacksightForesight(object traverseSetup)
        {
            // Any failure, including an invalid cast of the argument, is reported as false. An
            // exception thrown after Backsight has been assigned leaves both properties holding
            // the old foresight.
            try
            {
                // Holds the old backsight so it can become the foresight after the exchange.
                ITPSMeasurement currentForesightMeasurement = ((ITPSTraverseSetup)traverseSetup).Backsight;
                ((ITPSTraverseSetup)traverseSetup).Backsight = ((ITPSTraverseSetup)traverseSetup).Foresight;
                ((ITPSTraverseSetup)traverseSetup).Foresight = currentForesightMeasurement;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
