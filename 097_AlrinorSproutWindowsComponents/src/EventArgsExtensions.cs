/*
 * Synchronizes a view-model selection manager with a selection-change routed event. The public
 * overloads get the manager, either directly or from a document context. They accept WPF's
 * SelectionChangedEventArgs or Telerik's SelectionChangeEventArgs. The private helper flattens the
 * added and removed items, keeps only NodeViewModel instances and hands them, with the original
 * source, to the manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components
{
	public static class EventArgsExtensions
	{
		public static void AppendAndRemoveSelection(this RoutedEventArgs routedEventArgs, IDocumentContext documentContext)
		{
			// A null context throws here rather than failing when its SelectionManager is read.
			if (documentContext == null)
			{
				throw new ArgumentNullException("documentContext");
			}
			routedEventArgs.AppendAndRemoveSelection(documentContext.SelectionManager);
		}

		public static void AppendAndRemoveSelection(this RoutedEventArgs routedEventArgs, IViewModelSelectionManager selectionManager)
		{
			// The manager is checked before the event arguments, so a null manager throws even
			// when the arguments are null, while null arguments alone do nothing.
			if (selectionManager == null)
			{
				throw new ArgumentNullException("selectionManager");
			}
			if (routedEventArgs == null)
			{
				return;
			}
			System.Windows.Controls.SelectionChangedEventArgs val = routedEventArgs as System.Windows.Controls.SelectionChangedEventArgs;
			if (val != null)
			{
				AppendAndRemoveSelection(selectionManager, val.OriginalSource, val.AddedItems, val.RemovedItems);
				return;
			}
			SelectionChangeEventArgs val2 = routedEventArgs as SelectionChangeEventArgs;
			if (val2 == null)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The event argument type '{0}' is not supported to achieve the selection synchronization.", routedEventArgs.GetType()), "routedEventArgs");
			}
			AppendAndRemoveSelection(selectionManager, val2.OriginalSource, val2.AddedItems, val2.RemovedItems);
		}

		private static void AppendAndRemoveSelection(object selectionManager, object source, object addedItems, object removedItems)
		{
			((IViewModelSelectionManager)selectionManager).AppendAndRemoveSelection(source, Flatten(addedItems).OfType<NodeViewModel>(), Flatten(removedItems).OfType<NodeViewModel>());
		}

		private static IEnumerable<object> Flatten(object items)
		{
			IEnumerable enumerable = (IEnumerable)items;
			foreach (object current in enumerable)
			{
				// Only elements that implement IEnumerable<object> are expanded, recursively, so a
				// string stays one item; for example, items [a, [b, c]] yield a, b, c.
				IEnumerable<object> nestedItems = current as IEnumerable<object>;
				if (nestedItems == null)
				{
					yield return current;
					continue;
				}
				foreach (object nestedItem in Flatten(nestedItems))
				{
					yield return nestedItem;
				}
			}
		}
	}
}
