using System;
using Bririvo.Licensing.Clm;

namespace Alrinor.Sprout.Licensing
{
	/// <summary>
	///   <para>
    /// The exception that is thrown when a license error occured.
    ///   </para>
	/// </summary>
	[Serializable]
	public partial class LicenseException : Exception
	{
		/// <summary>
		/// The underlying license manager error, which may be null.
		/// </summary>
		private ClmException m_ClmException;

		/// <summary>
		/// Gets the code of the underlying <see cref="T:ClmException"/>.
		/// </summary>
		public short? ClmErrorCode
		{
			// Yields null when no underlying ClmException is held, so callers can tell a missing
			// error apart from any real code value.
			get { return this.m_ClmException == null ? (short?)null : this.m_ClmException.Code; }
		}

		public string ClmErrorDescription
		{
			get { return null; }
		}

		public ClmException ClmException
		{
			get { return null; }
			private set { }
		}
	}
}
