namespace Alrinor.Sprout.Dom.Extended.Imaging
{
	using System;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Dom.Imaging.Applications;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Dom.Extended.Properties;

	/// <summary>
	/// Extended version of the <see cref="IStereoPair"/> 
	/// </summary>
	public sealed class ExtendedStereoPair : ExtendedDomainObject
	{
		/// <summary>
		/// These fields are filled once in the constructor. Later changes to ControlPointError show
		/// up only in ErrorEasting and ErrorNorthing, which read the pair on every call.
		/// </summary>
		private readonly double ln;
		private readonly string lo;
		private readonly double lp;
		private readonly string lq;
		private readonly double lr;
		private readonly string lt;
		private readonly double lu;
		private readonly IStereoPair lv;

		/// <summary>
		/// Initializes an instance of the <see cref="ExtendedStereoPair"/> class.
		/// </summary>
		/// <param name="stereoPair">The <see cref="IStereoPair"/> instance associated to this instance.</param>
		/// <param name="perspective">The current <see cref="IPerspective"/> instance.</param>
		public ExtendedStereoPair(IStereoPair stereoPair, IPerspective perspective) : base(perspective)
		{
			if (stereoPair == null) throw new ArgumentNullException(nameof(stereoPair));
			if (perspective == null) throw new ArgumentNullException(nameof(perspective));
			this.lv = stereoPair;
			// A null OrdinateProvider falls through to the else branch, so easting comes first
			// unless northing-easting order is set explicitly.
			if (perspective.OrdinateProvider?.CoordinateOrder == CoordinateOrder.NorthingEasting)
			{
				this.lo = Resources.Header_ErrorNorthing;
				// X holds northing and Y holds easting, as ErrorNorthing and ErrorEasting also
				// read them. Infinity becomes NaN so the column shows not-a-number.
				this.lp = !double.IsInfinity(stereoPair.ControlPointError.X) ? stereoPair.ControlPointError.X : double.NaN;
				this.lq = Resources.Header_ErrorEasting;
				this.lr = !double.IsInfinity(stereoPair.ControlPointError.Y) ? stereoPair.ControlPointError.Y : double.NaN;
			}
			else
			{
				this.lo = Resources.Header_ErrorEasting;
				// In easting-first order, Y leads and X follows. The headers must be swapped
				// together with the values, or a column gets the wrong label.
				this.lp = !double.IsInfinity(stereoPair.ControlPointError.Y) ? stereoPair.ControlPointError.Y : double.NaN;
				this.lq = Resources.Header_ErrorNorthing;
				this.lr = !double.IsInfinity(stereoPair.ControlPointError.X) ? stereoPair.ControlPointError.X : double.NaN;
			}
			this.lt = Resources.Header_ErrorHeight;
			// Height is always third, whatever the coordinate order.
			this.lu = !double.IsInfinity(stereoPair.ControlPointError.Z) ? stereoPair.ControlPointError.Z : double.NaN;
			// The total uses the raw components, so an infinite part gives an infinite total, not
			// NaN. Any NaN part gives NaN. For example, an error of (3, 4, 12) gives sqrt(9 + 16 +
			// 144) = 13.
			this.ln = Math.Sqrt(stereoPair.ControlPointError.X * stereoPair.ControlPointError.X +
				stereoPair.ControlPointError.Y * stereoPair.ControlPointError.Y +
				stereoPair.ControlPointError.Z * stereoPair.ControlPointError.Z);
		}

		/// <summary>
		/// Gets the 3D error of the stereo pair control point.
		/// </summary>
		public double Error3D => this.ln;

		/// <summary>
		/// Gets the easting error of the stereo pair control point.
		/// </summary>
		public double ErrorEasting => !double.IsInfinity(this.StereoPair.ControlPointError.Y) ? this.StereoPair.ControlPointError.Y : double.NaN;

		/// <summary>
		/// Gets the first header of the error vector.
		/// </summary>
		public string ErrorFirstHeader => this.lo;

		/// <summary>
		/// Gets the first ordinate of the error vector.
		/// </summary>
		public double ErrorFirstOrdinate => this.lp;

		/// <summary>
		/// Gets the northing error of the stereo pair control point.
		/// </summary>
		public double ErrorNorthing => !double.IsInfinity(this.StereoPair.ControlPointError.X) ? this.StereoPair.ControlPointError.X : double.NaN;

		/// <summary>
		/// Gets the second header of the error vector.
		/// </summary>
		public string ErrorSecondHeader => this.lq;

		/// <summary>
		/// Gets the second ordinate of the error vector.
		/// </summary>
		public double ErrorSecondOrdinate => this.lr;

		/// <summary>
		/// Gets the third header of the error vector.
		/// </summary>
		public string ErrorThirdHeader => this.lt;

		/// <summary>
		/// Gets the third ordinate of the error vector.
		/// </summary>
		public double ErrorThirdOrdinate => this.lu;

		/// <summary>
		/// Gets the corresponding <see cref="IStereoPair"/>.
		/// </summary>
		public IStereoPair StereoPair => this.lv;
	}
}
