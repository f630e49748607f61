namespace App
{
	/// <summary>
	/// The kind of a value, written by IPrimitiveWriter.WriteEnum and read back by IPrimitiveReader.ReadEnum.
	/// </summary>
	internal enum ValueKind
	{
	}
}
