/*
 * Fills a tree list view's column filter with the distinct values of one property, read from every
 * node in the tree rather than only the top-level rows. The property name comes from an attached
 * property on the column. A reflection getter is built once per runtime type of each node's value
 * view model and cached for that one loading event. The collected values then replace the grid's
 * own distinct-value list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.AttachedProperties;
using Alrinor.Sprout.Windows.ViewModels;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Behaviors
{
    public class NodeDistinctValueLoaderBehavior : Behavior<RadTreeListView>
    {
        protected override void OnAttached()
        {
            AssociatedObject.DistinctValuesLoading += new EventHandler<GridViewDistinctValuesLoadingEventArgs>(OnDistinctValuesLoading);
        }

        protected override void OnDetaching()
        {
            AssociatedObject.DistinctValuesLoading -= new EventHandler<GridViewDistinctValuesLoadingEventArgs>(OnDistinctValuesLoading);
        }

        #region EventHandlers

        private void OnDistinctValuesLoading(object sender, GridViewDistinctValuesLoadingEventArgs e)
        {
            // Columns without the attached source property keep the grid's default distinct
            // values.
            string sourceProperty = NodeDistinctValueLoader.GetSourceProperty(e.Column);
            if (sourceProperty == null)
            {
                return;
            }

            var enumerable = AssociatedObject.ItemsSource as IEnumerable;
            // Only top-level items of type NodeViewModel are walked, and other item types are
            // ignored. Items is null when ItemsSource is null or not IEnumerable.
            var items = enumerable?.OfType<NodeViewModel>().ToList();

            if (items == null)
            {
                return;
            }

            // Duplicates collapse by each value's own equality, and a null value is kept once.
            var set = new HashSet<object>();
            // The cache is local, so getters are rebuilt every time the filter loads.
            var dictionary = new Dictionary<Type, Func<object, object>>();

            foreach (var rootItem in items)
            {
                foreach (var item in rootItem.SelfAndDescendants())
                {
                    // A node with no ValueViewModel has no type and is skipped.
                    var type = item.ValueViewModel?.GetType();
                    if (type == null)
                    {
                        continue;
                    }
                    // A type lacking the property caches null, so the lookup isn't repeated for it
                    // and its nodes add no values.
                    var getter = dictionary.GetOrAdd(type, (t) => this.CreateGetter(t, sourceProperty));

                    if (getter != null)
                    {
                        set.Add(getter(item.ValueViewModel));
                    }
                }
            }

            // This is assigned even when empty, leaving the filter with no values to choose.
            e.ItemsSource = set;
        }

        #endregion

        #region Methods
        private Func<object, object> CreateGetter(Type type, string sourceProperty)
        {
            // A lookup by name alone finds only public properties, and an ambiguous name throws
            // AmbiguousMatchException.
            PropertyInfo info = type.GetProperty(sourceProperty);
            if (info == null)
            {
                return null;
            }
            return DelegateFactory.CreateGetter(info);
        }

        #endregion
    }
}
