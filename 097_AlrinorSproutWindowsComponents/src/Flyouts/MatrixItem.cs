/*
 * Presents a two-dimensional array as a bindable list of row items, one per first-dimension index,
 * each built from a fresh array copied from that row plus a label. When a row item raises its
 * change event, that row's current values are written back into the caller's array.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Caliburn.Micro;
	using Alrinor.Sprout.ComponentModel;
	using Alrinor.Sprout.Windows.Components.Properties;

	public class MatrixItem<T> : PropertyChangedBase
	{
		private readonly BindableCollection<RowItem<T>> rows;
		/// <summary>
		/// The caller's array itself, not a copy, so edits written here are visible to the caller.
		/// </summary>
		private T[,] inputValues;
		private int numberCols;
		private int numberRows;

		public MatrixItem(T[,] values, IEnumerable<string> rowDescriptors)
		{
			rows = new BindableCollection<RowItem<T>>();
			if (values == null)
			{
				throw new ArgumentNullException("values");
			}

			Initialize(values, rowDescriptors);
		}

		public BindableCollection<RowItem<T>> Rows
		{
			get { return rows; }
		}

		private void Initialize(T[,] values, IEnumerable<string> rowDescriptors)
		{
			inputValues = values;
			numberRows  = values.GetLength(0);
			numberCols  = values.GetLength(1);

			// Rows beyond the descriptor list are labelled with the Dash resource; for example, 3
			// rows with 2 descriptors give row 2 that label.
			var descriptors = rowDescriptors.ToList();
			var numberDescriptors = descriptors.Count;

			using (var atRows = new BindableCollectionAppender<RowItem<T>>(rows))
			{
				atRows.Clear();
				for (int i = 0; i < numberRows; i++)
				{
					var valuesRow = new T[numberCols];

					for (int j = 0; j < numberCols; j++)
					{
						valuesRow[j] = values[i, j];
					}

					var rowItem = new RowItem<T>(i, (i < numberDescriptors) ? descriptors[i] : Resources.Dash, valuesRow);
					rowItem.RowItemChanged += OnRowItemChanged;
					atRows.Add(rowItem);
				}
			}
		}

		/// <summary>
		/// Finds the changed row by the index in the event data and copies all its columns back
		/// into inputValues; events with other data types are ignored.
		/// </summary>
		private void OnRowItemChanged(object sender, EventArgs e)
		{
			var rowItem = e as RowItemChangedEventArgs;
			if (rowItem != null)
			{
				if (rowItem.Index <= numberRows)
				{
					if (rowItem.Index <= rows.Count)
					{
						var row = Rows[rowItem.Index];

						for (int i = 0; i < (numberCols); i++)
						{
							inputValues[rowItem.Index, i] = row.Values[i];
						}
					}
				}
			}
		}
	}
}
