namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels
{
	using System.Collections.Generic;
	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Utility;

	/// <summary>
	/// Provides an implementation of <see cref="IComparer{CoordinateConversionItemViewModel}"/> based on <see cref="TechnicalPointByRoleComparer"/> and the names of the technical points.
	/// </summary>
	internal sealed class CoordinateConversionItemComparer : IComparer<IBaseViewModel>
	{
		/// <summary>
		/// Names are compared naturally first, so a shorter digit run sorts before a longer one;
		/// the role, category and time stamp only break ties between equal names.
		/// </summary>
		public int Compare(CoordinateConversionItemViewModel x, CoordinateConversionItemViewModel y)
		{
			var result = StringUtils.CompareNatural(x.Name, y.Name);
			return result != 0 ? result : CompareInternal(x, y);
		}

		/// <summary>
		/// Casts without a type check, so any item that is not a CoordinateConversionItemViewModel
		/// throws InvalidCastException during sorting.
		/// </summary>
		public int Compare(IBaseViewModel x, IBaseViewModel y)
		{
			return this.Compare((CoordinateConversionItemViewModel)x, (CoordinateConversionItemViewModel)y);
		}

		/// <summary>
		/// Compares two coordinate conversion items. If both items have a technical point, the points are compared
		/// with <see cref="TechnicalPointByRoleComparer"/>; otherwise the items are compared based on the <see cref="PointRole"/>
		/// category and the time stamp.
		/// </summary>
		/// <param name="x">The first item.</param>
		/// <param name="y">The second item.</param>
		/// <returns>
		/// The return values indicate whether the <paramref name="x"/> or <paramref name="y"/> item
		/// should precede the other in the sort order:
		/// <list type="table">
		///		<listheader>
		///			<term>Return Value</term>
		///			<description>Description</description>
		///		</listheader>
		///		<item>
		///			<term>-1</term>
		///			<description><paramref name="x"/> precedes <paramref name="y"/>.</description>
		///		</item>
		///	    <item>
		///			<term>0</term>
		///			<description><paramref name="x"/> and <paramref name="y"/> are equivalent.</description>
		///		</item>
		///	    <item>
		///			<term>1</term>
		///			<description><paramref name="x"/> follows <paramref name="y"/>.</description>
		///		</item>
		/// </list>
		/// In case the time stamps of <paramref name="x"/> and <paramref name="y"/> are equal, the roles are compared
		/// with <see cref="PointRoleComparer"/> in inverted order as last resort.
		/// </returns>
		internal static int CompareInternal(CoordinateConversionItemViewModel x, CoordinateConversionItemViewModel y)
		{
			// The technical point comparer is used only when both items carry a point; if either
			// lacks one, both fall through to category and time.
			var point1 = x.TechnicalPoint;
			if (point1 != null)
			{
				var point2 = y.TechnicalPoint;
				if (point2 != null)
				{
					return TechnicalPointByRoleComparer.Instance.Compare(point1, point2);
				}
			}

			// The operands are swapped, so a higher category sorts first.
			var result = y.Role.Category().CompareTo(x.Role.Category());
			if (result != 0)
			{
				return result;
			}

			// Swapped as well, so within one category the newest time stamp comes first.
			result = y.DateTime.CompareTo(x.DateTime);
			if (result != 0)
			{
				return result;
			}

			// Last tie-breaker, again with y before x, which inverts the role comparer's order.
			return PointRoleComparer.Instance.Compare(y.Role, x.Role);
		}
	}
}
