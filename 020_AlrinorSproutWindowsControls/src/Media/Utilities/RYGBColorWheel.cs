using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
	/// <summary>
	/// Provides a mapping between RGB values and RYGB values.
	/// RGB is additive color model.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RYGB")]
	public class RYGBColorWheel : RGBColorWheel
	{
		/// <summary>
		/// Gets the angle from a given color.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <returns></returns>
		public override double GetAngle(DoubleColor color)
		{
			// The base wheel gives the colour's plain hue, which is then mapped onto this wheel.
			return ToWheelAngle(base.GetAngle(color));
		}
		/// <summary>
		/// Gets the color from given angle.
		/// </summary>
		/// <param name="angle">The angle.</param>
		/// <returns></returns>
		public override DoubleColor GetColor(double angle)
		{
			angle = NormalizeAngle(angle);
			// The RYGB angle is remapped to its RGB hue before the color is built.
			return new AHSB(1.0, ToRGBAngle(angle), 1.0, 1.0);

		}
		/// <summary>
		/// Gets the angle from given AHSB color.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <returns></returns>
		public override double GetAngle(AHSB color)
		{
			// The AHSB is turned into a DoubleColor first, so both overloads give the same angle
			// for the same colour.
			return GetAngle(color.ToDoubleColor());
		}
		/// <summary>
		/// Hue the RYGB angle.
		/// Will consider the hue angle as the RYGB color model and return the RGB-hue angle value.
		/// This is the angle in the MATHEMATICAL color wheel.
		/// </summary>
		/// <param name="angle">The angle.</param>
		/// <returns></returns>
		protected override double ToWheelAngle(double angle)
		{
			// The wheel itself is passed along so Utilities.ToWheelHue can choose the mapping that
			// fits this wheel type.
			return Utilities.ToWheelHue(angle, this);
		}
		/// <summary>
		/// Hue the RYGB angle.
		/// Will consider the hue angle as the RYGB color model and return the RGB-hue angle value.
		/// This is the angle in the color wheel.
		/// </summary>
		/// <param name="angle">The angle.</param>
		/// <returns></returns>
		protected override double ToRGBAngle(double angle)
		{
			// As on the RYB wheel, this goes through Utilities.ToRGBHue with the wheel passed
			// along.
			return Utilities.ToRGBHue(angle, this);
		}
	}
}
