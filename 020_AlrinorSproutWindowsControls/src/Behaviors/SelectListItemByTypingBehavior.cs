using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Controls.Converters;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the behavior that selects a list item according to the entered key
    /// </summary>
    public class SelectListItemByTypingBehavior : Behavior<ListView>
    {
        /// <summary>
        /// Compiled getters are cached per property, so each item type pays the expression
        /// compilation cost once; it is shared across instances and background tasks.
        /// </summary>
        private static readonly ConcurrentDictionary<PropertyInfo, Func<object, object>> Expressions = new();

        /// <summary>
        /// Stores a converter for <see cref="System.Windows.Input.Key"/>s.
        /// </summary>
        private static readonly InputKeyConverter KeyConverter = new();

        /// <summary>
        /// The time of the last accepted key; a key within one second of it extends the typed
        /// prefix.
        /// </summary>
        private DateTime runDate;

        private string runKey;

        /// <summary>
        /// Incremented on every key press; background searches and UI callbacks compare against it
        /// so that only the newest key press selects an item.
        /// </summary>
        private int runNumber;

        /// <summary>
        /// Gets or sets the name of the property of the model that has to be matched against the entered key, name of the <see cref="SelectionDataMember"/> property.
        /// </summary>
        public string SelectionDataMember { get; set; }

        #region Methods

        /// <summary>
        /// Called after the behavior is attached to the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.KeyDown += AssociatedObjectKeyDown;
        }

        /// <summary>
        /// Called when the behavior is being detached from its <see cref="Behavior{T}.AssociatedObject"/>.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.KeyDown -= AssociatedObjectKeyDown;
        }

        private static Func<object, object> GetGetMethod(PropertyInfo property)
        {
            if (property is null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            if (property.DeclaringType is null)
            {
                throw new ArgumentException();
            }

            var parameter = Expression.Parameter(typeof(object), "target");
            // Value types need unboxing with Convert; for reference types TypeAs gives null on a
            // type mismatch instead of throwing.
            var instance = property.DeclaringType.IsValueType
                        ? (Expression)Expression.Convert(parameter, property.DeclaringType)
                        : Expression.TypeAs(parameter, property.DeclaringType);

            var method = property.GetGetMethod();
            var call = Expression.Call(instance, method!);
            // TypeAs boxes a value-typed result so the delegate always returns object.
            var body = Expression.TypeAs(call, typeof(object));
            return Expression.Lambda<Func<object, object>>(body, parameter)
                     .Compile();
        }

        private void AssociatedObjectKeyDown(object sender, KeyEventArgs e)
        {
            var currentRun = ++runNumber;
            var w = new Stopwatch();
            w.Start();

            string key;
            // Typing "a" then "b" within one second searches for "ab"; a longer pause starts a new
            // prefix from the latest key.
            if (!string.IsNullOrEmpty(runKey) && runDate.AddSeconds(1) > DateTime.Now)
            {
                key = runKey += KeyConverter.ConvertToString(e.Key);
            }
            else
            {
                key = runKey = KeyConverter.ConvertToString(e.Key);
            }

            // Keys the converter maps to no text end the handling here without moving runDate, so
            // they neither match anything nor extend the typing window.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            runDate = DateTime.Now;

            // The items are copied on the UI thread because the background task must not enumerate
            // the ItemsControl collection.
            var items = AssociatedObject.Items.Cast<object>().ToList();
            Task.Factory.StartNew(() =>
            {
                // cancel search if this thread runs out of the last one, relevant for quick serial inputs
                if (runNumber != currentRun)
                {
                    return;
                }

                foreach (var item in items)
                {
                    // Items without a string property named SelectionDataMember are skipped; items
                    // of different types are each looked up separately.
                    var property = item.GetType().GetProperty(SelectionDataMember);

                    if (property is not null && property.PropertyType is var type && type == typeof(string))
                    {
                        var value = Expressions.GetOrAdd(property, GetGetMethod).Invoke(item);

                        // The first item whose value starts with the prefix, ignoring case, wins;
                        // if none matches, the selection is left unchanged.
                        if (value is string str && str.StartsWith(key, StringComparison.OrdinalIgnoreCase))
                        {
                            var itemToSelect = item;
                            Execute.BeginOnUIThread(() =>
                            {
                                // cancel search if this thread runs out of the last one, relevant for quick serial inputs
                                if (runNumber != currentRun)
                                {
                                    return;
                                }

                                // The list is cleared first so that a multi-select ListView ends
                                // up with only the matched item.
                                AssociatedObject.SelectedItems.Clear();
                                AssociatedObject.SelectedItem = itemToSelect;
                                AssociatedObject.ScrollIntoView(AssociatedObject.SelectedItem);
                                AssociatedObject.BringIntoView();
                            });
                            break;
                        }
                    }

                    // cancel search if this thread runs out of the last one, relevant for quick serial inputs
                    if (runNumber != currentRun)
                    {
                        return;
                    }
                }
            });
        }

        #endregion
    }
}
