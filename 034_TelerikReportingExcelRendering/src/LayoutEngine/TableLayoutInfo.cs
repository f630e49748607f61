using System;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.ExcelRendering.LayoutEngine
{
	/// <summary>
	/// Collects the table positions, merging positions that are closer than the given precision.
	/// </summary>
	internal class TableLayoutInfo
	{
		PositionList xPositions = new PositionList();
		PositionList yPositions = new PositionList();
		bool xSorted = false;
		bool ySorted = false;
        Telerik.Reporting.Drawing.UnitType workingUnit;
		float precision;

		/// <summary>
		/// Gets the working unit.
		/// </summary>
        internal Telerik.Reporting.Drawing.UnitType WorkingUnit
		{
			get { return this.workingUnit; }
		}

		/// <summary>
		/// Gets the precision.
		/// </summary>
		internal float Precision
		{
			get { return this.precision; }
		}

		/// <summary>
		/// Gets the X positions.
		/// NOTE: PositinList.Add doesn't preserve the order.
		/// </summary>
		public PositionList XPositions
		{
			// Sorts lazily on first read after an add; indexes taken before a later add can shift
			// once it re-sorts.
			get
			{
				if (!this.xSorted)
				{
					this.xPositions.Sort();
					this.xSorted = true;
				}

				return this.xPositions;
			}
		}

		/// <summary>
		/// Gets the Y positions.
		/// </summary>
		public PositionList YPositions
		{
			get
			{
				if (!this.ySorted)
				{
					this.yPositions.Sort();
					this.ySorted = true;
				}

				return this.yPositions;
			}
		}

		/// <summary>
		/// Initializes a new <see cref="TableLayoutInfo"/> instance.
		/// </summary>
        public TableLayoutInfo(Telerik.Reporting.Drawing.UnitType workingUnit, float precision)
        {
			this.workingUnit = workingUnit;
			this.precision = precision;
        }

        /// <summary>
        /// Adds an X position to the internal X positions collection.
        /// </summary>
        public void AddX(Telerik.Reporting.Drawing.Unit x)
        {
			// Converted to the working unit before comparison, so precision is always measured in
			// that unit.
			this.AddX(x.ChangeType(this.workingUnit).Value);
        }

		/// <summary>
		/// Adds an Y position to the internal Y positions collection.
		/// </summary>
		public void AddY(Telerik.Reporting.Drawing.Unit y)
		{
			this.AddY(y.ChangeType(this.workingUnit).Value);
		}

		/// <summary>
		/// Adds a horizontal position to the internal coordinates collection.
		/// </summary>
		public void AddX(float x)
		{
			// Cleared on every call, even when the value is dropped, so the next XPositions read
			// sorts again.
			this.xSorted = false;

			bool doAdd = true;

			// Linear scan over every stored position, so adding n positions costs O(n²); a value
			// within the precision of any existing one is dropped, so the first of a near pair
			// wins.
			foreach (float xPos in this.xPositions)
			{
				float newPosition = xPos;
				float delta = Math.Abs(newPosition - x);
				// Strict less-than: with precision 1, positions 10 and 11 are both kept, while 10
				// and 10.9 collapse to 10.
				if (delta < this.precision)
				{
					doAdd = false;
					break;
				}
			}


			if (doAdd)
			{
				this.xPositions.Add(x);
			}
		}

		/// <summary>
		/// Adds a vertical position to the internal coordinates collection.
		/// </summary>
		public void AddY(float y)
		{
			this.ySorted = false;

			bool doAdd = true;

			foreach (float yPos in this.yPositions)
			{
				float newPosition = yPos;
				float delta = Math.Abs(newPosition - y);
				if (delta < this.precision)
				{
					doAdd = false;
					break;
				}
			}

			if (doAdd)
			{
				this.yPositions.Add(y);
			}
		}

		/// <summary>
		/// Returns the index of a position in a position list.
		/// </summary>
		/// <param name="posList">Position list.</param>
		/// <param name="position">Position value.</param>
		/// <returns>Index of position value if found; the list count if not found; -1 if the list is empty.</returns>
		private int GetPositionIndex(PositionList posList, Telerik.Reporting.Drawing.Unit position)
		{
			int posIndex = -1;

			if (posList.Count > 0)
			{
				float posValue = position.ChangeType(this.workingUnit).Value;

				// Matching here uses greater-than, the opposite of AddX/AddY, so a value exactly
				// precision away from a stored one is found here although it would have been
				// stored separately; the lowest matching index wins.
				for (posIndex = 0; 
					posIndex < posList.Count &&  Math.Abs(posValue - posList[posIndex]) > this.precision; 
					posIndex++) ;
			}

			// Returns -1 for an empty list and posList.Count when nothing lies within precision;
			// callers must check both before indexing.
			return posIndex;
		}

		/// <summary>
		/// Gets the index of the row the specified vertical position.
		/// </summary>
		public int GetRowIndex(Telerik.Reporting.Drawing.Unit yPosition)
		{
			// Goes through YPositions so the list is sorted before indexing; reading the field
			// directly could return an index into unsorted data.
			int rowIndex = this.GetPositionIndex(this.YPositions, yPosition);

			return rowIndex;
		}

		/// <summary>
		/// Gets the index of the column containing the horizontal position.
		/// </summary>
		public int GetColIndex(Telerik.Reporting.Drawing.Unit xPosition)
		{
			return this.GetPositionIndex(this.XPositions, xPosition);
		}
	}
}
