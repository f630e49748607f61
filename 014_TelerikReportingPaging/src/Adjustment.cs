/*
 * Describes a pending move for a paging element: an offset on each axis plus optional vertical and
 * horizontal page-break states, each with its own state offset. ApplyTo copies this onto an
 * element; an Undefined state leaves the element's state untouched. Equality compares offsets with
 * RoundedFloat tolerance and states exactly, and the operators route through object.Equals.
 */
using System;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
	/// <summary>
	/// A class container for describing counterfactual elements measure.
	/// </summary>
	internal class Adjustment
	{
		#region Constructor.

		public Adjustment()
		{
			this.OffsetX = 0;
			this.OffsetY = 0;
			this.VerticalStateOffset = 0;
			this.HorizontalStateOffset = 0;
			this.VerticalState = VerticalState.Undefined;
			this.HorizontalState = HorizontalState.Undefined;
		}

		#endregion

        #region Fileds and Properties.

		public double OffsetX { get; set; }
		public double OffsetY { get; set; }

		public double VerticalStateOffset { get; set; }
		public double HorizontalStateOffset { get; set; }

		public VerticalState VerticalState { get; set; }
		public HorizontalState HorizontalState { get; set; }
		
		#endregion

		/// <summary>
		/// States are set before the offset is applied. When the vertical state becomes
		/// MoveToTopOfNextPage and the composition's CurrentVertPosition is 0 within rounding, the
		/// element's top is recorded relative to CurrentTop first. For example, AbsoluteTop 740
		/// with CurrentTop 700 records 40. Because the offset comes last, the recorded value uses
		/// the top from before the move.
		/// </summary>
		public void ApplyTo(PagingElementBase element)
		{
			if (VerticalState.Undefined != VerticalState)
			{
				element.VerticalState = VerticalState;
				element.VerticalStateOffset = VerticalStateOffset;

				if (element.VerticalState == VerticalState.MoveToTopOfNextPage)
				{
					var c = element.Composition;
					if (RoundedFloat.AreEqual(c.CurrentVertPosition, 0))
					{
						c.CurrentVertPosition = element.AbsoluteTop - c.CurrentTop;
					}
				}
			}
			// Horizontal states need no composition bookkeeping.
			if (HorizontalState.Undefined != HorizontalState)
			{
				element.HorizontalState = HorizontalState;
				element.HorizontalStateOffset = HorizontalStateOffset;
			}
			
			element.Offset(OffsetX, OffsetY);
		}

		#region Overrides.

		/// <summary>
		/// Null or an object of another type is never equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			var arg = obj as Adjustment;
			if (null == arg)
			{
				return false;
			}
			return
				RoundedFloat.AreEqual(this.OffsetX, arg.OffsetX) &&
				RoundedFloat.AreEqual(this.OffsetY, arg.OffsetY) &&
				this.VerticalState == arg.VerticalState &&
				RoundedFloat.AreEqual(this.VerticalStateOffset, arg.VerticalStateOffset) &&
				this.HorizontalState == arg.HorizontalState &&
				RoundedFloat.AreEqual(this.HorizontalStateOffset, arg.HorizontalStateOffset);
		}

		public override int GetHashCode()
		{
			int hash = 17;
			hash = hash * 23 + this.OffsetX.GetHashCode();
			hash = hash * 23 + this.OffsetY.GetHashCode();
			hash = hash * 23 + this.HorizontalState.GetHashCode();
			hash = hash * 23 + this.VerticalStateOffset.GetHashCode();
			hash = hash * 23 + this.HorizontalStateOffset.GetHashCode();
			hash = hash * 23 + this.VerticalStateOffset.GetHashCode();
			return hash;
		}

		public override string ToString()
		{
			return string.Format("Adjustment: OffsetX={0} HS={1} HSO={2} -- OffsetY={3} VS={4} VSO={5}",
				this.OffsetX, this.HorizontalState, this.HorizontalStateOffset,
				this.OffsetY, this.VerticalState, this.VerticalStateOffset);
		}

		/// <summary>
		/// object.Equals treats two nulls as equal and one null as unequal; otherwise it calls
		/// a1.Equals.
		/// </summary>
		public static bool operator ==(Adjustment a1, Adjustment a2)
		{
			return object.Equals(a1, a2);
		}

		public static bool operator !=(Adjustment a1, Adjustment a2)
		{
			return !(a1 == a2);
		}

		#endregion
	}
}
