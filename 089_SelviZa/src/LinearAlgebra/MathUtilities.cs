using System;
using SelviZa.Exceptions;

namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// Utility functions for dealing with math.
	/// </summary>
	public static class MathUtilities
	{
		#region Angles

		/// <summary>
		/// Convert radians to degrees.
		/// </summary>
		/// <param name="angle">Angle in radians</param>
		/// <returns>Angle converted to degrees</returns>
		public static double RadiansToDegrees(double angle) { return (angle * 180.0 / Math.PI); }

		/// <summary>
		/// Convert degrees to radians.
		/// </summary>
		/// <param name="angle">Angle in degrees</param>
		/// <returns>Angle converted to radians</returns>
		public static double DegreesToRadians(double angle) { return (angle * Math.PI / 180.0); }

		/// <summary>
		/// Bound an angle in radians to a range of -pi to pi.
		/// </summary>
		/// <param name="inValue">Angle in radians, should be within one or so of -pi to pi</param>
		/// <returns>An angle in radians that is equal to the input within two pi between -pi and pi </returns>
		public static double BoundRadians(double inValue) { return BoundRadians(inValue, -Math.PI, Math.PI); }

		/// <summary>
		/// Bound an angle in radians a certain range of values.
		/// Use BoundRadians(inValue) for just -pi to pi.
		/// </summary>
		/// <param name="inValue">Angle in radians to be bounded.</param>
		/// <param name="minValue">The minimum value</param>
		/// <param name="maxValue">The maximum value</param>
		/// <returns>Bounded radians</returns>
		public static double BoundRadians(double inValue, double minValue, double maxValue)
		{
			while (inValue < minValue) inValue += 2.0 * Math.PI;
			while (inValue > maxValue) inValue -= 2.0 * Math.PI;
			// The result lands in [minValue, maxValue] only when that range spans at least 2 pi.
			// Each loop pass moves one full turn, so the cost grows with how many turns the input
			// is away. Example: 4.0 bounded to [-pi, pi] becomes 4.0 - 2 pi, about -2.283. NaN
			// fails both loop tests and is returned as is.
			return inValue;
		}

		#endregion

		#region Vaues within range

		/// <summary>
		/// Restrict the value to the range defined by minValue and maxValue.
		/// </summary>
		/// <typeparam name="T">T</typeparam>
		/// <param name="inValue">Value to be bounded</param>
		/// <param name="minValue">Minimal value the value should hold</param>
		/// <param name="maxValue">Maximal value the value should hold</param>
		/// <returns>Bounded value</returns>
		public static T BoundValue<T>(T inValue, T minValue, T maxValue) where T : IComparable<T>
		{
			// Using <= and >= returns the bound itself when inValue ties with it. If minValue
			// exceeds maxValue, anything not above minValue returns minValue. Example:
			// BoundValue(5, 0, 3) gives 3, and BoundValue(-1, 0, 3) gives 0.
			if (inValue.CompareTo(minValue) <= 0) return minValue;
			if (inValue.CompareTo(maxValue) >= 0) return maxValue;
			return inValue;
		}

		/// <summary>
		/// Returns whether the value is in the range defined by minValue and maxValue.
		/// </summary>
		/// <typeparam name="T">T</typeparam>
		/// <param name="inValue">Value</param>
		/// <param name="minValue">Minimal value the value should hold</param>
		/// <param name="maxValue">Maximal value the value should hold</param>
		/// <returns>False when inValue &lt; minValue or inValue &gt; maxValue, otherwise true</returns>
		public static bool InRange<T>(T inValue, T minValue, T maxValue) where T : IComparable<T>
		{
			// Both bounds are inclusive. If minValue is greater than maxValue, every value is out
			// of range.
			if (inValue.CompareTo(minValue) < 0) return false;
			if (inValue.CompareTo(maxValue) > 0) return false;
			return true;
		}

		#endregion

		#region Randomize data

		/// <summary>
		/// Returns a random number between -magnitude and magnitude.
		/// </summary>
		/// <param name="randomNumber">The Instance of Random that is used</param>
		/// <param name="magnitude">The magnitude of the random number</param>
		/// <returns>A random number within [-magnitude, magnitude]</returns>
		public static double RandomWithinRange(Random randomNumber, double magnitude)
		{
			if (randomNumber == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			// NextDouble lies in [0, 1), so v lies in [-1, 1) and the result in [-magnitude,
			// magnitude). Example: 0.75 gives v = 0.5 and a result of magnitude / 2. A negative
			// magnitude mirrors the interval.
			double v = 2.0 * (randomNumber.NextDouble() - 0.5);
			return (magnitude * v);
		}

		#endregion

		/// <summary>
		/// Bound the value by zero on the low end.
		/// </summary>
		/// <param name="value">The value to be bound.</param>
		/// <returns>Zero if the value is not greater than zero, value otherwise</returns>
		public static double BoundByZero(double value)
		{
			// NaN fails value > 0.0 and so yields 0.0. -0.0 also yields 0.0.
			return (value > 0.0) ? value : 0.0;
		}

		/// <summary>
		/// Calculates the absolute value of both values and returns the maximum.
		/// </summary>
		/// <param name="value1">A value</param>
		/// <param name="value2">A value</param>
		/// <returns>The maximum of the absolute value of both values</returns>
		public static double MaxAbsoluteValue(double value1, double value2)
		{
			double abs1 = Math.Abs(value1);
			double abs2 = Math.Abs(value2);
			return Math.Max(abs1, abs2);
		}

		/// <summary>
		/// Calculates the absolute value of both values and returns the minimum.
		/// </summary>
		/// <param name="value1">A value</param>
		/// <param name="value2">A value</param>
		/// <returns>The minimum of the absolute value of both values</returns>
		public static double MinAbsoluteValue(double value1, double value2)
		{
			double abs1 = Math.Abs(value1);
			double abs2 = Math.Abs(value2);
			return Math.Min(abs1, abs2);
		}

		/// <summary>
		/// Returns whether the value is in the range defined by minValue and maxValue.
		/// </summary>
		/// <param name="inValue">Value</param>
		/// <param name="minValue">Minimal value the value should hold</param>
		/// <param name="maxValue">Maximal value the value should hold</param>
		/// <returns>False when inValue &lt; minValue or inValue &gt; maxValue, otherwise true</returns>
		public static bool InRange(double inValue, double minValue, double maxValue)
		{
			// Inclusive on both ends. A NaN input fails both comparisons and is reported in range.
			// If minValue > maxValue, no ordinary number is in range.
			if (inValue < minValue) return false;
			if (inValue > maxValue) return false;
			return true;
		}

		/// <summary>
		/// Returns if both ranges do overlap.
		/// </summary>
		/// <param name="min1">The minimum of the first range.</param>
		/// <param name="max1">The maximum of the first range.</param>
		/// <param name="min2">The minimum of the second range.</param>
		/// <param name="max2">The maximum of the second range.</param>
		/// <returns>True if both ranges do overlap.</returns>
		public static bool RangeOverlaps( double min1, double max1, double min2, double max2 )
		{
			// Endpoints that touch count as overlapping: [0,1] and [1,2] give true. Each range is
			// assumed to have its minimum no greater than its maximum.
			if (max1 < min2) return false;
			if (max2 < min1) return false;
			return true;
		}

		/// <summary>
		/// Returns if two values do differ by no more than a certain length.
		/// </summary>
		/// <remarks>This is an absolute test.  If you don't know why you are using this
		/// instead of <see cref="MathUtilities.EqualsWithinRelativeTolerance(double,double,double)"/> 
		/// then don't use this. </remarks>
		/// <param name="value1">The value1</param>
		/// <param name="value2">The value2</param>
		/// <param name="length">The length.</param>
		/// <returns>True when the absolute difference of both values is less or equal to length.</returns>
		public static bool EqualsWithinAbsoluteTolerance( double value1, double value2, double length )
		{
			// If the numbers are exactly the same, then tell return them
			// as equal, the rest of this is getting around numbers being
			// different by particularly little amounts.
			if (value1 == value2) return true;
			// The exact test above is what makes two equal infinities compare equal. Their
			// difference is NaN, which fails the <= test. A negative length leaves only exact
			// equality.
			double difference = Math.Abs(value1 - value2);
			if (difference <= length) return true;
			return false;
		}

		/// <summary>
		/// Returns if the difference of two values is less than the default tololerance.
		/// </summary>
		/// <param name="value1">The value1.</param>
		/// <param name="value2">The value2.</param>
		/// <returns>
		/// True when the absolute difference is less or equal than the default tolerance.
		/// </returns>
		/// <remarks>This wrapper above <see cref="MathUtilities.EqualsWithinAbsoluteTolerance(double,double,double)"/>
		/// is provided because it is what almost every case needs. As with the other method, this is an absolute test, but
		/// against the general default tolerance.  If you don't know why you are using this instead of
		/// <see cref="MathUtilities.EqualsWithinRelativeTolerance(double,double)"/> then don't use this. </remarks>
		public static bool EqualsWithinAbsoluteTolerance( double value1, double value2 )
		{
			return EqualsWithinAbsoluteTolerance(value1, value2, Tolerances.Length);
		}

		/// <summary>
		/// Compare two numbers, first for exact equality, then with a relative test.
		/// As values become larger the nubmer of digits the whole number part takes up takes 
		/// away from the accuracy that the extra decimal places can retain.  Therefore the
		/// allowed difference is scaled by the average magnitude of both values.
		/// </summary>
		/// <param name="value1">The value1</param>
		/// <param name="value2">The value2</param>
		/// <param name="epsilon">The desired relative accuracy</param>
		/// <returns>True when both values satisfy the relative tolerance constraint.</returns>
		/// <remarks>This is the desired test in almost all cases.  If you don't know
		/// why you need something else, using this method should be your default choice.</remarks>
		public static bool EqualsWithinRelativeTolerance( double value1, double value2, double epsilon )
		{
			// If the numbers are exactly the same, then tell return them
			// as equal, the rest of this is getting around numbers being
			// different by particularly little amounts.
			if (value1 == value2) return true;

			// Compute an average value for the normalizing factor based
			// upon the magnitude of both values.

			double absValues = Math.Abs(value1) + Math.Abs(value2);
			// d is the mean magnitude. Example: 1000 and 1000.5 with epsilon 1e-3 give d = 1000.25
			// and an allowed difference of about 1.0003, so delta 0.5 passes.
			double d = absValues * 0.5;
			// Find the difference and retrurn true if within the
			// epsilon.
			double delta = Math.Abs(value1 - value2);
			// Strict < means a zero epsilon accepts only exact equality. A nonzero value never
			// matches zero: with 0 and x, d is |x|/2 and delta is |x|, so it needs epsilon above
			// 2.
			if (delta < (epsilon * d)) return true;
			return false;
		}

		/// <summary>
		/// Compare two numbers, first for exact equality, then with a relative test with the default tolerance.
		/// As values become larger the nubmer of digits the whole number part takes up takes 
		/// away from the accuracy that the extra decimal places can retain.  Therefore the
		/// allowed difference is scaled by the average magnitude of both values.
		/// </summary>
		/// <param name="value1">The value1</param>
		/// <param name="value2">The value2</param>
		/// <returns>True when both values satisfy the default relative tolerance constraint.</returns>
		/// <remarks>This is currently only a convenience overload for
		/// <see cref="EqualsWithinRelativeTolerance(double,double,double)"/> for beter readability.
		/// </remarks>
		public static bool EqualsWithinRelativeTolerance(double value1, double value2)
		{
			return MathUtilities.EqualsWithinRelativeTolerance(value1, value2, Tolerances.Epsilon);
		}

		#region Random Numbers within a range

		/// <summary>
		/// Returns an array of random numbers within [-magnitude, magnitude].
		/// </summary>
		/// <param name="arraySize">Arrays to be initialized</param>
		/// <param name="randomNumber">The Instance of Random that is used</param>
		/// <param name="magnitude">The magnitude of the random number</param>
		/// <returns>Array of random numbers within [-magnitude, magnitude]</returns>
		public static double[] RandomWithinRange(int arraySize, Random randomNumber, double magnitude)
		{
			if (randomNumber == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			// An arraySize of zero gives an empty array. A negative size makes the array
			// allocation throw.
			double[] values = new double[arraySize];
			for (int i = 0; i < arraySize; i++)
				values[i] = RandomWithinRange(randomNumber, magnitude);
			return values;
		}

		/// <summary>
		/// Fills values with random numbers within [-magnitude, magnitude].
		/// </summary>
		/// <param name="values">The container</param>
		/// <param name="randomNumber">The Instance of Random that is used</param>
		/// <param name="magnitude">The magnitude of the random number</param>
		public static void RandomWithinRange(double[] values, Random randomNumber, double magnitude)
		{
			if (values == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (randomNumber == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Fills the array in place, drawing from randomNumber in index order. The same seeded
			// generator therefore reproduces the same contents.
			for (int i = 0; i < values.Length; i++)
				values[i] = RandomWithinRange(randomNumber, magnitude);
		}

		#endregion

		/// <summary>
		/// Calculates the absolute value of the given values array and returns the maximum.
		/// </summary>
		/// <param name="values">Values to be compared</param>
		/// <returns>The maximum of the absolute value of the given values array</returns>
		public static double MaxAbsoluteValue(double[] values)
		{
			if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// Starting at 0.0 makes an empty array return 0.0. Math.Max propagates NaN, so any NaN
			// element makes the result NaN.
			double retVal = 0.0;
			int valuesLength = values.Length;
			for (int i = 0; i < valuesLength; i++)
			{
				retVal = Math.Max(retVal, Math.Abs(values[i]));
			}
			return retVal;
		}

		/// <summary>
		/// Calculates the absolute value of the given values array and returns the minimum.
		/// </summary>
		/// <param name="values">Values to be compared</param>
		/// <returns>The minimum of the absolute value of the given values array</returns>
		public static double MinAbsoluteValue(double[] values)
		{
			if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// An empty array returns Double.MaxValue, not an error.
			double retVal = Double.MaxValue;
			int valuesLength = values.Length;
			for (int i = 0; i < valuesLength; i++)
			{
				retVal = Math.Min(retVal, Math.Abs(values[i]));
			}
			return retVal;
		}

		#region Compare Methods

		/// <summary>
		/// Compares two arrays.
		/// </summary>
		/// <param name="values1">Left hand side</param>
		/// <param name="values2">Right hand side</param>
		/// <returns>Minus one when values1 is smaller than values2, plus one when it is larger,
		/// zero when both are equal. A null reference is smaller than any array, a shorter array
		/// is smaller than a longer one, otherwise the first differing element decides.
		/// </returns>
		public static int Compare(double[] values1, double[] values2)
		{
			if (values1 == null)
			{
				if (values2 == null) return 0; // Equal since values1 and values2 are both null references
				return -1; // values1 is null while values2 is a reference to an instance
			}
			if (values2 == null) return 1; // values1 is reference to an instance while values2 is null

			int length1 = values1.Length;

			// Length decides before content, so {5} sorts before {0, 0}.
			if (length1 < values2.Length) return -1;
			if (length1 > values2.Length) return 1;

			for (int count = 0; count < length1; count++)
			{
				// A NaN element is neither smaller nor larger, so it is treated as equal to its
				// counterpart.
				if (values1[count] < values2[count]) return -1;
				if (values1[count] > values2[count]) return 1;
			}

			// values1 is equal to values2
			return 0;
		}

		#endregion

		#region Compare Vectors Within Tolerance, Absolute and Relative

		/// <summary>
		/// Compares the two given arrays if all the elements are within a certain constant tolerance "tolerance".
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <param name="tolerance">Constant Test tolerance</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinAbsoluteTolerance(double[] values1, double[] values2, double tolerance)
		{
			if (values1 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (values2 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			int arrayLength = values1.Length;
			// Different lengths give false, while a null array throws. Two empty arrays are equal.
			if (arrayLength != values2.Length) return false;
			for (int i = 0; i < arrayLength; i++)
			{
				double diff = Math.Abs(values1[i] - values2[i]);
				// There is no exact-equality shortcut here. A NaN difference, from NaN elements or
				// equal infinities, fails the > test and does not make the result false.
				if (diff > tolerance) return false;
			}
			return true;
		}

		/// <summary>
		/// Compares the two given arrays if all the elements are within a predefined test tolerance.
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinAbsoluteTolerance(double[] values1, double[] values2)
		{
			return EqualsWithinAbsoluteTolerance(values1, values2, Tolerances.Length);
		}

		/// <summary>
		/// Compares the two given arrays if all the elements are within a certain relative tolerance "epsilon".
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <param name="epsilon">Relative Test tolerance</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinRelativeTolerance(double[] values1, double[] values2, double epsilon)
		{
			if (values1 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (values2 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			int arrayLength = values1.Length;
			if (arrayLength != values2.Length) return false;
			// One tolerance is scaled by the largest magnitude over both arrays, not per element.
			// Small elements are judged against the large ones: {1000, 0.001} and {1000, 0.002}
			// with epsilon 1e-5 get tolerance 0.01 and compare equal. Arrays of only zeros get
			// tolerance 0, so only exact matches pass. The bound is inclusive here, unlike the
			// strict scalar test.
			double max = Math.Max(MaxAbsoluteValue(values1), MaxAbsoluteValue(values2));
			double relTol = max * epsilon;
			return EqualsWithinAbsoluteTolerance(values1, values2, relTol);
		}

		/// <summary>
		/// Compares the two given arrays if all the elements are within a predefined test tolerance.
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinRelativeTolerance(double[] values1, double[] values2)
		{
			return EqualsWithinRelativeTolerance(values1, values2, Tolerances.Epsilon);
		}
		#endregion

		#region float

		/// <summary>
		/// Bound the value by zero on the low end.
		/// </summary>
		/// <param name="value">The value to be bound.</param>
		/// <returns>Zero if the value is less than zero, value otherwise</returns>
		public static float BoundByZero(float value)
		{
			// NaN fails the <= test and is returned unchanged, unlike the double overload.
			return (value <= 0.0f) ? 0.0f : value;
		}

		/// <summary>
		/// Calculates the absolute value of both values and returns the maximum.
		/// </summary>
		/// <param name="value1">A value</param>
		/// <param name="value2">A value</param>
		/// <returns>The maximum of the absolute value of both values</returns>
		public static float MaxAbsoluteValue(float value1, float value2)
		{
			float abs1 = Math.Abs(value1);
			float abs2 = Math.Abs(value2);
			return Math.Max(abs1, abs2);
		}

		/// <summary>
		/// Calculates the absolute value of both values and returns the minimum.
		/// </summary>
		/// <param name="value1">A value</param>
		/// <param name="value2">A value</param>
		/// <returns>The minimum of the absolute value of both values</returns>
		public static float MinAbsoluteValue(float value1, float value2)
		{
			float abs1 = Math.Abs(value1);
			float abs2 = Math.Abs(value2);
			return Math.Min(abs1, abs2);
		}

		/// <summary>
		/// Returns whether the value is in the range defined by minValue and maxValue.
		/// </summary>
		/// <param name="inValue">Value</param>
		/// <param name="minValue">Minimal value the value should hold</param>
		/// <param name="maxValue">Maximal value the value should hold</param>
		/// <returns>False when inValue &lt; minValue or inValue &gt; maxValue, otherwise true</returns>
		public static bool InRange(float inValue, float minValue, float maxValue)
		{
			if (inValue < minValue) return false;
			if (inValue > maxValue) return false;
			return true;
		}

		/// <summary>
		/// Returns if two numbers differ by no more than a certain length.
		/// </summary>
		/// <remarks>This is an absolute test.  If you don't know why you are using this
		/// instead of <see cref="MathUtilities.EqualsWithinRelativeTolerance(float,float,float)"/>
		/// then don't use this. </remarks>
		/// <param name="value1">The value1</param>
		/// <param name="value2">The value2</param>
		/// <param name="length">The length.</param>
		/// <returns>True when the absolute difference of both values is less or equal to length.</returns>
		public static bool EqualsWithinAbsoluteTolerance(float value1, float value2, float length)
		{
			// If the numbers are exactly the same, then tell return them
			// as equal, the rest of this is getting around numbers being
			// different by particularly little amounts.
			if (value1 == value2) return true;
			float difference = Math.Abs((value1 - value2));
			if (difference <= length) return true;
			return false;
		}

		/// <summary>
		/// Returns if the difference of two values is less than the default tololerance.
		/// </summary>
		/// <param name="value1">The value1.</param>
		/// <param name="value2">The value2.</param>
		/// <returns>
		/// True when the absolute difference is less or equal than the default tolerance.
		/// </returns>
		/// <remarks>This wrapper above <see cref="MathUtilities.EqualsWithinAbsoluteTolerance(float,float,float)"/>
		/// is provided because it is what almost every case needs. As with the other method, this is an absolute test, but
		/// against the general default tolerance.  If you don't know why you are using this instead of
		/// <see cref="MathUtilities.EqualsWithinRelativeTolerance(float,float)"/> then don't use this. </remarks>
		public static bool EqualsWithinAbsoluteTolerance(float value1, float value2)
		{
			// The double tolerance is narrowed to float, so the bound may differ slightly from the
			// double overload.
			return EqualsWithinAbsoluteTolerance(value1, value2, (float) Tolerances.Length);
		}

		/// <summary>
		/// Compare two numbers, first for exact equality, then with a relative test.
		/// As floats become larger the number of digits the whole number part takes up takes 
		/// away from the accuracy that the extra decimal places can retain.  Therefore the
		/// allowed difference is scaled by the average magnitude of both values.
		/// </summary>
		/// <param name="value1">The value1</param>
		/// <param name="value2">The value2</param>
		/// <param name="epsilon">The desired relative accuracy</param>
		/// <returns>True when both values satisfy the relative tolerance constraint.</returns>
		/// <remarks>This is the desired test in almost all cases.  If you don't know
		/// why you need something else, using this method should be your default choice.</remarks>
		public static bool EqualsWithinRelativeTolerance(float value1, float value2, float epsilon)
		{
			// If the numbers are exactly the same, then tell return them
			// as equal, the rest of this is getting around numbers being
			// different by particularly little amounts.
			if (value1 == value2) return true;

			// Compute an average value for the normalizing factor based
			// upon the magnitude of both values.

			float absValues = Math.Abs(value1) + Math.Abs(value2);
			// Same mean-magnitude scaling as the double overload, with the arithmetic done in
			// float.
			float d = absValues * 0.5f;
			// Find the difference and return true if within the
			// epsilon.
			float delta = Math.Abs(value1 - value2);
			// Strict < again, so a nonzero value never matches zero.
			if (delta < (epsilon * d)) return true;
			return false;
		}

		/// <summary>
		/// Compare two numbers, first for exact equality, then with a relative test with the default tolerance.
		/// As floats become larger the number of digits the whole number part takes up takes 
		/// away from the accuracy that the extra decimal places can retain.  Therefore the
		/// allowed difference is scaled by the average magnitude of both values.
		/// </summary>
		/// <param name="value1">The value1</param>
		/// <param name="value2">The value2</param>
		/// <returns>True when both values satisfy the default relative tolerance constraint.</returns>
		/// <remarks>This is currently only a convenience overload for
		/// <see cref="EqualsWithinRelativeTolerance(float,float,float)"/> for beter readability.
		/// </remarks>
		public static bool EqualsWithinRelativeTolerance(float value1, float value2)
		{
			return MathUtilities.EqualsWithinRelativeTolerance(value1, value2, Tolerances.EpsilonFloat);
		}

		#region Random Numbers within a range

		/// <summary>
		/// Returns an array of random numbers within [-range, range].
		/// </summary>
		/// <param name="arraySize">Arrays to be initialized</param>
		/// <param name="randomNumber">The Instance of Random that is used</param>
		/// <param name="range">The range of the random number</param>
		/// <returns>Array of random numbers within [-range, range]</returns>
		public static float[] RandomWithinRange(int arraySize, Random randomNumber, float range)
		{
			if (randomNumber == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			float[] values = new float[arraySize];
			for (int i = 0; i < arraySize; i++)
				values[i] = (float) RandomWithinRange(randomNumber, range);
			return values;
		}

		/// <summary>
		/// Fills values with random numbers within [-range, range].
		/// </summary>
		/// <param name="values">The container</param>
		/// <param name="randomNumber">The Instance of Random that is used</param>
		/// <param name="range">The range of the random number</param>
		public static void RandomWithinRange(float[] values, Random randomNumber, float range)
		{
			if (values == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (randomNumber == null)
				throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			for (int i = 0; i < values.Length; i++)
				values[i] = (float) RandomWithinRange(randomNumber, range);
		}

		#endregion

		/// <summary>
		/// Calculates the absolute value of the given values array and returns the maximum.
		/// </summary>
		/// <param name="values">Values to be compared</param>
		/// <returns>The maximum of the absolute value of the given values array</returns>
		public static float MaxAbsoluteValue(float[] values)
		{
			if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// An empty array returns 0.0f.
			float retVal = 0.0f;
			int valuesLength = values.Length;
			for (int i = 0; i < valuesLength; i++)
			{
				retVal = Math.Max(retVal, Math.Abs(values[i]));
			}
			return retVal;
		}

		/// <summary>
		/// Calculates the absolute value of the given values array and returns the minimum.
		/// </summary>
		/// <param name="values">Values to be compared</param>
		/// <returns>The minimum of the absolute value of the given values array</returns>
		public static float MinAbsoluteValue(float[] values)
		{
			if (values == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// An empty array returns Single.MaxValue.
			float retVal = Single.MaxValue;
			int valuesLength = values.Length;
			for (int i = 0; i < valuesLength; i++)
			{
				retVal = Math.Min(retVal, Math.Abs(values[i]));
			}
			return retVal;
		}

		#region Compare Methods

		/// <summary>
		/// Compares two arrays.
		/// </summary>
		/// <param name="values1">Left hand side</param>
		/// <param name="values2">Right hand side</param>
		/// <returns>Minus one when values1 is smaller than values2, plus one when it is larger,
		/// zero when both are equal. A null reference is smaller than any array, a shorter array
		/// is smaller than a longer one, otherwise the first differing element decides.
		/// </returns>
		public static int Compare(float[] values1, float[] values2)
		{
			if (values1 == null)
			{
				if (values2 == null) return 0; // Equal since values1 and values2 are both null references
				return -1; // values1 is null while values2 is a reference to an instance
			}
			if (values2 == null) return 1; // values1 is reference to an instance while values2 is null

			int length1 = values1.Length;

			if (length1 < values2.Length) return -1;
			if (length1 > values2.Length) return 1;

			for (int count = 0; count < length1; count++)
			{
				if (values1[count] < values2[count]) return -1;
				if (values1[count] > values2[count]) return 1;
			}

			// values1 is equal to values2
			return 0;
		}

		#endregion

		#region Compare Vectors Within Tolerance, Absolute and Relative

		/// <summary>
		/// Compares the two given arrays if all the elements are within a certain constant tolerance "tolerance".
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <param name="tolerance">Constant Test tolerance</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinAbsoluteTolerance(float[] values1, float[] values2, float tolerance)
		{
			if (values1 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (values2 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			int arrayLength = values1.Length;
			if (arrayLength != values2.Length) return false;
			for (int i = 0; i < arrayLength; i++)
			{
				float diff = Math.Abs(values1[i] - values2[i]);
				if (diff > tolerance) return false;
			}
			return true;
		}

		/// <summary>
		/// Compares the two given arrays if all the elements are within a predefined test tolerance.
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinAbsoluteTolerance(float[] values1, float[] values2)
		{
			return EqualsWithinAbsoluteTolerance(values1, values2, (float) Tolerances.Length);
		}

		/// <summary>
		/// Compares the two given arrays if all the elements are within a certain relative tolerance "epsilon".
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <param name="epsilon">Relative Test tolerance</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinRelativeTolerance(float[] values1, float[] values2, float epsilon)
		{
			if (values1 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			if (values2 == null) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			int arrayLength = values1.Length;
			if (arrayLength != values2.Length) return false;
			// Same whole-array scaling as the double overload, with the arithmetic done in float.
			float max = Math.Max(MaxAbsoluteValue(values1), MaxAbsoluteValue(values2));
			float relTol = max * epsilon;
			return EqualsWithinAbsoluteTolerance(values1, values2, relTol);
		}

		/// <summary>
		/// Compares the two given arrays if all the elements are within a predefined test tolerance.
		/// </summary>
		/// <param name="values1">Array to be compared</param>
		/// <param name="values2">Array to be compared</param>
		/// <returns>True, if all the elements are within the test tolerance</returns>
		public static bool EqualsWithinRelativeTolerance(float[] values1, float[] values2)
		{
			return EqualsWithinRelativeTolerance(values1, values2, Tolerances.EpsilonFloat);
		}
		#endregion

		#endregion

		#region int

		/// <summary>
		/// Bound the value by zero on the low end.
		/// </summary>
		/// <param name="value">The value to be bound.</param>
		/// <returns>Zero if the value is less than zero, value otherwise</returns>
		public static int BoundByZero(int value)
		{
			// Zero and every negative value give 0.
			return (value <= 0) ? 0 : value;
		}

		/// <summary>
		/// Calculates the absolute value of both values and returns the maximum.
		/// </summary>
		/// <param name="value1">A value</param>
		/// <param name="value2">A value</param>
		/// <returns>The maximum of the absolute value of both values</returns>
		public static int MaxAbsoluteValue(int value1, int value2)
		{
			// Math.Abs throws OverflowException for int.MinValue, so neither argument may be
			// int.MinValue.
			int abs1 = Math.Abs(value1);
			int abs2 = Math.Abs(value2);
			return Math.Max(abs1, abs2);
		}

		/// <summary>
		/// Calculates the absolute value of both values and returns the minimum.
		/// </summary>
		/// <param name="value1">A value</param>
		/// <param name="value2">A value</param>
		/// <returns>The minimum of the absolute value of both values</returns>
		public static int MinAbsoluteValue(int value1, int value2)
		{
			// Math.Abs throws OverflowException for int.MinValue here as well.
			int abs1 = Math.Abs(value1);
			int abs2 = Math.Abs(value2);
			return Math.Min(abs1, abs2);
		}

		/// <summary>
		/// Returns whether the value is in the range defined by minValue and maxValue.
		/// </summary>
		/// <param name="inValue">Value</param>
		/// <param name="minValue">Minimal value the value should hold</param>
		/// <param name="maxValue">Maximal value the value should hold</param>
		/// <returns>False when inValue &lt; minValue or inValue &gt; maxValue, otherwise true</returns>
		public static bool InRange(int inValue, int minValue, int maxValue)
		{
			if (inValue < minValue) return false;
			if (inValue > maxValue) return false;
			return true;
		}

		#endregion
	}
}
