namespace Alrinor.Sprout.Media;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Extensions;

/// <summary>
/// <c>ColorRamp</c>
/// A collection of color ramp items. A color ramp should be specified in the
/// normalized range of 0 to 1
/// </summary>
[Serializable] public sealed partial class ColorRamp : IReadOnlyList<ColorRampItem>, IEquatable<ColorRamp>
{
	[DataMember (Name = "i")] private readonly List <ColorRampItem> items;
	[DataMember (Name = "n")] private string name;

	public ColorRamp (IEnumerable <ColorRampItem>items)
	{
		if (items == null)
		{
			throw new ArgumentNullException (Strings.ErrorItemsNull);
		}

		// Every lookup uses a binary search on Position, so the list must be sorted from the
		// start; OrderBy is stable, so stops at equal positions keep their input order.
		this.items = items.OrderBy (item => item.Position)
		                  .ToList ();
	}

	public ColorRamp (string name, IEnumerable <ColorRampItem>items) : this (items)
	{
		if (name == null)
		{
			throw new ArgumentNullException (Strings.ErrorNameNull);
		}

		this.name = name;
	}

	/// <summary>
	/// <c>Count</c>
	/// The number of elements in the collection
	/// </summary>
	public int Count => items.Count;

	/// <summary>
	/// <c>Min</c>
	/// The smallest value on the color ramp axis
	/// </summary>
	public double Min => items.Count > 0 ? items.Front ()
	                                            .Position : double.NaN;

	/// <summary>
	/// <c>Max</c>
	/// The largest value on the color ramp axis
	/// </summary>
	public double Max => items.Count > 0 ? items.Back ()
	                                            .Position : double.NaN;

	/// <summary>
	/// <c>Name</c>
	/// The name of the color ramp
	/// </summary>
	public string Name
	{
		get => name;

		set => name = value;
	}

	/// <summary>
	/// <c>Range</c>
	/// The difference between the largest and smallest values on the color ramp
	/// </summary>
	public double Range => items.Count > 0 ? items.Back ()
	                                              .Position - items.Front ()
	                                                               .Position : double.NaN;

	public ColorRampItem this [int index]
	{
		get => items [index];
		set
		{
			// Checked first so a bad index does not remove anything before failing.
			if (index < 0 || index >= items.Count)
			{
				throw new IndexOutOfRangeException ();
			}
			// The replacement may sort to a different place, so it is removed and reinserted by
			// position rather than written into the same slot.
			items.RemoveAt (index);
			Add (value);
		}
	}

	/// <summary>
	/// <c>CreateNormalized</c>
	/// Creates a new normalized colorramp from non-normalized color
	/// stops, normalizing each color stop in the collection.
	/// </summary>
	public static ColorRamp CreateNormalized (ColorRamp colorRamp)
	{
		if (colorRamp == null)
		{
			throw new ArgumentNullException ("colorRamp");
		}

		double offset = colorRamp.Min;
		ColorRamp newRamp = new ColorRamp ();
		newRamp.Name = colorRamp.Name;
		// Preallocates so the copy loop does not grow the list.
		newRamp.items.Capacity = colorRamp.Count;

		double range = colorRamp.Range;
		for (int i = 0; i < colorRamp.Count; i++)
		{
			ColorRampItem item = colorRamp [i];
			// Shifts the first stop to 0 and the last to 1: stops at 10, 20 and 30 become 0, 0.5
			// and 1. With a single stop, or all stops at one position, the range is zero and the
			// division gives NaN.
			item.Position = (item.Position - offset) / range;
			// Items are appended straight to the list because the source is already sorted and
			// normalizing keeps the order.
			newRamp.items.Add (item);
		}

		return newRamp;
	}

	/// <summary>
	/// <c>Discrete</c>
	/// Computes a discrete color ramp entry corresponding to the
	/// passed in value based on the passed in scale and offset values.
	/// </summary>
	public static Color Discrete (IReadOnlyList <ColorRampItem>colorRamp, double colorRampScale, double colorRampOffset,
		double value, double valueScale, double valueOffset)
	{
		if (colorRamp == null)
		{
			throw new ArgumentNullException ("colorRamp");
		}
		return colorRamp [GetColorIndex (colorRamp, colorRampScale, colorRampOffset, value, valueScale,
			valueOffset)].Color;
	}

	/// <summary>
	/// <c>GetColor</c>
	/// Computes a color ramp entry corresponding to the passed in value based
	/// on the passed in scale and offset parameters and the type of color distribution to use
	/// </summary>
	public static Color GetColor (IReadOnlyList <ColorRampItem>colorRamp, double colorRampScale, double colorRampOffset,
		ColorDistributionKind distributionKind, double value, double valueScale, double valueOffset)
	{
		if (distributionKind == ColorDistributionKind.Discrete)
		{
			return Discrete (colorRamp, colorRampScale, colorRampOffset, value, valueScale, valueOffset);
		}
		return Interpolate (colorRamp, colorRampScale, colorRampOffset, value, valueScale, valueOffset);
	}

	/// <summary>
	/// <c>GetColorIndex</c>
	/// Computes the color index of the item that is closest to the passed in value
	/// based on the passed in scale and offset values. If the passed in value is outside
	/// the color ramp range, either the color ramp min or max is returned.
	/// </summary>
	public static int GetColorIndex (IReadOnlyList <ColorRampItem>colorRamp, double colorRampScale,
		double colorRampOffset, double value, double valueScale, double valueOffset)
	{
		if (colorRamp == null)
		{
			throw new ArgumentNullException ("colorRamp");
		}
		// Maps the value into ramp space: with valueOffset 10, valueScale 2, colorRampScale 1 and
		// colorRampOffset 0, a value of 14 lands at position 2.
		double position = ((value - valueOffset) / valueScale) * colorRampScale + colorRampOffset;
		// LowerBound gives the first stop whose Position is not below the position; past the last
		// stop that index equals Count, so the Math.Min keeps it on the last stop. On an empty
		// ramp the result is -1 and the caller's indexer throws.
		return Math.Min (colorRamp.LowerBound (item => item.Position, position), colorRamp.Count - 1); // clamp
	}

	/// <summary>
	/// <c>Interpolate</c>
	/// Computes a color ramp entry corresponding to the passed in value based
	/// on the passed in scale and offset parameters
	/// </summary>
	public static Color Interpolate (IReadOnlyList <ColorRampItem>colorRamp, double colorRampScale,
		double colorRampOffset, double value, double valueScale, double valueOffset)
	{
		if (colorRamp == null)
		{
			throw new ArgumentNullException ("colorRamp");
		}
		double position = ((value - valueOffset) / valueScale) * colorRampScale + colorRampOffset;
		// The position is already in ramp space, so it is passed with unit scale and zero offset
		// to avoid scaling it twice.
		int index = GetColorIndex (colorRamp, 1, 0, position, 1, 0);
		ColorRampItem item = colorRamp [index];

		// Interpolate between colors if the color index was greater than zero
		// and the position is less than the current color position
		Color color = item.Color;
		// At index 0 the position is at or below the first stop, so the first colour is used as
		// is; an exact hit on a stop also keeps that stop's colour.
		if (index > 0 && position < item.Position)
		{
			ColorRampItem lower = colorRamp [index - 1];
			// Fraction of the way from the lower stop to the upper one: lower at 0.2, upper at
			// 0.6, position 0.3 gives 0.25.
			double fraction = (position - lower.Position) / (item.Position - lower.Position);
			Color lowerColor = lower.Color;

			// Interpolate every byte seperately
			color.R = ( byte )(lowerColor.R + (color.R - lowerColor.R) * fraction);
			color.G = ( byte )(lowerColor.G + (color.G - lowerColor.G) * fraction);
			color.B = ( byte )(lowerColor.B + (color.B - lowerColor.B) * fraction);
		}
		return color;
	}

	/// <summary>
	/// Inserting at the lower bound keeps the list sorted; a new stop at an existing position goes
	/// before the stops already there.
	/// </summary>
	public void Add (ColorRampItem item) { items.Insert (items.LowerBound (i => i.Position, item.Position), item); }

	/// <summary>
	/// <c>AddRange</c>
	/// Adds a collection of ColorRampItems to the colar ramp
	/// </summary>
	/// <param name="newItems">The collection of ColorRampItems to add</param>
	public void AddRange (IEnumerable <ColorRampItem>newItems)
	{
		if (newItems == null)
		{
			throw new ArgumentNullException (Strings.ErrorColorRampItemsNull);
		}
		foreach (ColorRampItem currentItem in newItems) { Add (currentItem); }
	}

	/// <summary>
	/// <c>Clear</c>
	/// Removes all elements from the collection
	/// </summary>
	public void Clear () { items.Clear (); }

	/// <summary>
	/// <c>Discrete</c>
	/// Computes a discrete color ramp entry corresponding to the
	/// passed in value based on the passed in scale and offset values.
	/// </summary>
	public Color Discrete (double value, double valueScale, double valueOffset) =>
		Discrete (this, 1, 0, value, valueScale, valueOffset);

	/// <summary>
	/// Compares stops in order, which is well defined because both lists are kept sorted by
	/// position.
	/// </summary>
	public bool Equals (ColorRamp other) =>
		other != null && Count == other.Count && string.Equals (name, other.name) &&
		items.SequenceEqual (other.items);

	public override bool Equals (object obj) => Equals (obj as ColorRamp);

	/// <summary>
	/// <c>GetColor</c>
	/// Computes a color ramp entry corresponding to the passed in value based
	/// on the passed in scale and offset parameters and the type of color distribution to use
	/// </summary>
	public Color GetColor (ColorDistributionKind distributionKind, double value, double valueScale, double valueOffset) =>
		GetColor (this, 1, 0, distributionKind, value, valueScale, valueOffset);

	/// <summary>
	/// <c>GetColorIndex</c>
	/// Computes the color index of the item that is closest to the passed in value
	/// based on the passed in scale offset values. If the passed in value is outside
	/// the color ramp range, either the color ramp min or max is returned.
	/// </summary>
	public int GetColorIndex (double value, double valueScale, double valueOffset) =>
		GetColorIndex (this, 1, 0, value, valueScale, valueOffset);

	public override int GetHashCode()
	{
		// Count and the name's hash are combined, and 17 is used only when the name is null.
		int hashCode = (Count * 23 + name?.GetHashCode ()) ?? 17;
		// Folds in each item's hash in list order, matching the ordered comparison in Equals.
		return items.Aggregate (hashCode, (current, item) => current * 29 + item.GetHashCode ());
	}

	/// <summary>
	/// <c>Interpolate</c>
	/// Computes a color ramp entry corresponding to the passed in value based
	/// on the passed in scale and offset parameters
	/// </summary>
	public Color Interpolate (double value, double valueScale, double valueOffset) =>
		Interpolate (this, 1, 0, value, valueScale, valueOffset);

	/// <summary>
	/// <c>RemoveAt</c>
	/// Removes the element at the specified index
	/// </summary>
	public void RemoveAt (int index) { items.RemoveAt (index); }

	#region IReadOnlyList<ColorRampItem> Members

	IEnumerator <ColorRampItem>IEnumerable <ColorRampItem>.GetEnumerator() => items.GetEnumerator();

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();

	#endregion IReadOnlyList<ColorRampItem> Members
}
