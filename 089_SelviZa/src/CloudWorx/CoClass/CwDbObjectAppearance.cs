namespace SelviZa.CloudWorx.CoClass
{
	public abstract partial class CwDbObject
	{
		/// <summary>
		/// Writes a geometry's appearance, which the geometries hold through its interface.
		/// </summary>
		public static void ToStream<T>(System.IO.Stream stream, T appearance) where T : Interface.ICwAppearance
		{
			ToStream(stream, (CwDbObject)(object)appearance);
		}
	}
}
