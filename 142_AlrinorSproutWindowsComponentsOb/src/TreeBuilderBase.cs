#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Utility.DynamicProxy;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Dom.Persistence.Settings;

#endregion

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    internal abstract class TreeBuilderBase
    {
        #region Fields
        /// <summary>
        /// Types the current tree was built from. HasChanges checks incoming changes against this
        /// set. It is refilled on every CreateTrees and emptied by Clear.
        /// </summary>
        private readonly HashSet<Type> changeTypes;
        #endregion

        #region Events
        public event EventHandler<TreeUpdatedEventArgs> TreeUpdated;

        public event EventHandler TreeUpdating;
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            this.changeTypes.Clear();

            if (this.TreeUpdating != null)
            {
                this.TreeUpdating.Invoke(this, EventArgs.Empty);
            }

            this.OnClear();

            if (this.TreeUpdated != null)
            {
                this.TreeUpdated(this, new TreeUpdatedEventArgs());
            }
        }

        /// <summary>
        /// Creates the trees.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public void CreateTrees(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            if (context == null)
            {
                throw new ArgumentNullException(@"context");
            }

            // Stays null if building is cancelled before the context is created. TreeUpdated is
            // then raised with a null Context.
            DomainItemViewModelContext newContext = null;

            this.changeTypes.Clear();

            if (this.TreeUpdating != null)
            {
                this.TreeUpdating.Invoke(this, EventArgs.Empty);
            }

            try
            {
                // The interceptor wraps the query cache so that every cache rule queried while the
                // tree is built adds its generic type arguments to QueryTypes. That makes
                // changeTypes reflect what the tree actually read.
                var interceptor = new QueryCacheInterceptor();

                newContext = new DomainItemViewModelContext(
                    context.DocumentContext,
                    context.BoxingContext,
                    DynamicProxy.CreateProxy<IQueryCache>(interceptor, context.QueryCache));

                // Carries the "SourceTB" expando value over from the caller's context. UpdateTrees
                // stores the triggering ModelChangedEventArgs under that key.
                newContext.TakeExpandoValues(context, "SourceTB");
                this.OnCreateTrees(newContext, cancellationToken);

                // FormulaObservationSet and Observation are left out of changeTypes. Changes to
                // them therefore never count as relevant through this set.
                foreach (var type in
#if OTHER_DOMAIN_VERSION
                        interceptor.QueryTypes.Where(
                            t => t != typeof(FormulaObservationSet) && t != typeof(Observation)))
#else
                        interceptor.QueryTypes)
#endif
                {
                    // Interfaces and non-entity types are stored as they are. Concrete entities
                    // are stored by their metadata interface type, so IsInstanceOfType and
                    // IsAssignableFrom also match other implementations of that interface.
                    if (type.IsInterface || !typeof(IEntity).IsAssignableFrom(type))
                    {
                        this.changeTypes.Add(type);
                    }
                    else
                    {
                        this.changeTypes.Add(TypeMetadataProvider.Instance.GetMetadataForType(type).InterfaceType);
                        this.changeTypes.AddRange(
                                        TypeMetadataProvider.Instance.GetFlattenEntityTypesForType(
                                            type).Select(
                                            t => TypeMetadataProvider.Instance.GetMetadataForType(t).InterfaceType));
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }

            // Raised even after cancellation, so listeners always see a TreeUpdated for each
            // TreeUpdating.
            if (this.TreeUpdated != null)
            {
                this.TreeUpdated(this, new TreeUpdatedEventArgs { Context = newContext });
            }
        }

        /// <summary>
        /// Updates the trees.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public void UpdateTrees(DomainItemViewModelContext context, CancellationToken cancellationToken, EventArgs eventArgs)
        {
            if (context == null)
            {
                throw new ArgumentNullException(@"context");
            }

            var expandoKey = GetExpandoKey(eventArgs);
            if (!string.IsNullOrEmpty(expandoKey))
            {
                // Stores the triggering event args under a key per event kind. The second
                // builder's context is created with the same key, so it can read them.
                context.Expando[expandoKey] = eventArgs;
            }

            if (this.TreeUpdating != null)
            {
                this.TreeUpdating.Invoke(this, EventArgs.Empty);
            }

            try
            {
                this.UpdateFromSecondTreeBuilder(context, cancellationToken, eventArgs);
            }
            catch (OperationCanceledException)
            {
            }

            if (this.TreeUpdated != null)
            {
                this.TreeUpdated(this, new TreeUpdatedEventArgs { Context = context });
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// By default, only a model change flagged as Reload requires a new tree.
        /// </summary>
        internal virtual bool NeedNewTree(ModelChangedEventArgs model)
        {
            return model.Reload;
        }

        /// <summary>
        /// Returns true when the model change may affect this tree.
        /// </summary>
        internal virtual bool HasChanges(ModelChangedEventArgs model)
        {
            if (model.ModifiedSettings != null)
            {
                List<DomainObjectDifference> valueChanges;
                if (model.ModifiedSettings.TryGetValue(@"ValueChanges", out valueChanges))
                {
                    // A change to the DateModificationLic or StateLic setting on ProjectSettings
                    // always counts as relevant, whatever types the tree was built from.
                    if (valueChanges.Any(
                        d =>
                            (d.NewInstance is ProjectSettings)
                            && ((d.ModifiedProperty.Property.Name == @"DateModificationLic")
                                || (d.ModifiedProperty.Property.Name == @"StateLic"))))
                    {
                        return true;
                    }
                }
            }

            // An empty set means nothing is known about the tree's sources, for example after
            // Clear or a cancelled build. Model changes then always trigger an update.
            if (this.changeTypes.Count == 0)
            {
                return true;
            }

            return model.ChangedEntities.Any(e => this.changeTypes.Any(t => t.IsInstanceOfType(e)));
        }

        internal virtual bool HasChanges(TreeBuilderRefreshEventArgs args)
        {
            // Unlike model changes, a refresh is ignored when no source types are recorded.
            if (this.changeTypes.Count == 0)
            {
                return false;
            }

            // A changed type matches when it is assignable to any recorded type.
            return args.ChangedTypes.Any(e => this.changeTypes.Any(t => t.IsAssignableFrom(e)));
        }

        protected virtual void OnFinishTreeMerge(
            DomainItemViewModelContext context,
            CancellationToken cancellationToken,
            EventArgs eventArgs,
            TreeBuilderBase secondBuilder)
        {
        }

        /// <summary>
        /// Called when clearing this builder.
        /// </summary>
        protected abstract void OnClear();

        /// <summary>
        /// Called when creating the trees.
        /// </summary>
        /// <param name="vmContext">The model context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        protected abstract void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken);

        /// <summary>
        /// Returns an empty string for other event kinds, so nothing is stored in the expando.
        /// </summary>
        private static string GetExpandoKey(object eventargs)
        {
            if (eventargs is ModelChangedEventArgs)
            {
                return "SourceTB";
            }

            if (eventargs is TreeBuilderRefreshEventArgs)
            {
                return "RefreshItems";
            }

            return string.Empty;
        }

        private void FinishTreeMerge(
            DomainItemViewModelContext context,
            CancellationToken cancellationToken,
            EventArgs eventArgs,
            TreeBuilderBase secondBuilder)
        {
            if (this.TreeUpdating != null)
            {
                this.TreeUpdating.Invoke(this, EventArgs.Empty);
            }

            try
            {
                this.OnFinishTreeMerge(context, cancellationToken, eventArgs, secondBuilder);
            }
            catch (OperationCanceledException)
            {
            }

            if (this.TreeUpdated != null)
            {
                this.TreeUpdated(this, new TreeUpdatedEventArgs { Context = context });
            }
        }

        private bool HasChanges(EventArgs eventArgs)
        {
            var model = eventArgs as ModelChangedEventArgs;
            if (model != null)
            {
                return this.HasChanges(model);
            }

            var refresh = eventArgs as TreeBuilderRefreshEventArgs;
            if (refresh != null)
            {
                return this.HasChanges(refresh);
            }

            return false;
        }

        /// <summary>
        /// Builds a fresh tree with a second builder and merges it into the roots shown on screen.
        /// This keeps the existing view models instead of replacing them.
        /// </summary>
        private void UpdateFromSecondTreeBuilder(
            DomainItemViewModelContext context,
            CancellationToken cancellationToken,
            EventArgs eventArgs)
        {
            // Skips the rebuild entirely when the event does not concern this tree.
            if (!this.HasChanges(eventArgs))
            {
                return;
            }

            try
            {
                // The second builder runs its own CreateTrees, so it records its own changeTypes
                // and raises its own events.
                var otherBuilder = SmartRefreshHelper.Instance.CreateTreeBuilder(this);
                otherBuilder.CreateTrees(
                    new DomainItemViewModelContext(context, GetExpandoKey(eventArgs)),
                    cancellationToken);

                var roots = SmartRefreshHelper.Instance.GetRoots(this);
                var otherRoots = SmartRefreshHelper.Instance.GetRoots(otherBuilder);

                // Roots are paired by index. This assumes both builders return roots in the same
                // order and that the second builder has at least as many.
                for (var i = 0; i < roots.Length; i++)
                {
                    TreeMerger.UpdateFrom(roots[i], otherRoots[i]);
                }

                // Runs only after every root has been merged. It raises a further TreeUpdating and
                // TreeUpdated pair around OnFinishTreeMerge.
                this.FinishTreeMerge(context, cancellationToken, eventArgs, otherBuilder);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected TreeBuilderBase()
        {
            this.changeTypes = new HashSet<Type>();
        }
        #endregion
        #region Nested Types

        /// <summary>
        /// Records the types of cache rules returned through the proxied query cache. A concurrent
        /// set is used because queries may arrive from several threads.
        /// </summary>
        private sealed class QueryCacheInterceptor : IInterceptor
        {
            #region Fields

            private readonly ConcurrentHashSet<Type> queryTypes;
            #endregion

            #region Constructors and Destructors

            public QueryCacheInterceptor()
            {
                this.queryTypes = new ConcurrentHashSet<Type>();
            }
            #endregion

            #region Public Properties
            public IEnumerable<Type> QueryTypes
            {
                get
                {
                    return this.queryTypes;
                }
            }
            #endregion

            #region Public Methods and Operators

            public void Handle(InterceptorArgs args)
            {
                // The real query runs first, because the type is taken from its result.
                args.Proceed();

                // Only results that are cache rules contribute types. Other results and null are
                // ignored.
                if (!(args.Result is ICacheRule))
                {
                    return;
                }

                // Collects every generic argument of every generic interface the rule implements.
                // For example, a rule implementing an interface closed over an entity type adds
                // that entity type.
                this.queryTypes.AddRange(
                    args.Result.GetType()
                        .GetInterfaces()
                        .Where(t => t.IsGenericType)
                        .SelectMany(t => t.GetGenericArguments())
                        .WhereNotNull());
            }
            #endregion
        }

        #endregion
    }
}
