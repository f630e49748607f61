/*
 * Turns a Guid into a fixed 20-character string and back. Encode splits the 16 bytes from
 * ToByteArray into four big-endian 32-bit words and writes each one as five base 85 digits. Decode
 * reverses each step and rejects any text that Encode could not have produced.
 */
namespace Alrinor.Sprout.Utility
{
    using System;

    /// <summary>
    /// Writes a Guid as 20 characters of base 85 text (the 85 characters '!' to 'u', five for each
    /// group of four bytes, most significant first) and reads it back.
    /// </summary>
    public static class Base85
    {
        private const char FirstChar = '!';
        private const int EncodedLength = 20;

        public static string Encode(Guid value)
        {
            byte[] bytes = value.ToByteArray();
            var chars = new char[EncodedLength];
            for (int group = 0; group < 4; group++)
            {
                // Bytes are read most significant first, so bytes 01 02 03 04 give the word
                // 0x01020304.
                uint word = (uint)(bytes[group * 4] << 24 | bytes[group * 4 + 1] << 16 | bytes[group * 4 + 2] << 8 | bytes[group * 4 + 3]);
                // Digits fill from the right, and five always suffice because 85^5 is larger than
                // 2^32; for example, word 85 becomes !!!"!.
                for (int digit = 4; digit >= 0; digit--)
                {
                    chars[group * 5 + digit] = (char)(FirstChar + (int)(word % 85));
                    word /= 85;
                }
            }

            return new string(chars);
        }

        public static Guid Decode(string text)
        {
            if (text == null)
                throw new ArgumentNullException("text");
            if (text.Length != EncodedLength)
                throw new FormatException("A base 85 Guid has 20 characters");

            var bytes = new byte[16];
            for (int group = 0; group < 4; group++)
            {
                // This is a ulong because five digits can reach 85^5 - 1, which is above
                // uint.MaxValue; the check after the loop rejects such groups.
                ulong word = 0;
                for (int digit = 0; digit < 5; digit++)
                {
                    int value = text[group * 5 + digit] - FirstChar;
                    if (value < 0 || value >= 85)
                        throw new FormatException("Invalid base 85 character");
                    word = word * 85 + (ulong)value;
                }

                if (word > uint.MaxValue)
                    throw new FormatException("Base 85 group out of range");
                bytes[group * 4] = (byte)(word >> 24);
                bytes[group * 4 + 1] = (byte)(word >> 16);
                bytes[group * 4 + 2] = (byte)(word >> 8);
                bytes[group * 4 + 3] = (byte)word;
            }

            return new Guid(bytes);
        }
    }
}
