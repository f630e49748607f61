/*
 * Identifies one image tile by level and x/y position, each checked non-negative when constructed.
 * Equality compares all three fields, so the id can key the tile dictionaries used for multi-scale
 * images. The attached converter turns it to and from text.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Imaging
{
	[Serializable]
	[TypeConverter(typeof(ImageTileIdTypeConverter))]
	public partial struct ImageTileId : IEquatable<ImageTileId>
	{
		[DataMember(Name = "l")]
		public readonly int Level;

		[DataMember(Name = "x")]
		public readonly int X;

		[DataMember(Name = "y")]
		public readonly int Y;

		public ImageTileId(int level, int x, int y)
		{
			if (level < 0)
			{
				throw new ArgumentOutOfRangeException("level");
			}
			if (x < 0)
			{
				throw new ArgumentOutOfRangeException("x");
			}
			if (y < 0)
			{
				throw new ArgumentOutOfRangeException("y");
			}
			Level = level;
			X = x;
			Y = y;
		}

		public bool Equals(ImageTileId other)
		{
			return Level == other.Level && X == other.X && Y == other.Y;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ImageTileId))
			{
				return false;
			}
			return Equals((ImageTileId)obj);
		}

		public override int GetHashCode()
		{
			// Weighted sum of the fields: level 2, x 3, y 4 gives 2 + 51 + 116 = 169.
			return Level.GetHashCode() + 17 * X.GetHashCode() + 29 * Y.GetHashCode();
		}

		public override string ToString()
		{
			// Pipe-separated text, e.g. "2|3|4".
			return string.Concat(Level, "|", X, "|", Y);
		}
	}
}
