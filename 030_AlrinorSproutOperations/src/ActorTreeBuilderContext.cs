/*
 * Holds the state shared while a tree of ActorNode objects is built for one actor: tree nodes
 * keyed by setup, entities already visited, and the operation context and unit. The query cache,
 * transformation provider and writable clones it exposes all come from the operation unit. A
 * context made from another context starts with an empty node map but a copy of the other's
 * visited entities, so entities handled for an earlier actor still count as visited.
 */
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Cache;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Operations
{
    internal sealed class ActorTreeBuilderContext
    {
        /// <summary>
        /// Tree node for each setup added so far, filled by callers through Nodes.
        /// </summary>
        private readonly EntityDictionary<Dom.ISetup, Utility.Collections.TreeNode<ActorNode>> nodes;
        private readonly EntitySet<Entity> visited;
        private readonly Actor actor;
        private readonly OperationContext context;
        private readonly OperationUnit operationUnit;

        internal ActorTreeBuilderContext(OperationContext context, OperationUnit operationUnit, Actor actor)
        {
            this.nodes = new EntityDictionary<Dom.ISetup, Utility.Collections.TreeNode<ActorNode>>();
            this.visited = new EntitySet<Entity>();
            this.actor = actor;
            this.context = context;
            this.operationUnit = operationUnit;
        }

        /// <summary>
        /// Shares the other context's operation context and unit but builds a separate node map for
        /// the given actor.
        /// </summary>
        internal ActorTreeBuilderContext(ActorTreeBuilderContext other, Actor actor)
        {
            this.nodes = new EntityDictionary<Dom.ISetup, Utility.Collections.TreeNode<ActorNode>>();
            this.visited = new EntitySet<Entity>();
            this.actor = actor;
            this.context = other.Context;
            this.operationUnit = other.OperationUnit;
            this.visited.AddRange(other.Visited);
        }

        internal Actor Actor => this.actor;

        internal OperationContext Context => this.context;

        internal IDictionary<Dom.ISetup, Utility.Collections.TreeNode<ActorNode>> Nodes => this.nodes;

        internal OperationUnit OperationUnit => this.operationUnit;

        internal QueryCache QueryCache => this.OperationUnit.QueryCache;

        internal Lazy<ITransformationSetProvider> TransformationSetProvider => this.OperationUnit.TransformationSetProvider;

        internal ISet<Entity> Visited => this.visited;

        internal T GetWritableClone<T>(T obj)
            where T : class => this.OperationUnit.GetWritableClone(obj);

        internal T PeekWritableClone<T>(T obj)
            where T : class => this.OperationUnit.PeekWritableClone(obj);
    }
}
