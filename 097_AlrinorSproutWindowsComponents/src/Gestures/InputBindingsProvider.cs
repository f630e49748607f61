/*
 * Maps command ids to default keyboard gestures and turns requested ids into key bindings. The
 * static constructor fills the scheme once, and CreateInputBindings looks up each id and yields
 * one KeyBinding per gesture, skipping ids with no entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Gestures
{
	public abstract class InputBindingsProvider
	{
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Because of reasons. Plus the format is much more readable.")]
		static InputBindingsProvider()
		{
			// Keys are command id strings; adding the same id twice would throw during type
			// initialization.
			DefaultScheme = new Dictionary<string, KeyGesture[]>();
			DefaultScheme.Add(ApplicationCommands.ToggleDockingMode, new KeyGesture[] { new KeyGesture(Key.R, ModifierKeys.Control | ModifierKeys.Shift) });
			DefaultScheme.Add(ApplicationCommands.Refresh, new KeyGesture[] { new KeyGesture(Key.R, ModifierKeys.Control) });
			DefaultScheme.Add(ApplicationCommands.NavigateToNextProject, new KeyGesture[] { new KeyGesture(Key.Right, ModifierKeys.None) });
			DefaultScheme.Add(ApplicationCommands.NavigateToPrevProject, new KeyGesture[] { new KeyGesture(Key.Left, ModifierKeys.None) });
			DefaultScheme.Add(ApplicationCommands.NextMeasurementComponent, new KeyGesture[] { new KeyGesture(Key.Down, ModifierKeys.None) });
			DefaultScheme.Add(ApplicationCommands.PrevMeasurementComponent, new KeyGesture[] { new KeyGesture(Key.Up, ModifierKeys.None) });
			// Both the numeric-pad and main-row plus keys zoom in, each with Ctrl or Ctrl+Alt,
			// giving four gestures.
			DefaultScheme.Add(ApplicationCommands.ZoomIn, new KeyGesture[] { new KeyGesture(Key.Add, ModifierKeys.Control), new KeyGesture(Key.OemPlus, ModifierKeys.Control), new KeyGesture(Key.Add, ModifierKeys.Alt | ModifierKeys.Control), new KeyGesture(Key.OemPlus, ModifierKeys.Alt | ModifierKeys.Control) });
			DefaultScheme.Add(ApplicationCommands.ZoomOut, new KeyGesture[] { new KeyGesture(Key.Subtract, ModifierKeys.Control), new KeyGesture(Key.OemMinus, ModifierKeys.Control), new KeyGesture(Key.Subtract, ModifierKeys.Alt | ModifierKeys.Control), new KeyGesture(Key.OemMinus, ModifierKeys.Alt | ModifierKeys.Control) });
		}

		/// <summary>
		/// This is an iterator, so the null check and lookups run only when the result is
		/// enumerated. For example, passing ZoomIn and Refresh yields four bindings, then one.
		/// </summary>
		public static IEnumerable<InputBinding> CreateInputBindings(params string[] commandIds)
		{
			KeyGesture[] gestures;
			InputBinding lastCreated;

			if (commandIds == null)
			{
				throw new ArgumentException("Command ids must not be null.");
			}

			foreach (var id in commandIds)
			{
				if(DefaultScheme.TryGetValue(id, out gestures))
				{
					foreach (var gesture in gestures)
					{
						lastCreated = new KeyBinding(ApplicationCommand.Create(id, false), gesture);
						yield return lastCreated;
					}
				}
			}
		}

		/// <summary>
		/// Readonly and assigned only in the static constructor, so the reference is fixed after
		/// type initialization.
		/// </summary>
		private static readonly Dictionary<string, KeyGesture[]> DefaultScheme;
	}
}
