/*
 * Builds fresh tree builders and reads their root view models through per-type cached delegates,
 * so a builder's roots can be compared against a freshly generated set. A single lazily created
 * instance holds two thread-safe caches, keyed by the tree builder's runtime type: one stores a
 * parameterless constructor and the other stores getters for root-typed properties. In DEBUG
 * builds, Validate runs on the thread pool. It creates a new builder of the same type, generates
 * its trees from a copy of the context, and passes each pair of current and new roots to
 * ValidateRoot by index. ValidateNode matches child nodes by Id and logs the ones that appear on
 * only one side.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Linq;
    using global::System.Reflection;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using NLog;

    #region Class SmartRefreshHelper

    internal sealed class SmartRefreshHelper
    {
        #region Constants and Fields

        /// <summary>
        /// Lazy creates the instance exactly once, on the first read of Instance, even when several
        /// threads read it at the same time.
        /// </summary>
        private static readonly Lazy<SmartRefreshHelper>
            InstanceField = new Lazy<SmartRefreshHelper>(() => new SmartRefreshHelper());

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Each list holds getters for the type's public properties whose type is assignable to
        /// RootContainerViewModel, built on the first request for that type.
        /// </summary>
        private readonly ConcurrentDictionary<Type, IList<Func<object, object>>>
            treeBuilderRootGetters;

        /// <summary>
        /// Holds parameterless constructor delegates made by DelegateFactory.CreateConstructor, one
        /// per runtime type.
        /// </summary>
        private readonly ConcurrentDictionary<Type, Func<object>>
            treeBuilderConstructors;

        #endregion

        #region Constructors and Destructors

        private SmartRefreshHelper()
        {
            this.treeBuilderConstructors = new ConcurrentDictionary<Type, Func<object>>();
            this.treeBuilderRootGetters = new ConcurrentDictionary<Type, IList<Func<object, object>>>();
        }

        #endregion

        #region Public Properties

        public static SmartRefreshHelper Instance => InstanceField.Value;

        #endregion

        #region Methods
        
        /// <summary>
        /// Returns a new, empty instance of the argument's runtime type rather than a copy of its
        /// trees.
        /// </summary>
        internal TreeBuilderBase CreateTreeBuilder(TreeBuilderBase sourceTreeBuilder)
        {
            if (sourceTreeBuilder == null)
            {
                throw new ArgumentNullException("sourceTreeBuilder");
            }
            return (TreeBuilderBase)this.treeBuilderConstructors.GetOrAdd(sourceTreeBuilder.GetType(), DelegateFactory.CreateConstructor).Invoke();
        }

        internal RootContainerViewModel[] GetRoots(TreeBuilderBase treeBuilder)
        {
            if (treeBuilder == null)
            {
                throw new ArgumentNullException("treeBuilder");
            }
            // Under contention GetOrAdd can run the factory more than once, but it stores only one
            // list per type, so every call for a type reads the same getters in the same order.
            IList<Func<object, object>> properties = this.treeBuilderRootGetters.GetOrAdd(
                                                        treeBuilder.GetType(),
                                                        t =>
                                                        treeBuilder.GetType().GetProperties().Where(p => typeof(RootContainerViewModel).IsAssignableFrom(p.PropertyType)).
                                                            Select(DelegateFactory.CreateGetter).ToList());

            // Cast throws InvalidCastException if a getter returns something that is not a
            // RootContainerViewModel.
            return properties.Select(p => p(treeBuilder)).Cast<RootContainerViewModel>().ToArray();
        }

        /// <summary>
        /// Conditional removes call sites in non-DEBUG builds. If the token is already cancelled,
        /// Task.Run never starts the work.
        /// </summary>
        [Conditional("DEBUG")]
        internal void Validate(TreeBuilderBase treeBuilder, DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            Task.Run(() => this.ValidateInternal(treeBuilder, context, cancellationToken), cancellationToken);
        }

        [Conditional("DEBUG")]
        private void ValidateInternal(TreeBuilderBase treeBuilder, DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            if (treeBuilder == null)
            {
                throw new ArgumentNullException("treeBuilder");
            }

            // Trees are rebuilt into a separate builder with a new context made from the given
            // one, so the live builder is only read, never regenerated.
            var newTreeBuilder = this.CreateTreeBuilder(treeBuilder);
            newTreeBuilder.CreateTrees(new DomainItemViewModelContext(context), cancellationToken);

            var currentRoots = this.GetRoots(treeBuilder);

            var newRoots = this.GetRoots(newTreeBuilder);

            // Pairing roots by index works because both builders share a runtime type and
            // therefore the same cached getter list.
            for (var i = 0; i < currentRoots.Length; i++)
            {
                this.ValidateRoot(currentRoots[i], newRoots[i]);
            }
        }

        [Conditional("DEBUG")]
        private void ValidateNode(string pathById, string pathByName, NodeViewModel currentViewModel, NodeViewModel newGeneratedViewModel)
        {
            // Lazily loaded children have not been built yet, so there is nothing to compare.
            if (currentViewModel.HasLazyLoadChildrenFunction)
            {
                return;
            }
            // ToDictionary throws ArgumentException if two children share an Id.
            var dic1 = currentViewModel.Children.ToDictionary(c => c.Id);
            var dic2 = newGeneratedViewModel.Children.ToDictionary(c => c.Id);

            // Ids found on both sides are removed from dic2, leaving only new-only children. For
            // example, current {1,2,3} and new {2,3,4} logs 1 here and 4 in the next loop.
            foreach (var pair in dic1)
            {
                NodeViewModel viewModel;
                if (dic2.TryGetValue(pair.Key, out viewModel))
                {
                    dic2.Remove(pair.Key);
                    continue;
                }
                var id = pair.Value.Id;
                var name = ((IBaseViewModel)pair.Value.ValueViewModel).Name;
                Logger.Info("Id Path: " + pathById + ", Type: " + id +
                            ", Name Path: " + pathByName + ", Type: " + name + ".");
            }

            // Logs the children that exist only in the regenerated tree.
            foreach (var pair in dic2)
            {
                var id = pair.Value.Id;
                var name = ((IBaseViewModel)pair.Value.ValueViewModel).Name;
                Logger.Info("Id Path: " + pathById + ", Type: " + id +
                            ", Name Path: " + pathByName + ", Type: " + name + ".");
            }
        }

        [Conditional("DEBUG")]
        private void ValidateRoot(RootContainerViewModel firstRoot, RootContainerViewModel secondRoot)
        {
        }

        #endregion
    }

    #endregion
}
