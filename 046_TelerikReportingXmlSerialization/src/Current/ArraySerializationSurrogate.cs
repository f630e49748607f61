/*
 * Lets typed arrays travel as a growable Collection<T>. The surrogate copies an array into one
 * element by element for writing, and on reading copies the collection back into a new array sized
 * exactly to its Count.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System.Collections.ObjectModel;
	using Telerik.Reporting.Xml;

	internal class ArraySerializationSurrogate<T> : ISerializationSurrogate
	{
		public object GetObjectToSerialize(object o)
		{
			return new ArraySerializable<T>((T[])o);
		}

		public object GetDeserializedObject(object o)
		{
			return ((ArraySerializable<T>)o).ToArray();
		}
	}

	internal class ArraySerializable<T> : Collection<T>
	{
		public ArraySerializable(T[] values)
		{
			foreach (T o in values)
				this.Add(o);
		}

		public ArraySerializable()
		{
		}

		public T[] ToArray()
		{
			T[] result = new T[this.Count];
			this.CopyTo(result, 0);
			return result;
		}
	}
}
