/*
 * Declares internal contracts for a primitive writer, a primitive reader, a value converter and an
 * object serializer. IObjectSerializer is where they meet: it takes an IPrimitiveReader to rebuild
 * an object and an IPrimitiveWriter to emit one.
 */
using System;

namespace App.Writing
{
	/// <summary>
	/// Most primitive types have a pair of methods, such as WriteInt32 and WriteInt32Value; the
	/// interface fixes only the signatures, so how the two members of a pair differ is left to each
	/// implementation.
	/// </summary>
	internal interface IPrimitiveWriter
	{
		void WriteNull();
		void WriteInt32(int value);
		void WriteBoolean(bool value);
		void WriteFlag(bool value);
		void WriteByte(byte value);
		void WriteByteValue(byte value);
		void WriteChar(char value);
		void WriteCharValue(char value);
		void WriteDateTime(DateTime value);
		void WriteDateTimeValue(DateTime value);
		void WriteDecimal(decimal value);
		void WriteDecimalValue(decimal value);
		/// <summary>
		/// The nullable length lets a caller pass null when no length applies; WriteRange takes the
		/// same three arguments.
		/// </summary>
		void WriteIntRange(int first, int second, int? length);
		void WriteDouble(double value);
		void WriteDoubleValue(double value);
		void WriteEndObject();
		void WriteGuid(Guid value);
		void WriteGuidValue(Guid value);
		void WriteEnum(ValueKind value);
		void WriteInt16(short value);
		void WriteInt16Value(short value);
		void WriteInt32Value(int value);
		void WriteInt32Alt(int value);
		void WriteInt64(long value);
		void WriteInt64Value(long value);
		void WriteRange(int first, int second, int? length);
		void WriteStartObject();
		void WriteSpan(int first, int second);
		void WriteCount(int value);
		void WriteSByte(sbyte value);
		void WriteSByteValue(sbyte value);
		void WriteSingle(float value);
		void WriteSingleValue(float value);
		void WriteString(string value);
		void WriteStringValue(string value);
		void WriteUInt16(ushort value);
		void WriteUInt16Value(ushort value);
		void WriteUInt32(uint value);
		void WriteUInt32Value(uint value);
		void WriteUInt64(ulong value);
		void WriteUInt64Value(ulong value);
	}
}

namespace App.Conversion
{
	internal interface IValueConverter
	{
		object ConvertValue(object value);
		void AssignValue(object target, object value);
	}
}

namespace App.Reading
{
	internal interface IPrimitiveReader
	{
		bool ReadBoolean();
		byte ReadByte();
		char ReadChar();
		DateTime ReadDateTime();
		decimal ReadDecimal();
		double ReadDouble();
		Guid ReadGuid();
		ValueKind ReadEnum();
		short ReadInt16();
		int ReadInt32();
		long ReadInt64();
		sbyte ReadSByte();
		float ReadSingle();
		string ReadString();
		ushort ReadUInt16();
		uint ReadUInt32();
		ulong ReadUInt64();
	}
}

namespace App.Handling
{
	internal interface IObjectSerializer
	{
		object ReadObject(App.Reading.IPrimitiveReader reader);
		/// <summary>
		/// WriteObject and WriteObjectData take identical arguments; what separates them is decided
		/// by the implementing serializer.
		/// </summary>
		void WriteObject(App.Writing.IPrimitiveWriter writer, object value);
		void WriteObjectData(App.Writing.IPrimitiveWriter writer, object value);
	}
}
