/*
 * Converts a coordinate triple and a coordinate-type byte to and from a text value laid out for a
 * RINEX header COMMENT line. The binary form is a version byte, a body-size byte, the body and a
 * trailing checksum byte. That array is reversed, Base64 encoded, prefixed with "1033 " and padded
 * so that the COMMENT tag starts at column 60. Parsing runs ValidateInput, then ExtractData, then
 * DecodeData, in that order; each stage either returns null or throws FormatException, depending
 * on the caller's choice. The static constructor sets the layout constants and checksum table
 * once, and encoding and decoding both use them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Alrinor.Sprout.Data.Rinex
{
	public sealed class Rinex1033Comment
	{
		/// <summary>
		/// Header tag that follows the 60-character value area of a RINEX header line; ToString
		/// appends it and ValidateInput can require it.
		/// </summary>
		public const string RinexHeaderCommentSuffix = "COMMENT";

		/// <summary>
		/// Marker at the start of the value. Its 5 characters count toward the 60-character value
		/// area, which leaves 55 for the Base64 data.
		/// </summary>
		public const string Rinex1033CommentDataPrefix = "1033 ";

		private Rinex1033CommentCoordinateType coordinateType;

		private double x;

		private double y;

		private double z;

		/// <summary>
		/// Width of the value area of a header line, set to 60 in the static constructor; the
		/// COMMENT tag begins at this offset.
		/// </summary>
		private static int RinexCommentValueLength;

		/// <summary>
		/// Highest version that is written and accepted; DecodeData rejects any larger version
		/// byte.
		/// </summary>
		private static int Rinex1033Version;

		/// <summary>
		/// Number of body bytes: the size of the coordinate-type enum plus 24 for the three
		/// doubles. The same value is written as the body-size byte.
		/// </summary>
		private static int Rinex1033CommentBodySize;

		/// <summary>
		/// Bytes before the body (version and body size); the checksummed range starts at this
		/// offset.
		/// </summary>
		private static int Rinex1033CommentHeaderSize;

		/// <summary>
		/// Bytes outside the body (version, body size and checksum), so a whole frame is the body
		/// plus 3 bytes.
		/// </summary>
		private static int Rinex1033CommentFrameSize;

		/// <summary>
		/// Lookup table indexed by the running checksum XORed with the next byte; see Crc8.
		/// </summary>
		private static byte[] Crc8Polynomial;

		public Rinex1033CommentCoordinateType CoordinateType
		{
			get
			{
				return coordinateType;
			}
			set
			{
				coordinateType = value;
			}
		}

		public double X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		public double Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}

		public double Z
		{
			get
			{
				return z;
			}
			set
			{
				z = value;
			}
		}

		/// <summary>
		/// Non-throwing parse. Null or empty input fails at once, before ValidateInput would call
		/// StartsWith on it. Otherwise each stage runs with throwOnFailure false, and the return
		/// value is true only when a comment was decoded.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TryParse(string input, Rinex1033CommentParseFlags flags, out Rinex1033Comment result)
		{
			if (string.IsNullOrEmpty(input))
			{
				result = null;
				return false;
			}
			Rinex1033Comment comment;
			if (ValidateInput(input, flags, false))
			{
				byte[] data = ExtractData(input, false);
				if (data == null)
				{
					comment = null;
				}
				else
				{
					comment = DecodeData(data, flags, false);
				}
			}
			else
			{
				comment = null;
			}
			result = comment;
			return comment != null;
		}

		/// <summary>
		/// Throwing parse: each stage gets throwOnFailure true, so malformed text raises
		/// FormatException from whichever stage rejects it instead of returning null.
		/// </summary>
		public static Rinex1033Comment Parse(string input, Rinex1033CommentParseFlags flags)
		{
			Rinex1033Comment comment;
			if (ValidateInput(input, flags, true))
			{
				byte[] data = ExtractData(input, true);
				if (data == null)
				{
					comment = null;
				}
				else
				{
					comment = DecodeData(data, flags, true);
				}
			}
			else
			{
				comment = null;
			}
			return comment;
		}

		/// <summary>
		/// Builds the header text from the encoded bytes. With both Add1033Prefix and
		/// PadToRinexCommentWidth, the Base64 text is padded to 60 - 5 = 55 characters, so prefix
		/// plus data fill exactly 60 and an appended COMMENT starts at column 60, where
		/// ValidateInput looks for it. Padding without the prefix pads to the full 60. Without the
		/// pad flag, padLength stays 0 and PadRight leaves the text unchanged.
		/// </summary>
		public string ToString(Rinex1033CommentFormatFlags flags)
		{
			byte[] byteValue = this.ToByteArray();
			string base64Data = Convert.ToBase64String(byteValue, Base64FormattingOptions.None);
			StringBuilder stringBuilder = new StringBuilder(RinexHeaderCommentSuffix.Length + RinexCommentValueLength);
			int padLength = 0;
			if ((flags & Rinex1033CommentFormatFlags.Add1033Prefix) != Rinex1033CommentFormatFlags.Default)
			{
				stringBuilder.Append(Rinex1033CommentDataPrefix);
				if ((flags & Rinex1033CommentFormatFlags.PadToRinexCommentWidth) != Rinex1033CommentFormatFlags.Default)
				{
					padLength = RinexCommentValueLength - Rinex1033CommentDataPrefix.Length;
				}
			}
			else if ((flags & Rinex1033CommentFormatFlags.PadToRinexCommentWidth) != Rinex1033CommentFormatFlags.Default)
			{
				padLength = RinexCommentValueLength;
			}
			stringBuilder.Append(base64Data.PadRight(padLength));
			if ((flags & Rinex1033CommentFormatFlags.AddCommentSuffix) != Rinex1033CommentFormatFlags.Default)
			{
				stringBuilder.Append(RinexHeaderCommentSuffix);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Default flags give only the bare Base64 text, with no prefix, padding or tag; Parse
		/// would reject that text because it does not start with "1033 ".
		/// </summary>
		public sealed override string ToString()
		{
			return this.ToString(Rinex1033CommentFormatFlags.Default);
		}

		public Rinex1033Comment()
		{
		}

		private static Rinex1033Comment ParseComment(string input, Rinex1033CommentParseFlags flags, [MarshalAs(UnmanagedType.U1)] bool throwOnFailure)
		{
			if (!Rinex1033Comment.ValidateInput(input, flags, throwOnFailure))
			{
				return null;
			}
			byte[] data = Rinex1033Comment.ExtractData(input, throwOnFailure);
			if (data == null)
			{
				return null;
			}
			return Rinex1033Comment.DecodeData(data, flags, throwOnFailure);
		}

		/// <summary>
		/// Undoes the reversal done by ToByteArray, then reads fields in the order they were
		/// written: version, body size, coordinate type, X, Y, Z, any extra body bytes, checksum.
		/// Input shorter than the body plus frame size is rejected before anything is read.
		/// </summary>
		private static Rinex1033Comment DecodeData(byte[] data, Rinex1033CommentParseFlags flags, [MarshalAs(UnmanagedType.U1)] bool throwOnFailure)
		{
			int expectedDataLength = Rinex1033CommentBodySize + Rinex1033CommentFrameSize;
			if (data.Length < expectedDataLength)
			{
				if (throwOnFailure)
				{
					throw new FormatException("Not a valid RINEX 1033 comment header, data was too short");
				}
				return null;
			}
			// Reverses the decoded array in place so the version byte comes first again.
			Array.Reverse(data);
			Rinex1033Comment comment = new Rinex1033Comment();
			BinaryReader rdr = null;
			try
			{
				// BinaryReader reads the doubles as little-endian, matching what BinaryWriter
				// wrote in ToByteArray.
				rdr = new BinaryReader(new MemoryStream(data, true), Encoding.ASCII);
				byte version = rdr.ReadByte();
				// Versions 0 and 1 pass; only larger ones fail.
				if (version > Rinex1033Version)
				{
					if (throwOnFailure)
					{
						throw new FormatException(string.Format("Unsupported RINEX 1033 comment version {0}, highest supported version is {1}", version, Rinex1033Version));
					}
					return null;
				}
				byte bodySize = rdr.ReadByte();
				if (bodySize < Rinex1033CommentBodySize)
				{
					if (throwOnFailure)
					{
						throw new FormatException(string.Format("Unsupported RINEX 1033 comment version {0}, not enough body data. actual[{1}] minimum[{2}]", version, bodySize, Rinex1033CommentBodySize));
					}
					return null;
				}
				comment.CoordinateType = Rinex1033Comment.FromRinex1033CommentByte(rdr.ReadByte());
				comment.X = rdr.ReadDouble();
				comment.Y = rdr.ReadDouble();
				comment.Z = rdr.ReadDouble();
				// Body bytes beyond the known fields are skipped so the reader lands on the
				// checksum byte. A MemoryStream can always seek, so here the Seek branch is taken.
				int num = bodySize - Rinex1033CommentBodySize;
				if (num > 0)
				{
					if (rdr.BaseStream.CanSeek)
					{
						rdr.BaseStream.Seek(num, SeekOrigin.Current);
					}
					else
					{
						rdr.ReadBytes(num);
					}
				}
				// The checksum byte is always read but is compared only when VerifyChecksum is
				// set.
				byte expectedCrc = rdr.ReadByte();
				if ((flags & Rinex1033CommentParseFlags.VerifyChecksum) != Rinex1033CommentParseFlags.Default)
				{
					// Recomputed over the range ToByteArray checksummed: bodySize bytes starting
					// at offset 2 of the un-reversed data.
					byte actualCrc = Rinex1033Comment.Crc8(data, Rinex1033CommentHeaderSize, bodySize);
					if (actualCrc != expectedCrc)
					{
						if (throwOnFailure)
						{
							throw new FormatException(string.Format("Invalid checksum. actual[{0}] expected[{1}]", actualCrc, expectedCrc));
						}
						return null;
					}
				}
			}
			finally
			{
				if (rdr != null)
				{
					((IDisposable)rdr).Dispose();
				}
			}
			return comment;
		}

		/// <summary>
		/// Takes the 55 characters after the "1033 " prefix and Base64-decodes them.
		/// Convert.FromBase64String ignores white space, so the trailing pad spaces from ToString
		/// do not break decoding. Any exception in these steps gives null, or a FormatException
		/// wrapping the cause.
		/// </summary>
		private static byte[] ExtractData(string input, [MarshalAs(UnmanagedType.U1)] bool throwOnFailure)
		{
			byte[] result = null;
			Exception ex = null;
			try
			{
				string value = input.Substring(Rinex1033CommentDataPrefix.Length, RinexCommentValueLength - Rinex1033CommentDataPrefix.Length);
				result = Convert.FromBase64String(value);
			}
			catch (Exception ex2)
			{
				ex = ex2;
				if (throwOnFailure)
				{
					throw new FormatException("Not a valid RINEX 1033 comment header, data was not valid base64 encoded", ex);
				}
			}
			return result;
		}

		/// <summary>
		/// Checks only the framing: the text must start with "1033 " (ignoring case) and be at
		/// least 60 characters long. With RequireCommentSuffix, the text from offset 60 must also
		/// begin with COMMENT, ignoring case. Anything after the tag is not examined.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private static bool ValidateInput(string input, Rinex1033CommentParseFlags flags, [MarshalAs(UnmanagedType.U1)] bool throwOnFailure)
		{
			if (!input.StartsWith(Rinex1033CommentDataPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
				if (throwOnFailure)
				{
					throw new FormatException("Not a valid RINEX 1033 header, line does not start with '1033 '");
				}
				return false;
			}
			if (input.Length >= RinexCommentValueLength)
			{
				if ((flags & Rinex1033CommentParseFlags.RequireCommentSuffix) != Rinex1033CommentParseFlags.Default && !input.Substring(RinexCommentValueLength).StartsWith(RinexHeaderCommentSuffix, StringComparison.InvariantCultureIgnoreCase))
				{
					if (throwOnFailure)
					{
						throw new FormatException("Not a valid RINEX comment header, RINEX header tag was not 'COMMENT'");
					}
					return false;
				}
				return true;
			}
			if (throwOnFailure)
			{
				throw new FormatException("Not a valid RINEX comment header, line is too short");
			}
			return false;
		}

		/// <summary>
		/// Table-driven checksum. Starting from 0, each byte is XORed with the running value and
		/// the result indexes Crc8Polynomial to give the next value. The XOR of two bytes is
		/// already below 256, so the modulo never changes the index. For example, for the single
		/// byte 3 the result is the table entry at index 3.
		/// </summary>
		private static byte Crc8(byte[] bytes, int index, int length)
		{
			byte b = 0;
			for (int i = 0; i < length; i++)
			{
				b = Rinex1033Comment.Crc8Polynomial[(bytes[i + index] ^ b) % 256];
			}
			return b;
		}

		/// <summary>
		/// Only bytes 0 and 1 map to coordinate types; any larger value raises FormatException.
		/// </summary>
		private static Rinex1033CommentCoordinateType FromRinex1033CommentByte(byte @byte)
		{
			if (@byte <= 1)
			{
				return (Rinex1033CommentCoordinateType)@byte;
			}
			throw new FormatException(string.Format("Unsupported coordinate type {0}", @byte));
		}

		/// <summary>
		/// Writes the frame in reading order and computes the checksum over the body while the
		/// array is still in that order, then reverses the whole array; DecodeData reverses it back
		/// before reading. The array length is fixed at body plus frame size.
		/// </summary>
		private byte[] ToByteArray()
		{
			byte[] result = new byte[Rinex1033CommentBodySize + Rinex1033CommentFrameSize];
			BinaryWriter binaryWriter = new BinaryWriter(new MemoryStream(result, true));
			binaryWriter.Write((byte)Rinex1033Version);
			binaryWriter.Write((byte)Rinex1033CommentBodySize);
			// The coordinate type is stored as a single byte, which FromRinex1033CommentByte reads
			// back.
			binaryWriter.Write((byte)this.coordinateType);
			binaryWriter.Write(this.x);
			binaryWriter.Write(this.y);
			binaryWriter.Write(this.z);
			binaryWriter.Write(Rinex1033Comment.Crc8(result, Rinex1033CommentHeaderSize, Rinex1033CommentBodySize));
			Array.Reverse(result);
			return result;
		}

		/// <summary>
		/// Sets the layout constants and checksum table once, before any parse or format call uses
		/// them.
		/// </summary>
		static unsafe Rinex1033Comment()
		{
			RinexCommentValueLength = 60;
			Rinex1033Version = 1;
			Rinex1033CommentBodySize = sizeof(Rinex1033CommentCoordinateType) + 24;
			Rinex1033CommentHeaderSize = 2;
			Rinex1033CommentFrameSize = 3;
			Rinex1033Comment.Crc8Polynomial = new byte[256]
			{
				0,
				7,
				14,
				9,
				28,
				27,
				18,
				21,
				56,
				63,
				54,
				49,
				36,
				35,
				42,
				45,
				112,
				119,
				126,
				121,
				108,
				107,
				98,
				101,
				72,
				79,
				70,
				65,
				84,
				83,
				90,
				93,
				224,
				231,
				238,
				233,
				252,
				251,
				242,
				245,
				216,
				223,
				214,
				209,
				196,
				195,
				202,
				205,
				144,
				151,
				158,
				153,
				140,
				139,
				130,
				133,
				168,
				175,
				166,
				161,
				180,
				179,
				186,
				189,
				199,
				192,
				201,
				206,
				219,
				220,
				213,
				210,
				255,
				248,
				241,
				246,
				227,
				228,
				237,
				234,
				183,
				176,
				185,
				190,
				171,
				172,
				165,
				162,
				143,
				136,
				129,
				134,
				147,
				148,
				157,
				154,
				39,
				32,
				41,
				46,
				59,
				60,
				53,
				50,
				31,
				24,
				17,
				22,
				3,
				4,
				13,
				10,
				87,
				80,
				89,
				94,
				75,
				76,
				69,
				66,
				111,
				104,
				97,
				102,
				115,
				116,
				125,
				122,
				137,
				142,
				135,
				128,
				149,
				146,
				155,
				156,
				177,
				182,
				191,
				184,
				173,
				170,
				163,
				164,
				249,
				254,
				247,
				240,
				229,
				226,
				235,
				236,
				193,
				198,
				207,
				200,
				221,
				218,
				211,
				212,
				105,
				110,
				103,
				96,
				117,
				114,
				123,
				124,
				81,
				86,
				95,
				88,
				77,
				74,
				67,
				68,
				25,
				30,
				23,
				16,
				5,
				2,
				11,
				12,
				33,
				38,
				47,
				40,
				61,
				58,
				51,
				52,
				78,
				73,
				64,
				71,
				82,
				85,
				92,
				91,
				118,
				113,
				120,
				127,
				106,
				109,
				100,
				99,
				62,
				57,
				48,
				55,
				34,
				37,
				44,
				43,
				6,
				1,
				8,
				15,
				26,
				29,
				20,
				19,
				174,
				169,
				160,
				167,
				178,
				181,
				188,
				187,
				150,
				145,
				152,
				159,
				138,
				141,
				132,
				131,
				222,
				217,
				208,
				215,
				194,
				197,
				204,
				203,
				230,
				225,
				232,
				239,
				250,
				253,
				244,
				243
			};
		}
	}
}
