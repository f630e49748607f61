using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Media.Exif
{
	/// <summary>
	/// Exception that is thrown if the Exif data can not be found.
	/// </summary>
	[Serializable]
	public class ExifNotFoundException : System.IO.IOException
	{
		/// <summary>
		/// Create a new ExifNotFoundException
		/// </summary>
		/// <param name="message">The message for the exception.</param>
		public ExifNotFoundException(string message)
			: base(message)
		{

		}

		/// <summary>
		/// Create a new ExifNotFoundException
		/// </summary>
		/// <param name="message">The message for the exception.</param>
		/// <param name="innerException">Inner exception.</param>
		public ExifNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{

		}

		/// <summary>
		/// Initializes a new instance of the ExifNotFoundException
		/// class with serialized data.
		/// </summary>
		/// <param name="info">Serialization Information</param>
		/// <param name="context">Streaming Context</param>
		protected ExifNotFoundException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
	} // end ExifNotFoundException
}
