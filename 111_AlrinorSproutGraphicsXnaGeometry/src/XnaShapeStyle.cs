using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using SharpDX;

namespace Alrinor.Sprout.Graphics.Xna.Geometry
{
	/// <summary>
	/// Rendering XNA specific style information.
	/// </summary>
	public sealed class XnaShapeStyle
	{
		private const int LogPixelsX = 88;
		private const int MaxStrokePatternLength = 27;
		private const int PenUnitsPerInch = 288;
		private static readonly int Dpi;
		private int strokePattern;

		/// <summary>
		/// Static constructor of the <see cref="XnaShapeStyle"/> class.
		/// </summary>
		static XnaShapeStyle()
		{
			// Queried once per process from the desktop device context, so a DPI change while
			// running is not picked up.
			try
			{
			var hdc = GetDC(GetDesktopWindow());
			// LogPixelsX selects the horizontal logical pixels per inch from the device caps.
			Dpi = GetDeviceCaps(hdc, LogPixelsX);
			// The device context is handed back at once; only the DPI value is kept.
			ReleaseDC(IntPtr.Zero, hdc);
			}
			catch (EntryPointNotFoundException)
			{
				// No Windows desktop (Mono elsewhere): the standard 96 DPI.
				Dpi = 96;
			}
			catch (DllNotFoundException)
			{
				Dpi = 96;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XnaShapeStyle"/> class.
		/// </summary>
		public XnaShapeStyle()
		{
			// A new style draws white vertices and no fill; a transparent face colour later
			// selects wireframe over solid drawables.
			VertexColor = Color.White;
			FaceColor = Color.Transparent;
		}

		/// <summary>
		/// Copy constructor making a shallow copy of the given <see cref="XnaShapeStyle"/> object.
		/// </summary>
		/// <param name="style">The XNA shape style to be copied.</param>
		public XnaShapeStyle(XnaShapeStyle style)
		{
			if (style == null)
			{
				throw new ArgumentNullException(nameof(style));
			}

			// The private field is copied directly so the value is not passed through the length
			// check in the StrokePattern setter again.
			strokePattern = style.strokePattern;
			StrokePatternDefinition = style.StrokePatternDefinition;
			LineThickness = style.LineThickness;
			VertexColor = style.VertexColor;
			FaceColor = style.FaceColor;
			Texture = style.Texture;
		}

		/// <summary>
		/// Gets or sets the color of the faces.
		/// </summary>
		/// <value>
		/// The face color.
		/// </value>
		public Color FaceColor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is a one pixel line.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this instance is one pixel line; <see langword="false"/> otherwise.
		/// </value>
		public bool IsOnePixelLine => LineThickness <= 1;

		/// <summary>
		/// Gets a value indicating whether this instance is solid line.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this instance is solid line; <see langword="false"/> otherwise.
		/// </value>
		public bool IsSolidLine => (strokePattern == 0) && string.IsNullOrEmpty(StrokePatternDefinition);

		/// <summary>
		/// Gets or sets the line thickness in absolute pixel units.
		/// </summary>
		/// <value>
		/// The line thickness in pixels.
		/// </value>
		[SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Change would be breaking")]
		public int LineThickness
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the stroke pattern.
		/// </summary>
		/// <value>
		/// The stroke pattern. LSB is the first pixel of the line.
		/// </value>
		public int StrokePattern
		{
			get
			{
				return strokePattern;
			}

			set
			{
				// A pattern whose dash length reaches MaxStrokePatternLength is not kept; it falls
				// back to zero, which makes the line solid unless a definition string is also set.
				strokePattern = (XnaExtensions.StrokePatternLength(value) < MaxStrokePatternLength) ? value : 0;
			}
		}

		/// <summary>
		/// Gets or sets the stroke pattern definition.
		/// </summary>
		/// <value>
		/// The stroke pattern definition. Pattern period must be 32 and dashes smaller than 27 pixels.
		/// Example: "10111010 11111100 00111101 11110000"
		/// LSB is the first pixel of the line.
		/// </value>
		public string StrokePatternDefinition
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the texture.
		/// </summary>
		/// <value>
		/// The texture.
		/// </value>
		public Texture Texture
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the color of the vertices.
		/// </summary>
		/// <value>
		/// The vertex color.
		/// </value>
		public Color VertexColor
		{
			get;
			set;
		}

		/// <summary>
		/// Calculates the pixel line thickness considering device settings.
		/// </summary>
		/// <param name="thickness">The desired line thickness in pen size units.</param>
		/// <returns>The calculated line thickness in pixel units.</returns>
		public static int PixelLineThickness(
			int thickness)
		{
			// Pen units are 1/288 inch and integer division truncates, so at 96 DPI a thickness of
			// 3 gives 3 * 96 / 288 = 1 pixel and 2 gives 0.
			return (thickness * Dpi) / PenUnitsPerInch;
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
		/// <returns>
		///   <see langword="true"/> if the specified <see cref="object"/> is equal to this instance; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as XnaShapeStyle);
		}

		/// <summary>
		///	Determines whether the specified <see cref="XnaShapeStyle"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="XnaShapeStyle"/> to compare with this instance.</param>
		/// <returns>
		///   <see langword="true"/> if the specified <see cref="XnaShapeStyle"/> is equal to this instance; otherwise, <see langword="false"/>.
		/// </returns>
		public bool Equals(XnaShapeStyle other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// StrokePatternDefinition is not compared, so styles differing only in
			// that count as equal and share one drawable bucket.
			return (strokePattern == other.strokePattern) &&
					(LineThickness == other.LineThickness) &&
					VertexColor.Equals(other.VertexColor) &&
					FaceColor.Equals(other.FaceColor) &&
					Equals(Texture, other.Texture);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash uses the same fields as Equals, so equal styles always hash alike; 397 is
			// an odd multiplier that spreads the combined bits.
			var hashCode = strokePattern.GetHashCode();
			hashCode = (hashCode * 397) ^ LineThickness;
			hashCode = (hashCode * 397) ^ VertexColor.GetHashCode();
			hashCode = (hashCode * 397) ^ FaceColor.GetHashCode();
			// A null texture leaves the hash unchanged, which stays consistent with Equals
			// treating two null textures as equal.
			if (Texture != null)
			{
				hashCode = (hashCode * 397) ^ Texture.GetHashCode();
			}

			return hashCode;
		}

		[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.DllImportAttribute.#EntryPoint", Justification = "It is done for performance reasons.")]
		[DllImport("user32.dll", EntryPoint = "GetDC")]
		private static extern IntPtr GetDC(IntPtr hWnd);

		[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.DllImportAttribute.#EntryPoint", Justification = "It is done for performance reasons.")]
		[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
		private static extern IntPtr GetDesktopWindow();

		[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.DllImportAttribute.#EntryPoint", Justification = "It is done for performance reasons.")]
		[DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
		private static extern int GetDeviceCaps(IntPtr hdc, int index);

		[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.DllImportAttribute.#EntryPoint", Justification = "It is done for performance reasons.")]
		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		private static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);
	}
}
