namespace SelviZa.PrivateUtilities
{
	///<summary>
	///Provides a static class with various bit utility functions.
	///</summary>
	public static class BitUtilities
	{
		/// <summary>
		/// Return the number of bits required to represent a value with a variable-bit encoding scheme.
		/// </summary>
		/// <param name="value">[in] The value whose required bit encoding is to be determined.</param>
		/// <returns>Number of bits required to represent the value with a variable-bit encoding scheme.</returns>
		public static uint BitsToRepresent( ulong value )
		{
			uint cBits = 0;
			// The mask starts all ones and gains one zero at the bottom each pass, so it tests
			// whether any bit at or above the current position is set. Example: value 5 (binary
			// 101) gives 3.
			ulong bitMask = ulong.MaxValue;
			for( uint nIndex = 0; nIndex < 64; ++nIndex )
			{
				// Zero returns 0 bits; the loop never reads past the type width.
				if( ( value & bitMask ) == 0 )
				{
					break;
				}
				++cBits;
				bitMask <<= 1;
			}

			return cBits;
		}

		/// <summary>
		/// Return the number of bits required to represent a value with a variable-bit encoding scheme.
		/// </summary>
		/// <param name="value">[in] The value whose required bit encoding is to be determined.</param>
		/// <returns>Number of bits required to represent the value with a variable-bit encoding scheme.</returns>
		public static uint BitsToRepresent( uint value )
		{
			uint cBits = 0;
			uint bitMask = uint.MaxValue;
			for( uint nIndex = 0; nIndex < 32; ++nIndex )
			{
				if( ( value & bitMask ) == 0 )
				{
					break;
				}
				++cBits;
				bitMask <<= 1;
			}

			return cBits;
		}
	}
}
