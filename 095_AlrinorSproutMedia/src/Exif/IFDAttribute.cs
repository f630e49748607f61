using System;

namespace Alrinor.Sprout.Media.Exif
{
	/// <summary>
	/// Marks a field as one the IFD types.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal class IFDAttribute : Attribute
	{
		/// <summary>
		/// Store the type of IFD.
		/// </summary>
		private readonly IFD _ifd;

		/// <summary>
		/// Create a new Attribute tagging an enum field with it's IFD type
		/// </summary>
		/// <param name="ifd">The type of IFD</param>
		public IFDAttribute(IFD ifd)
		{
			// Stored once here and never changed afterwards, since attribute arguments must be
			// compile-time constants.
			_ifd = ifd;
		}

		/// <summary>
		/// The type of IFD that is tagged.
		/// </summary>
		public IFD IFD
		{
			// Read-only, so each tagged enum field always reports the IFD named where the
			// attribute is declared.
			get { return _ifd; }
		}
	} // end IFDAttribute
}
