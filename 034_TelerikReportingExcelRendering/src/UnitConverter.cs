using System.Drawing;
using Telerik.Reporting.Drawing;
using Font = System.Drawing.Font;
using RectangleF = System.Drawing.RectangleF;
using SizeF = System.Drawing.SizeF;

namespace Telerik.Reporting.ExcelRendering
{
	// This class is responsible for unit conversion between various units.
	// It uses the DotsPerInch property, which could be changed at runtime, so the output values will always be calculated
	// with respect to its current value.
	internal abstract class UnitConverter
	{
		/// <summary>
		/// The ten digits are measured one by one, and the widest one gives the character width.
		/// </summary>
		private const string measureString = "0123456789";
		private double numberWidth;
		private FontInfo fontInfo;

		/// <summary>
		/// Defaults to 96 dots per inch; every conversion reads the current value, so changing it
		/// changes all later results.
		/// </summary>
		private double dpi = 96;

		public UnitConverter(
			string fontName,
			float fontSize)
		{
			this.fontInfo = new FontInfo
			{
				Name = fontName,
				Size = fontSize
			};
		}

		public double DotsPerInch
		{
			get { return this.dpi; }
			set { this.dpi = value; }
		}

		//CellWidth = (c * W) + (F - 2 * R) + 2 * P + 1 where:
		//c is the number of characters
		//W is the maximum width of the digits 0 through 9 in pixels
		//F is a GridLines excel addin
		//R is a Ruler excel addin
		//P is a Padding excel addin
		//1 border line.
		internal double NumberWidth
		{
			get
			{
                // Zero means "not yet measured". The result is cached after the first measurement,
                // so later font changes are not picked up.
                if (this.numberWidth == 0)
                {
                    this.numberWidth = this.CalculateNumberWidth();
                }

                return this.numberWidth;
			}
		}

        private double CalculateNumberWidth()
        {
            // If every digit bound came back empty, the result stays at double.MinValue.
            double maxWidth = double.MinValue;
            using (Font font = new Font(this.fontInfo.Name, this.fontInfo.Size))
            {
                for (int index = 0; index < measureString.Length; index++)
                {
                    using (Bitmap b = new Bitmap(1, 1))
                    {
                        using (Graphics g = Graphics.FromImage(b))
                        {
                            CharacterRange[] characterRanges = new[] { new CharacterRange(index, 1) };
                            // A very large layout box keeps the measured digits from being clipped
                            // or wrapped.
                            RectangleF rectF = new RectangleF(0, 0, 100000, 100000);
                            using (StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic))
                            {
                                stringFormat.SetMeasurableCharacterRanges(characterRanges);
                                Region[] rangeRegion = new Region[1];
                                rangeRegion = g.MeasureCharacterRanges(measureString, font, rectF, stringFormat);
                                RectangleF rectFResult = rangeRegion[0].GetBounds(g);
                                if (rectFResult.Width > maxWidth)
                                {
                                    maxWidth = rectFResult.Width;
                                }
                            }
                        }
                    }
                }
            }                 
            return maxWidth;
        }

		public double CharactersToPixels(double characters)
		{
			// Below one character a fixed 12 pixels per character is used. For example, 0.5 gives
			// 6 px.
			if (characters < 1)
			{
				return characters * 12;
			}
			else
			{
			    // From one character up, the digit width is used plus 5 pixels. For example, 10
			    // characters with a 7 px digit give 75 px.
			    return characters * this.NumberWidth + 5;
			}
		}

		public double CharactersToPoints(double characters)
		{
			return this.PixelsToPoints(this.CharactersToPixels(characters));
		}

		public double PointsToCharacters(double points)
		{
			return this.PixelsToCharacters(this.PointsToPixels(points));
		}

		public double PointsToPixels(double points)
		{
			// Points are 1/72 inch. For example, 72 pt at 96 dpi gives 96 px.
			return this.DotsPerInch * points / 72;
		}

		public double PixelsToPoints(double pixels)
		{
			return pixels * 72 / this.DotsPerInch;
		}

		public abstract double PixelsToCharacters(double pixels);

		public static float ToInches(Unit unit)
		{
			return unit.ChangeType(UnitType.Inch).Value;
		}

	}

	internal struct FontInfo
	{
		public string Name { get; set; }
		public float Size { get; set; }
	}
}
