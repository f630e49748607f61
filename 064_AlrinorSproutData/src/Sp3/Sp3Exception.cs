using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Data.Sp3
{
	///<summary>
	/// Custom exception class for SP3 file errors.
	/// </summary>
	[Serializable]
	sealed class Sp3Exception : Exception
	{
		/// <summary>
		/// Serialization constructor, needed so the exception can cross serialization boundaries.
		/// </summary>
		protected Sp3Exception(SerializationInfo info, StreamingContext context)
			: base(info, context) {}

		internal Sp3Exception(string msg)
			: base(msg) {}

		internal Sp3Exception() {}
	}
}
