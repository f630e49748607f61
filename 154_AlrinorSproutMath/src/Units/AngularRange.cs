/*
 * Represents an arc of angles running from a start angle to an end angle and answers containment
 * and overlap questions about it. The constructor rejects null or NaN ends and computes the span.
 * It stores the arc as one or two plain double segments, splitting it where the arc passes 2π so
 * that each segment stays ordered. Contains, Intersects and Intersection all work on those
 * segments and compare ends inclusively within MathPrecision tolerance. When tested against
 * another range, a range whose start equals its end, or whose span is near zero or 2π, counts as
 * containing it.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Math.Units
{
  public struct AngularRange: IRange<Angle>
  {
    private readonly double length;
    private readonly Angle end;
    private readonly Angle start;
    private readonly Range<double>[] segments;

    public AngularRange(Angle start, Angle end)
    {
      this.start = start ?? throw new ArgumentNullException(nameof(start));
      this.end = end ?? throw new ArgumentNullException(nameof(end));

      if (double.IsNaN(start.Value))
      {
        throw new NotSupportedException("Not supported range start value.");
      }

      if (double.IsNaN(end.Value))
      {
        throw new NotSupportedException("Not supported range end value.");
      }

      // The span comes from Angle subtraction, and the split test below adds it to the raw start
      // value rather than comparing start and end directly.
      length = (this.end - this.start).Value;

      // Example: start 3π/2 with a span of π gives 5π/2 > 2π, so the first segment is [3π/2, 2π]
      // and the second runs from 0 to 5π/2 as wrapped by MathUtil.WrapAngleTwoPi.
      if (this.start.Value + length > 2 * System.Math.PI)
      {
        segments = new[]
        {
          new Range<double>(this.start.Value, 2 * System.Math.PI),
          new Range<double>(0, MathUtil.WrapAngleTwoPi(this.start.Value+ length)),
        };
      }
      else
      {
        segments = new[]
        {
          new Range<double>(this.start.Value, this.end.Value),
        };
      }
    }

    public AngularRange(double start, double end): this(new Angle(start), new Angle(end))
    {
    }

    public Angle End => end;

    public bool IsClosed => start == end;

    public Angle Start => start;

    /// <summary>
    /// Builds a new range on each call, so minValue and maxValue must not be NaN or the constructor
    /// throws.
    /// </summary>
    public static bool Contains(double value, double minValue, double maxValue)
    {
      return new AngularRange(minValue, maxValue).Contains(new Angle(value));
    }

    public bool Contains(Angle value)
    {
      // A null angle is never contained; otherwise the angle only has to lie in one segment.
      return value != null && segments.Any(s => Contains(s, value.Value));
    }

    public bool Contains(IRange<Angle> range)
    {
      // Only another AngularRange can be contained, so any other IRange implementation yields
      // false.
      if (range is AngularRange other)
      {
        return this.Contains(other);
      }
      else
      {
        return false;
      }
    }

    public override bool Equals(object obj)
    {
      if (!(obj is AngularRange))
      {
        return false;
      }

      AngularRange other = (AngularRange)obj;
      return this.start.Equals(other.start)
              && this.end.Equals(other.end);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 17 * 29;
        hash = (hash + this.start.GetHashCode()) * 31;
        hash = hash + this.end.GetHashCode();
        return hash;
      }
    }

    public IRange<Angle> Intersection(IRange<Angle> range)
    {
      // Check whether there is any intersection
      if (range == null || !this.Intersects(range))
      {
        return null;
      }

      // If the entire range is contained
      if (this.Contains(range))
      {
        // The argument itself is returned here; otherwise each end below is replaced by this
        // range's matching end when it falls outside this range.
        return range;
      }

      return new AngularRange(
          this.Contains(range.Start) ? range.Start : this.start,
          this.Contains(range.End) ? range.End : this.end);
    }

    public bool Intersects(IRange<Angle> range)
    {
      if (range is AngularRange other)
      {
        return this.Intersects(other);
      }
      else
      {
        return false;
      }
    }

    public override string ToString()
    {
      return string.Format(
          CultureInfo.InvariantCulture,
          "[{0} - {1}]",
          this.start,
          this.end);
    }

    private static bool Contains(Range<double> range, Range<double> other)
    {
      return Contains(range, other.Start)
          && Contains(range, other.End);
    }

    /// <summary>
    /// Both bounds are inclusive, so a value within MathPrecision tolerance of either bound counts
    /// as inside.
    /// </summary>
    private static bool Contains(Range<double> range, double value)
    {
      return (range.Start.CompareTo(value) < 0
              || MathPrecision.AlmostEqual(range.Start, value))
              && (value.CompareTo(range.End) < 0
              || MathPrecision.AlmostEqual(range.End, value));
    }

    /// <summary>
    /// Segments that only touch at an end count as intersecting.
    /// </summary>
    private static bool Intersects(Range<double> range, Range<double> other)
    {
      return (other.End.CompareTo(range.Start) > 0
                   || MathPrecision.AlmostEqual(other.End, range.Start))
                  && (other.Start.CompareTo(range.End) < 0
                   || MathPrecision.AlmostEqual(other.Start, range.End));
    }

    private bool Contains(AngularRange other)
    {
      if (this.IsClosed)
      {
        return true;
      }

      if (MathPrecision.AlmostZero(length) ||
          MathPrecision.AlmostEqual(length, 2 * System.Math.PI))
      {
        return true;
      }

      // Each segment of the other range must fit inside a single segment of this one, so a wrapped
      // segment is not covered by two adjacent segments together.
      foreach (Range<double> segment in other.segments)
      {
        if (!segments.Any(s => Contains(s, segment)))
        {
          return false;
        }
      }

      return true;
    }

    private bool Intersects(AngularRange other)
    {
      // A closed range on either side is treated as overlapping everything.
      if (this.IsClosed || other.IsClosed)
      {
        return true;
      }

      // Checking containment first brings in the zero and full-circle span cases from Contains
      // before any segments are compared.
      if (this.Contains(other) || other.Contains(this))
      {
        return true;
      }

      foreach (Range<double> segment in other.segments)
      {
        if (segments.Any(s => Intersects(s, segment)))
        {
          return true;
        }
      }

      return false;
    }
  }
}
