/*
 * A WPF control that offers line thicknesses in a ComboBox. The list holds one entry per
 * predefined thickness, plus a layer entry, an optional code entry and possibly a custom entry.
 * The constructor builds the predefined entries from a static list filled once from
 * StrokeThicknessHelper. A LayerThickness change runs RefreshItems, which rebuilds the layer and
 * code entries and reselects. A user pick goes through ComboBox_SelectionChanged, which sets
 * ValueSource and Thickness, refreshes, and swaps the custom entry. mIsUpdating marks the spans
 * where the list is edited so the resulting selection events are skipped.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls
{
	/// <summary>
	///   Represents line thickness selector.
	/// </summary>
	public partial class LineThicknessSelector
	{
		#region Static Fields

		public static readonly DependencyProperty CodeThicknessProperty;
		public static readonly DependencyProperty ValueSourceProperty;
		public static readonly DependencyProperty LayerThicknessProperty;
		public static readonly DependencyProperty ThicknessProperty;
		public static readonly DependencyProperty HasCodeProperty;
		/// <summary>
		/// Static, so every instance shares it; the constructor reads it only once, when building
		/// that instance's entries.
		/// </summary>
		private static List<int> mPredefinedThicknesses;

		#endregion

		#region Fields

		/// <summary>
		/// These two instances are reused for the whole control lifetime; they are removed and
		/// re-added rather than recreated, which keeps them at the end of the list.
		/// </summary>
		private readonly LineThicknessSelectorItem mCodeThicknessSelectorItem;
		private readonly LineThicknessSelectorItem mLayerThicknessSelectorItem;
		private readonly BindableCollection<LineThicknessSelectorItem> mThicknessSelectorItems;
		/// <summary>
		/// Stays false until the constructor ends, so property changes arriving earlier do not
		/// touch ComboBox before its ItemsSource is set.
		/// </summary>
		private bool mIsInitialized;

		/// <summary>
		/// Set while the list or selection is edited in code, so SelectionChanged events raised by
		/// those edits are ignored.
		/// </summary>
		private bool mIsUpdating;

		#endregion

		#region Construction

		static LineThicknessSelector()
		{
			// Only LayerThickness has a callback that does work; the other callbacks are empty, so
			// changing CodeThickness, HasCode, ValueSource or Thickness alone does not rebuild the
			// list.
			CodeThicknessProperty = DependencyProperty.Register( "CodeThickness", typeof( int ), typeof( LineThicknessSelector ),
				new PropertyMetadata( 0, CodeThickness_Changed ) );
			ValueSourceProperty = DependencyProperty.Register( "ValueSource", typeof( SelectorValueSource ), typeof( LineThicknessSelector ),
				new PropertyMetadata( SelectorValueSource.Undefined, ValueSource_Changed ) );
			LayerThicknessProperty = DependencyProperty.Register( "LayerThickness", typeof( int ), typeof( LineThicknessSelector ),
				new PropertyMetadata( 0, LayerThickness_Changed ) );
			ThicknessProperty = DependencyProperty.Register( "Thickness", typeof( int ), typeof( LineThicknessSelector ),
				new PropertyMetadata( 0, Thickness_Changed ) );
			HasCodeProperty = DependencyProperty.Register( "HasCode", typeof( bool ), typeof( LineThicknessSelector ),
				new PropertyMetadata( false, HasCode_Changed ) );
			mPredefinedThicknesses = StrokeThicknessHelper.SupportedStrokeThickness.ToList();
		}

		public LineThicknessSelector()
		{
			mCodeThicknessSelectorItem = new LineThicknessSelectorItem();
			mLayerThicknessSelectorItem = new LineThicknessSelectorItem();

			mThicknessSelectorItems = new BindableCollection<LineThicknessSelectorItem>();
			mThicknessSelectorItems.AddRange( PredefinedThicknesses.Select(
				t => new LineThicknessSelectorItem() { Thickness = t, Text = StrokeThicknessHelper.GetStrokeThicknessString( t ) } ) );

			InitializeComponent();

			// Assigned after InitializeComponent, because the named ComboBox only exists once the
			// markup is loaded.
			ComboBox.ItemsSource = mThicknessSelectorItems;

			mIsInitialized = true;
		}

		#endregion

		#region Properties

		public static List<int> PredefinedThicknesses
		{
			get { return mPredefinedThicknesses; }
			set { mPredefinedThicknesses = value; }
		}

		public int CodeThickness
		{
			get
			{
				// With HasCode false the stored value is hidden and 0 is returned, which
				// AddCodeItem treats as falling back to the layer width.
				if ( !HasCode )
					return default( int );

				// Returns the stored value; the code entry in the list shows it, or the layer
				// width when it is zero.
				return (int)GetValue( CodeThicknessProperty );
			}
			set { SetValue( CodeThicknessProperty, value ); }
		}

		public bool HasCode
		{
			get { return (bool)GetValue( HasCodeProperty ); }
			set { SetValue( HasCodeProperty, value ); }
		}

		public int LayerThickness
		{
			get { return (int)GetValue( LayerThicknessProperty ); }
			set { SetValue( LayerThicknessProperty, value ); }
		}

		public SelectorValueSource ValueSource
		{
			get { return (SelectorValueSource)GetValue( ValueSourceProperty ); }
			set { SetValue( ValueSourceProperty, value ); }
		}

		public int Thickness
		{
			get
			{
				// A custom item is any entry that is neither predefined, code nor layer; ordering by
				// thickness makes the smallest such entry win.
				LineThicknessSelectorItem[] tItems =
					mThicknessSelectorItems.Where( i => !i.IsPredefined && !i.IsCode && !i.IsLayer ).OrderBy( i => i.Thickness ).ToArray();

				LineThicknessSelectorItem tItem = tItems.FirstOrDefault();
				if ( tItem != default( LineThicknessSelectorItem ) )
					return tItem.Thickness;

				// When no custom entry exists and the last pick was not the code entry, the
				// currently selected entry wins over the stored value, provided it is predefined.
				if ( ValueSource == SelectorValueSource.ItemOrCodeSelection )
				{
					tItem = mThicknessSelectorItems.Where( i => i.IsPredefined ).FirstOrDefault( i => i.IsSelected );
					if ( tItem != default( LineThicknessSelectorItem ) )
						return tItem.Thickness;
				}

				return GetValue( ThicknessProperty ) as int? ?? 0;
			}
			// Zero is stored as 1, e.g. Thickness = 0 stores 1 and Thickness = 4 stores 4. The
			// getter may still return something else if a custom or selected entry exists.
			set { SetValue( ThicknessProperty, value == 0 ? 1 : value ); }
		}

		#endregion

		#region Methods

		[SuppressMessage( "ReSharper", "ValueParameterNotUsed" )]
		private static void ValueSource_Changed( object d, DependencyPropertyChangedEventArgs e )
		{
		}

		[SuppressMessage( "ReSharper", "ValueParameterNotUsed" )]
		private static void HasCode_Changed( object d, DependencyPropertyChangedEventArgs e )
		{
		}

		[SuppressMessage( "ReSharper", "ValueParameterNotUsed" )]
		private static void CodeThickness_Changed( object d, DependencyPropertyChangedEventArgs e )
		{
		}

		/// <summary>
		/// Routes the static callback to the instance whose LayerThickness changed.
		/// </summary>
		private static void LayerThickness_Changed( object d, DependencyPropertyChangedEventArgs e )
		{
			( (LineThicknessSelector)d ).RefreshItems();
		}

		private void RefreshItems()
		{
			if ( !mIsInitialized )
				return;

			mIsUpdating = true;

			// The layer entry is updated in place before its position in the list is fixed.
			mLayerThicknessSelectorItem.Text = StrokeThicknessHelper.GetStrokeThicknessString( LayerThickness );
			mLayerThicknessSelectorItem.Thickness = LayerThickness;
			mLayerThicknessSelectorItem.IsLayer = true;

			// Clears the layer flag from any other entry, so only the reusable layer item carries
			// it.
			LineThicknessSelectorItem tItem = mThicknessSelectorItems.FirstOrDefault( i => i.IsLayer && i != mLayerThicknessSelectorItem );
			if ( tItem != null )
			{
				mThicknessSelectorItems.Remove( tItem );
				tItem.IsLayer = false;
			}

			// Removing both reusable entries and then appending them places layer before code at
			// the end, after the predefined and custom entries.
			mThicknessSelectorItems.Remove( mLayerThicknessSelectorItem );
			mThicknessSelectorItems.Remove( mCodeThicknessSelectorItem );

			mThicknessSelectorItems.Add( mLayerThicknessSelectorItem );
			if ( HasCode )
				AddCodeItem();
			else
				mThicknessSelectorItems.Remove( mCodeThicknessSelectorItem );

			// Matches against the Thickness getter. With Thickness 3 and both a predefined 3 and a
			// layer 3, the predefined one is chosen because the layer entry was appended last.
			// With no match, the code entry is selected, or nothing if absent.
			ComboBox.SelectedItem =
				mThicknessSelectorItems.FirstOrDefault( i => i.Thickness == Thickness ) ?? mThicknessSelectorItems.FirstOrDefault( i => i.IsCode );

			mIsUpdating = false;
		}

		[SuppressMessage( "ReSharper", "ValueParameterNotUsed" )]
		private static void Thickness_Changed( object d, DependencyPropertyChangedEventArgs e )
		{
		}

		private LineThicknessSelectorItem GetThicknessItem( int thickness )
		{
			int closestThickness = StrokeThicknessHelper.GetClosestThickness( thickness );

			LineThicknessSelectorItem tItem = mThicknessSelectorItems.FirstOrDefault( i => i.Thickness == thickness );
			if ( tItem != null && tItem.IsPredefined )
				return tItem;

			if ( PredefinedThicknesses.Contains( closestThickness ) )
			{
				return mThicknessSelectorItems.FirstOrDefault( i => i.Thickness == thickness ) ??
					mThicknessSelectorItems.FirstOrDefault( i => i.Thickness == closestThickness ) ??
					mThicknessSelectorItems.FirstOrDefault( i => i.IsLayer );
			}

			return mThicknessSelectorItems.Where( i => !i.IsPredefined ).OrderByDescending( i => i.Thickness )
				.FirstOrDefault( i => i.Thickness < thickness );
		}

		private void ComboBox_SelectionChanged( object sender, SelectionChangedEventArgs e )
		{
			if ( e.AddedItems.Count == 0 )
				return;

			// Also blocks the nested events raised while RefreshItems or this handler add, remove
			// or reselect entries.
			if ( !mIsInitialized || mIsUpdating )
				return;

			mIsUpdating = true;

			LineThicknessSelectorItem tSelectedItem = (LineThicknessSelectorItem)e.AddedItems[ 0 ];

			// Only a pick of the code entry yields CodeSelection, so the Thickness getter then
			// skips the selected-predefined lookup.
			ValueSource = tSelectedItem.IsCode ? SelectorValueSource.CodeSelection : SelectorValueSource.ItemOrCodeSelection;

			Thickness = tSelectedItem.Thickness;

			// Reselects the entry matching the new Thickness before the custom entry is replaced.
			RefreshItems();

			// Only the first custom entry found is removed.
			LineThicknessSelectorItem tCustomItem = mThicknessSelectorItems.FirstOrDefault( i => !i.IsPredefined && !i.IsCode && !i.IsLayer );

			if ( tCustomItem != default( LineThicknessSelectorItem ) )
				mThicknessSelectorItems.Remove( tCustomItem );

			// The layer entry is not added here again, as it was already restored by
			// RefreshItems.
			if ( !tSelectedItem.IsPredefined && !mThicknessSelectorItems.Contains( tSelectedItem ) )
				mThicknessSelectorItems.Add( tSelectedItem );

			// Run again so the code entry moves back behind any custom entry just appended.
			if ( HasCode )
				AddCodeItem();

			mIsUpdating = false;
		}

		[SuppressMessage( "ReSharper", "PossibleMultipleEnumeration" )]
		private void AddCodeItem()
		{
			// The current code entry is found before the reusable item is changed, so the old one
			// can be replaced.
			LineThicknessSelectorItem tCodeItem = mThicknessSelectorItems.FirstOrDefault( i => i.IsCode );
			// A zero code width falls back to the layer width. For example, CodeThickness 0 with
			// LayerThickness 2 gives the code entry thickness 2, and its text is the helper's
			// string for 2 followed by " (code)".
			int tCodeThicknessToSet = CodeThickness != 0 ? CodeThickness : LayerThickness;
			mCodeThicknessSelectorItem.Text =
				string.Format( CultureInfo.InvariantCulture, "{0} (code)", StrokeThicknessHelper.GetStrokeThicknessString( tCodeThicknessToSet ) );
			mCodeThicknessSelectorItem.Thickness = tCodeThicknessToSet;
			mCodeThicknessSelectorItem.IsCode = true;
			// If no code entry is listed, the item is appended; otherwise the found entry is
			// removed first, so exactly one code entry ends up last.
			if ( tCodeItem == default( LineThicknessSelectorItem ) )
			{
				mThicknessSelectorItems.Add( mCodeThicknessSelectorItem );
				return;
			}

			mThicknessSelectorItems.Remove( tCodeItem );
			mThicknessSelectorItems.Add( mCodeThicknessSelectorItem );
		}
		#endregion
	}
}
