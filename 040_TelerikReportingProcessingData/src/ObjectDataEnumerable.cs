/*
 * Turns an object data provider's data source into a sequence of IDataObject items. Each
 * enumeration resolves the source again and uses VoidDataObject.Data when the source is null. It
 * then creates one data descriptor for that pass and wraps every item that is not already an
 * IDataObject in a DataObject that shares the descriptor.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telerik.Reporting.Processing.Data
{
	internal class ObjectDataEnumerable : IEnumerable<IDataObject>
	{
		private readonly IObjectDataProvider provider;

		public ObjectDataEnumerable(IObjectDataProvider provider)
		{
			this.provider = provider;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator<IDataObject> GetEnumerator()
		{
			IEnumerable enumerable = provider.ResolveDataSource();
			if (enumerable == null)
			{
                enumerable = VoidDataObject.Data;
			}

			return EnumDataObjects(enumerable).GetEnumerator();
		}

		/// <summary>
		/// Because this is an iterator it runs lazily: the descriptor is created on the first
		/// MoveNext, not when GetEnumerator returns.
		/// </summary>
		private IEnumerable<IDataObject> EnumDataObjects(IEnumerable enumerable)
		{
			IObjectDataDescriptor dataDescriptor = ObjectDataDescriptorFactory.CreateDataDescriptor(
				provider, enumerable);

			foreach (object o in enumerable)
			{
				// Items that already implement IDataObject are passed through unwrapped.
				IDataObject dataObject = o as IDataObject;
				if (dataObject != null)
				{
					yield return dataObject;
				} else {
					yield return new DataObject(o, dataDescriptor);
				}
			}
		}

		#region Nested classes

        internal class DataObject : DataObjectBase
		{
			private readonly object data;
			private readonly IObjectDataDescriptor dataDescriptor;

			public object Data
			{
				get
				{
					return this.data;
				}
			}

            public DataObject(object data, IObjectDataDescriptor dataDescriptor)
			{
				this.data = data;
				this.dataDescriptor = dataDescriptor;
			}

            /// <summary>
            /// The descriptor is asked first; only names it cannot resolve fall through to the
            /// DataObjectBase lookup.
            /// </summary>
            protected override bool TryGetValueOverride(string name, out object value)
            {
                if (this.dataDescriptor.TryGetValue(this, name, out value))
                {
                    return true;
                }
                return base.TryGetValueOverride(name, out value);
            }

            public override object RawData
            {
                get { return this.data; }
            }

            /// <summary>
            /// Calculated fields are always included in this list.
            /// </summary>
            protected override PropertyDescriptorCollection GetPropertiesInternal()
            {
                return dataDescriptor.GetProperties(this.data, true);
            }
        }

		#endregion
	}
}
