using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Data.Rinex
{
	///<summary>
	/// Custom exception class for RINEX file errors.
	/// </summary>
	[Serializable]
	sealed class RinexException : Exception
	{
		private RinexException(SerializationInfo info, StreamingContext context)
			: base(info, context) {}

		internal RinexException(string msg)
			: base(msg) {}
	}
}
