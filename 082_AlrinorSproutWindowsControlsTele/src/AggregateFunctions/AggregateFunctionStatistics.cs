/*
 * Supplies max, min, average and sum aggregates for Telerik grid groups that ignore NaN values.
 * Each public generic method projects the items through the selector into doubles and hands them
 * to a private overload, which filters out NaN and returns NaN when nothing is left. The four
 * function classes point Telerik's EnumerableSelectorAggregateFunction at these methods by method
 * name and declaring type.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.AggregateFunctions
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using global::Telerik.Windows.Data;

	internal static class AggregateFunctionStatistics
	{
		/// <summary>
		/// A null source yields NaN instead of throwing. Example: selected values {1, NaN, 3} reach
		/// the private overload, which averages {1, 3} to 2.
		/// </summary>
		public static object AverageNaNAware<TSource>(IEnumerable<TSource> source, Func<TSource, double> selector)
		{
			return source == null ? double.NaN : AverageNaNAware(source.Select(i => Convert.ToDouble(selector(i))));
		}

		public static object MaxNaNAware<TSource>(IEnumerable<TSource> source, Func<TSource, double> selector)
		{
			return source == null ? double.NaN : MaxNaNAware(source.Select(i => Convert.ToDouble(selector(i))));
		}

		public static object MinNaNAware<TSource>(IEnumerable<TSource> source, Func<TSource, double> selector)
		{
			return source == null ? double.NaN : MinNaNAware(source.Select(i => Convert.ToDouble(selector(i))));
		}

		public static object SumNaNAware<TSource>(IEnumerable<TSource> source, Func<TSource, double> selector)
		{
			return source == null ? double.NaN : SumNaNAware(source.Select(i => Convert.ToDouble(selector(i))));
		}

		/// <summary>
		/// Filtering first keeps a single NaN from turning the whole result into NaN. The list is
		/// materialized so that Count can test for emptiness without enumerating twice. Empty or
		/// all-NaN input returns NaN, e.g. {NaN} gives NaN, where Enumerable.Average would throw on
		/// an empty sequence.
		/// </summary>
		private static double AverageNaNAware(IEnumerable<double> values)
		{
			var summandArray = values.Where(v => !double.IsNaN(v)).ToList();
			return summandArray.Count != 0 ? summandArray.Average() : double.NaN;
		}

		/// <summary>
		/// Example: {2, NaN, 5} gives 5. An empty or all-NaN group gives NaN.
		/// </summary>
		private static double MaxNaNAware(IEnumerable<double> values)
		{
			var summandArray = values.Where(v => !double.IsNaN(v)).ToList();
			return summandArray.Count != 0 ? summandArray.Max() : double.NaN;
		}

		private static double MinNaNAware(IEnumerable<double> values)
		{
			var summandArray = values.Where(v => !double.IsNaN(v)).ToList();
			return summandArray.Count != 0 ? summandArray.Min() : double.NaN;
		}

		/// <summary>
		/// An empty or all-NaN group sums to NaN rather than 0.
		/// </summary>
		private static double SumNaNAware(IEnumerable<double> values)
		{
			var summandArray = values.Where(v => !double.IsNaN(v)).ToList();
			return summandArray.Count != 0 ? summandArray.Sum() : double.NaN;
		}
	}

	/// <summary>
	/// AggregateMethodName must match the name of a public static method in
	/// AggregateFunctionStatistics exactly, because the method is found by name. Renaming one side
	/// without the other breaks the aggregate.
	/// </summary>
	public class MaxNaNAwareFunction : EnumerableSelectorAggregateFunction
	{
		protected override string AggregateMethodName
		{
			get
			{
				return "MaxNaNAware";
			}
		}

		protected override Type ExtensionMethodsType
		{
			get
			{
				return typeof(AggregateFunctionStatistics);
			}
		}
	}

	public class MinNaNAwareFunction : EnumerableSelectorAggregateFunction
	{
		protected override string AggregateMethodName
		{
			get
			{
				return "MinNaNAware";
			}
		}

		protected override Type ExtensionMethodsType
		{
			get
			{
				return typeof(AggregateFunctionStatistics);
			}
		}
	}

	public class AverageNaNAwareFunction : EnumerableSelectorAggregateFunction
	{
		protected override string AggregateMethodName
		{
			get
			{
				return "AverageNaNAware";
			}
		}

		protected override Type ExtensionMethodsType
		{
			get
			{
				return typeof(AggregateFunctionStatistics);
			}
		}
	}

	public class SumNaNAwareFunction : EnumerableSelectorAggregateFunction
	{
		protected override string AggregateMethodName
		{
			get
			{
				return "SumNaNAware";
			}
		}

		protected override Type ExtensionMethodsType
		{
			get
			{
				return typeof(AggregateFunctionStatistics);
			}
		}
	}
}
