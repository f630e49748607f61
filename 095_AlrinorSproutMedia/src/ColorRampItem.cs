using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// Represents an item in a color ramp, consisting of a color and a position.
    /// </summary>
    [Serializable]
    public struct ColorRampItem : IEquatable<ColorRampItem>
    {
        [DataMember(Name = "c")]
        private Color color;

        [DataMember(Name = "p")]
        private double position;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorRampItem"/> struct.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="position">The value.</param>
        private ColorRampItem(Color color, double position)
        {
            this.color = color;
            this.position = position;
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public Color Color
        {
            get { return this.color; }
            set { this.color = value; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Operator == overload.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>true if both are equal.</returns>
        public static bool operator ==(ColorRampItem first, ColorRampItem second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Operator != overload.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns>true if both are not equal.</returns>
        public static bool operator !=(ColorRampItem first, ColorRampItem second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Creates a <see cref="ColorRampItem"/> instance from a given color and position.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="position">The position.</param>
        /// <returns>A new <see cref="ColorRampItem"/> instance.</returns>
        public static ColorRampItem FromColorAndPosition(Color color, double position)
        {
            return new ColorRampItem(color, position);
        }

        /// <summary>
        /// Normalizes a given color ramp to a range from 0 to 1.
        /// </summary>
        /// <param name="colorRampItems">The color ramp items.</param>
        /// <param name="colorDistributionKind">Kind of the color distribution.</param>
        /// <returns>A new 0-1 normalized color ramp.</returns>
        public static List<ColorRampItem> Normalize(IReadOnlyList<ColorRampItem> colorRampItems, ColorDistributionKind colorDistributionKind)
        {
            if (colorRampItems == null)
            {
                throw new ArgumentNullException("colorRampItems");
            }

            var colorRampItemsAdapted = new List<ColorRampItem>(colorRampItems.Count + 1);

            // On an empty list both bounds come from a default item, so min and max are zero and
            // range becomes infinite; the loop then adds nothing.
            double min = colorRampItems.FirstOrDefault().Position;
            double max = colorRampItems.LastOrDefault().Position;
            // For discrete ramps the last stop also needs a band, so max is pushed out by the
            // first step width. Positions 0, 10, 20 give max 30 and scale 1/30.
            if (colorDistributionKind == ColorDistributionKind.Discrete && colorRampItems.Count > 1)
            {
                max += colorRampItems[1].Position - colorRampItems[0].Position;
            }

            // Multiplying by the reciprocal maps min to 0 and max to 1; equal first and last
            // positions give an infinite scale.
            var range = 1.0 / (max - min);
            // Starts as the default item, so the first discrete pair opens with the default colour
            // at position 0.
            var lastEntry = default(ColorRampItem);
            foreach (var item in colorRampItems)
            {
                var itemPosAdapted = item.Position - min;

                if (colorDistributionKind == ColorDistributionKind.Discrete)
                {
                    // A discrete ramp repeats each position with the previous colour first, so the
                    // colour jumps there instead of blending. With stops 0, 10, 20 this gives
                    // (default, 0), (c0, 0), (c0, 1/3), (c1, 1/3) and so on.
                    colorRampItemsAdapted.Add(new ColorRampItem(lastEntry.Color, itemPosAdapted * range));
                }

                colorRampItemsAdapted.Add(new ColorRampItem(item.Color, itemPosAdapted * range));

                if (colorDistributionKind == ColorDistributionKind.Discrete)
                {
                    lastEntry = item;
                }
            }

            // Closes the last band: the last colour runs from its own position up to 1.
            if (colorDistributionKind == ColorDistributionKind.Discrete)
            {
                colorRampItemsAdapted.Add(new ColorRampItem(lastEntry.Color, 1.0));
            }

            return colorRampItemsAdapted;
        }

        /// <summary>
        /// Creates three <see cref="ColorRampItem"/> instances with the first, middle and last color, each with position 0, 0.5, and 1.
        /// </summary>
        /// <param name="colorRampItems">The color ramp items.</param>
        /// <param name="colorDistributionKind">Kind of the color distribution.</param>
        /// <returns>>A new 0-1 normalized color ramp.</returns>
        public static List<ColorRampItem> NormalizeTolerance(IReadOnlyList<ColorRampItem> colorRampItems, ColorDistributionKind colorDistributionKind)
        {
            // Fewer than three stops cannot supply distinct first, middle and last colours. That
            // case also throws ArgumentNullException rather than a range error.
            if (colorRampItems == null || colorRampItems.Count < 3)
            {
                throw new ArgumentNullException("colorRampItems");
            }

            var colorRampItemsAdapted = new List<ColorRampItem>();

            ColorRampItem firstItem = colorRampItems.FirstOrDefault();
            // Integer division picks the upper of the two middle stops on an even count; with four
            // stops this is index 2.
            ColorRampItem middleItem = colorRampItems[colorRampItems.Count / 2];
            ColorRampItem lastItem = colorRampItems.LastOrDefault();

            switch (colorDistributionKind)
            {
                case ColorDistributionKind.Continuous:
                    colorRampItemsAdapted.Add(new ColorRampItem(firstItem.Color, 0.0d));
                    colorRampItemsAdapted.Add(new ColorRampItem(middleItem.Color, 0.5d));
                    colorRampItemsAdapted.Add(new ColorRampItem(lastItem.Color, 1.0d));
                    break;
                // Each colour gets an equal third, and every inner boundary is listed twice with
                // both colours, so the steps are hard edges.
                case ColorDistributionKind.Discrete:
                    colorRampItemsAdapted.Add(new ColorRampItem(firstItem.Color, 0.0d));
                    colorRampItemsAdapted.Add(new ColorRampItem(firstItem.Color, 1.0d / 3.0d));
                    colorRampItemsAdapted.Add(new ColorRampItem(middleItem.Color, 1.0d / 3.0d));
                    colorRampItemsAdapted.Add(new ColorRampItem(middleItem.Color, 2.0d / 3.0d));
                    colorRampItemsAdapted.Add(new ColorRampItem(lastItem.Color, 2.0d / 3.0d));
                    colorRampItemsAdapted.Add(new ColorRampItem(lastItem.Color, 1.0d));
                    break;
                default:
                    throw new ArgumentException(
                        string.Format("Argument '{0}' has an unsupported value '{1}' of '{2}'.", "colorDistributionKind", colorDistributionKind, typeof(ColorDistributionKind).FullName), 
                        "colorDistributionKind");
            }

            return colorRampItemsAdapted;
        }

        /// <summary>
        /// Comparer that only compares the position property of a <see cref="ColorRampItem"/> instance.
        /// </summary>
        public sealed class PositionComparer : IComparer<ColorRampItem>
        {
            /// <summary>
            /// Compares two <see cref="ColorRampItem"/> instances based on their position property.
            /// </summary>
            /// <param name="x">The first <see cref="ColorRampItem"/>.</param>
            /// <param name="y">The second <see cref="ColorRampItem"/>.</param>
            /// <returns>
            /// A signed integer that indicates the relative values of <paramref name="x" /> and <paramref name="y" />, as shown in the following table.Value Meaning Less than zero<paramref name="x" /> is less than <paramref name="y" />.Zero<paramref name="x" /> equals <paramref name="y" />.Greater than zero<paramref name="x" /> is greater than <paramref name="y" />.
            /// </returns>
            public int Compare(ColorRampItem x, ColorRampItem y)
            {
                // Only position is compared, so items with equal positions but different colours
                // sort as equal. That differs from Equals, which also checks colour.
                return x.Position.CompareTo(y.Position);
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj is ColorRampItem)
            {
                // Defers to operator ==, which calls Equals(ColorRampItem), so colour and position
                // are compared the same way.
                return this == (ColorRampItem)obj;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public bool Equals(ColorRampItem other)
        {
            if (this.Color.Equals(other.Color))
            {
                // Positions are compared to 12 decimal places rather than exactly, so rounding
                // noise from normalizing does not make stops unequal.
                return this.Position.AlmostEqualInDecimalPlaces(other.Position, 12);
            }

            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // The position is hashed at 11 places, one fewer than Equals uses, so that values
            // Equals treats as equal should also hash alike.
            return ((17 * 23) + this.Color.GetHashCode()) * 29 + this.Position.GetHashCodeInDecimalPlaces(11);
        }
    }
}
