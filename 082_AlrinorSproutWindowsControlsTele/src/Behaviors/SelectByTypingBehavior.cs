/*
 * Lets the user jump to a grid row by typing. Each key press extends or restarts a typed prefix,
 * and then a background task scans a snapshot of the items for the first whose string property
 * named by SelectionDataMember starts with that prefix, ignoring case. The match is selected,
 * scrolled into view and made current on the UI thread. A run counter bumped on every key press
 * lets every stage drop its work once a newer key has arrived.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
	using System;
	using System.Collections.Concurrent;
	using System.Diagnostics;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reflection;
	using Expression = System.Linq.Expressions.Expression;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Windows.Input;

	using Caliburn.Micro;

	using Alrinor.Sprout.Windows.Controls.Converters;

	using global::Telerik.Windows.Controls;
	using global::Telerik.Windows.Controls.GridView;

	public class SelectByTypingBehavior : System.Windows.Interactivity.Behavior<GridViewDataControl>
	{
		/// <summary>
		/// Compiled getters are cached per PropertyInfo and shared by all instances. The dictionary
		/// is concurrent because background tasks fill it.
		/// </summary>
		private static readonly ConcurrentDictionary<PropertyInfo, Func<object, object>> Expressions =
			new ConcurrentDictionary<PropertyInfo, Func<object, object>>();

		private static readonly InputKeyConverter KeyConverter = new InputKeyConverter();

		/// <summary>
		/// Time of the last accepted key. The prefix only continues if the next key comes within
		/// one second of it.
		/// </summary>
		private DateTime runDate;

		private string runKey;

		/// <summary>
		/// Incremented on each KeyDown. Tasks and UI callbacks compare it with their captured value
		/// to detect that they were superseded.
		/// </summary>
		private int runNumber;

		public string SelectionDataMember { get; set; }

		protected override void OnAttached()
		{
			base.OnAttached();
			this.AssociatedObject.KeyDown += this.AssociatedObjectKeyDown;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			this.AssociatedObject.KeyDown -= this.AssociatedObjectKeyDown;
		}

		/// <summary>
		/// Compiles instance =&gt; (object)((DeclaringType)instance).Property. Value types are
		/// unboxed with Convert, and reference types are cast with TypeAs. Throws for a null
		/// property or one without a declaring type.
		/// </summary>
		private static Func<object, object> GetGetMethod(PropertyInfo property)
		{
			if (property == null)
			{
				throw new ArgumentNullException("property");
			}

			if (property.DeclaringType == null)
			{
				throw new ArgumentException();
			}

			var instance = Expression.Parameter(typeof(object), "instance");
			UnaryExpression converted;

			if (property.DeclaringType.IsValueType)
			{
				converted = Expression.Convert(instance, property.DeclaringType);
			}
			else
			{
				converted = Expression.TypeAs(instance, property.DeclaringType);
			}

			var getter = Expression.Call(converted, property.GetGetMethod());
			var convertToObject = Expression.TypeAs(getter, typeof(object));
			return Expression.Lambda<Func<object, object>>(convertToObject, instance).Compile();
		}

		private void AssociatedObjectKeyDown(object sender, KeyEventArgs e)
		{
			var currentRun = this.runNumber + 1;
			this.runNumber = currentRun;

			var sw = new Stopwatch();
			sw.Start();

			string key;
			// Example: typing "a" and then "b" within a second searches "ab". After a longer
			// pause, "b" alone is searched.
			if (!string.IsNullOrEmpty(this.runKey) && this.runDate.AddSeconds(1) > DateTime.Now)
			{
				key = this.runKey + KeyConverter.ConvertToString(e.Key);
				this.runKey = key;
			}
			else
			{
				key = KeyConverter.ConvertToString(e.Key);
				this.runKey = key;
			}

			// This can only be empty when the prefix restarted and the key converted to nothing.
			// In that case runDate stays unchanged.
			if (string.IsNullOrEmpty(key))
			{
				return;
			}

			this.runDate = DateTime.Now;

			// The items are snapshotted on the UI thread so the background task never reads the
			// live collection.
			var items = this.AssociatedObject.Items.Cast<object>().ToList();
			Task.Factory.StartNew(
					() =>
						{
							// Skips the scan entirely if another key arrived before the task
							// started.
							if (this.runNumber != currentRun)
							{
								return;
							}

							foreach (var item in items)
							{
								// The property is resolved from each item's runtime type, so items
								// without a string property of that name are skipped.
								// SelectionDataMember must be set, since GetProperty rejects null.
								var property = item.GetType().GetProperty(this.SelectionDataMember);
								if (property != null && property.PropertyType == typeof(string))
								{
									var asString = Expressions
										.GetOrAdd(property, GetGetMethod).Invoke(item) as string;
									if (asString != null)
									{
										if (asString.StartsWith(key, StringComparison.OrdinalIgnoreCase))
										{
											var itemToSelect = item;
											// The action is queued to the UI thread and checks the
											// run number again, because it may run after a newer
											// key press.
											Execute.BeginOnUIThread(
												() =>
													{
														if (this.runNumber != currentRun)
														{
															return;
														}

														this.AssociatedObject.SelectedItems.Clear();
														this.AssociatedObject.SelectedItem = itemToSelect;
														this.AssociatedObject.ScrollIntoViewAsync(
															itemToSelect,
															r =>
																{
																	if (this.runNumber != currentRun)
																	{
																		return;
																	}

																	var rowItem = r as RadRowItem;
																	if (rowItem != null)
																	{
																		rowItem.IsSelected = true;
																		rowItem.IsCurrent = true;
																	}

																	// The current cell is set to the first column of the
																	// selected row, so the grid needs at least one
																	// column.
																	this.AssociatedObject.CurrentCellInfo =
																		new GridViewCellInfo(
																			this.AssociatedObject.SelectedItem,
																			this.AssociatedObject.Columns[0]);
																	sw.Stop();
																});
													});
											// Only the first match is selected, and the scan stops
											// here.
											return;
										}
									}
								}

								// Checked after each item so that a long scan aborts as soon as it
								// is superseded.
								if (this.runNumber != currentRun)
								{
									break;
								}
							}
						});
		}
	}
}
