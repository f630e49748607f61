/*
 * Builds a tree of actor nodes for each operation unit, rooted at a shift-and-rotate setup, and
 * decides whether that unit needs feedback. EstablishFeedback must run first. It resets all state
 * and asks the injected setup delegate for the root setup. Unless that setup is non-null, passes
 * IsUndefinedOrAlmostZero and has no dimension difference, it hands itself to the injected entity
 * delegate, which can fill the affected sets and the tree through the properties and AddChildNode.
 * TransformAndUpdate then walks the root and every independent root node breadth-first, and
 * subclasses decide what feedback to build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Processes an affected entities of an operation unit and its feedback. This class is abstract.
    /// </summary>
    /// <remarks>The implementing classes operate in a tree like structure. This is the reason for the attribute sets.</remarks>
    /// <remarks>Shifts via setups: (s)ource, (i)ntermediate, (t)arget.</remarks>
    /// <remarks>Singular: There is only one s-t shift for each operation.</remarks>
    /// <remarks>Multiple: There is a list of i-t shifts for each operation (but from multiple setups).</remarks>
    internal abstract class Actor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// EstablishFeedback replaces this set and the technical point set with new ones on each
        /// call, so a reference read earlier through the properties does not see later additions.
        /// </summary>
        private EntitySet<SetupEntity> affectedSetups;
        private EntitySet<TechnicalPoint> affectedTechnicalPoints;
        private readonly Action<OperationUnit, Actor> establishAffectedEntities;
        private readonly Func<OperationUnit, ShiftAndRotateSetup> establishShiftAndRotateSetup;
        /// <summary>
        /// This set is readonly and is cleared on each EstablishFeedback rather than replaced.
        /// TransformAndUpdate walks the nodes it holds as extra roots.
        /// </summary>
        private readonly HashSet<TreeNode<ActorNode>> independentRootNodes;
        private readonly OperationContext operationContext;
        /// <summary>
        /// This stays null until the first EstablishFeedback. The ShiftAndRotateSetup property
        /// dereferences it without a check, while TransformAndUpdate tests it for null.
        /// </summary>
        private TreeNode<ActorNode> root;

        /// <summary>
        /// EstablishFeedback calls this only after the entity delegate has run, and only when more
        /// than one setup or at least one technical point was affected.
        /// </summary>
        protected abstract Feedback CreateFeedback(OperationUnit operationUnit, OperationContext operationContext);

        internal Actor(OperationContext operationContext,
                       Func<OperationUnit, ShiftAndRotateSetup> establishShiftAndRotateSetup,
                       Action<OperationUnit, Actor> establishAffectedEntities)
        {
            affectedSetups = new EntitySet<SetupEntity>();
            affectedTechnicalPoints = new EntitySet<TechnicalPoint>();
            independentRootNodes = new HashSet<TreeNode<ActorNode>>();
            if (operationContext == null)
            {
                throw new ArgumentNullException(nameof(operationContext));
            }
            if (establishShiftAndRotateSetup == null)
            {
                throw new ArgumentNullException(nameof(establishShiftAndRotateSetup));
            }
            if (establishAffectedEntities == null)
            {
                throw new ArgumentNullException(nameof(establishAffectedEntities));
            }
            this.operationContext = operationContext;
            this.establishShiftAndRotateSetup = establishShiftAndRotateSetup;
            this.establishAffectedEntities = establishAffectedEntities;
        }

        #region Properties

        internal EntitySet<SetupEntity> AffectedSetups
        {
            get { return affectedSetups; }
        }

        internal EntitySet<TechnicalPoint> AffectedTechnicalPoints
        {
            get { return affectedTechnicalPoints; }
        }

        internal HashSet<TreeNode<ActorNode>> IndependentRootNodes
        {
            get { return independentRootNodes; }
        }

        internal TreeNode<ActorNode> Root
        {
            get { return root; }
        }

        #endregion

        protected ShiftAndRotateSetup ShiftAndRotateSetup
        {
            get
            {
                return root.Value.ShiftAndRotateSetup;
            }
        }

        #region Methods

        /// <summary>
        /// Removing the child from the independent roots stops TransformAndUpdate from starting a
        /// second walk at a node it can already reach under parent. A child that is not in the set
        /// is unaffected.
        /// </summary>
        internal void AddChildNode(TreeNode<ActorNode> parent, TreeNode<ActorNode> child)
        {
            parent.AddChild(child);
            independentRootNodes.Remove(child);
        }

        internal Feedback EstablishFeedback(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }
            // New sets and an empty root list on each call keep entities from a previous unit out
            // of this unit's decision.
            affectedSetups = new EntitySet<SetupEntity>();
            affectedTechnicalPoints = new EntitySet<TechnicalPoint>();
            independentRootNodes.Clear();
            // The root's setup comes from the injected delegate and may be null.
            root = new TreeNode<ActorNode>(new ActorNode(establishShiftAndRotateSetup(operationUnit)));
            Feedback feedback = null;
            // Entities are established when the setup is null, is not undefined-or-almost-zero
            // under the three tolerances, or has a shift with a dimension difference. A defined
            // near-zero shift with no dimension difference skips the work and returns null. Null
            // is tested first, so the later calls never run on null.
            if (ShiftAndRotateSetup == null || !ShiftAndRotateSetup.IsUndefinedOrAlmostZero(1e-06, 1e-09, 1e-12) || ShiftAndRotateSetup.Shift.HasDimensionDifference())
            {
                establishAffectedEntities(operationUnit, this);
                // A single affected setup is not enough: a count of 1 with no technical points
                // leaves feedback null, while 2 setups or 1 technical point creates it.
                if (AffectedSetups.Count > 1 || AffectedTechnicalPoints.Count > 0)
                {
                    feedback = CreateFeedback(operationUnit, operationContext);
                }
            }
            return feedback;
        }

        internal void TransformAndUpdate(OperationUnit operationUnit)
        {
            if (root != null)
            {
                // The whole walk is timed and logged at Debug level under this label.
                Diagnostics.ExecuteAndLogTime((Action) (() =>
                                                        {
                                                            // The main root is walked first, then each
                                                            // independent root in HashSet enumeration order,
                                                            // which the set does not fix.
                                                            foreach (var node in new[] {root}.Concat(IndependentRootNodes))
                                                            {
                                                                node.TraverseBreadth(n =>
                                                                                     {
                                                                                         n.Value.TransformAndUpdate(operationUnit);
                                                                                         return true;
                                                                                     });
                                                            }
                                                        }), "Transform and update", Logger, LogLevel.Debug);
            }
        }

        #endregion
    }
}
