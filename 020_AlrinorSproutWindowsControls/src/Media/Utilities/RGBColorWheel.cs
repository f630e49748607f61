using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
	/// <summary>
	/// Provides a mapping between RGB values and RYB values.
	/// RGB is additive color model, RYB is subtractive color model.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RGB")]
	public class RGBColorWheel : Alrinor.Sprout.Media.ColorWheel
	{
		/// <summary>
		/// Gets the color from given angle.
		/// </summary>
		/// <param name="angle">The angle.</param>
		/// <returns></returns>
		public override DoubleColor GetColor(double angle)
		{
			// The angle is normalized first, so the hue in degrees handed to AHSB
			// stays within one turn.
			angle = NormalizeAngle(angle);
			// Full alpha, saturation and brightness; the hue argument is in degrees, so
			// 120 degrees stays 120.
			return new AHSB(1.0, angle, 1.0, 1.0);
		}
		/// <summary>
		/// Gets the angle from a given color.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <returns></returns>
		public override double GetAngle(DoubleColor color)
		{
			// On this wheel the colour's own hue is used as the angle, with no remapping.
			return NormalizeAngle(color.AHSB.Hue);
		}
		/// <summary>
		/// Gets the angle from given AHSB color.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <returns>
		/// The hue angle of the given colors.
		/// </returns>
		public override double GetAngle(AHSB color)
		{
			return NormalizeAngle(color.Hue);
		}
	}
}
