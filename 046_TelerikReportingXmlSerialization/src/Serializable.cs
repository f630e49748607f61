/*
 * Wraps a component of type T in a custom type descriptor, so that serializers see one merged
 * property list. The list holds the wrapper class's own public properties first, then the
 * component's properties whose names are not already taken. Component properties are exposed
 * through ComponentPropertyDescriptor, which unwraps the surrogate and forwards every read, write,
 * reset and should-serialize check to the component's original descriptor. Subclasses add
 * format-specific properties and can drop component properties by overriding
 * IsSerializableProperty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telerik.Reporting.XmlSerialization
{
	internal abstract class Serializable<T> : CustomTypeDescriptor
	{
		internal T Component
		{
			get
			{
				return this.component;
			}
		}

		public static explicit operator T(Serializable<T> surrogate)
		{
			return surrogate.component;
		}

		protected Serializable(T component)
		{
			this.component = component;
		}

		/// <summary>
		/// The name is looked up on the component's descriptors, and the indexer yields null for an
		/// unknown name, so a misspelled name makes this call throw.
		/// </summary>
		protected object GetValue(string propertyName)
		{
			return TypeDescriptor.GetProperties(this.Component)[propertyName].GetValue(this.Component);
		}

		protected void SetValue(string propertyName, object value)
		{
			TypeDescriptor.GetProperties(this.Component)[propertyName].SetValue(this.Component, value);
		}

		protected virtual bool IsSerializableProperty(PropertyDescriptor desc)
		{
			return true;
		}

		/// <summary>
		/// Descriptors receive the surrogate rather than the component, which is why
		/// ComponentPropertyDescriptor must unwrap it before forwarding.
		/// </summary>
		public override object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		/// <summary>
		/// The list is built on the first call and then cached, so later calls return the same
		/// collection whatever attributes are passed.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			if (this.properties == null)
			{
				this.properties = this.GetProperties();
			}
			return this.properties;
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			// Surrogate properties are added first so that, when names clash, the surrogate's
			// property wins and the component's property is skipped.
			List<PropertyDescriptor> propertyCollection = new List<PropertyDescriptor>();

			this.AddSurrogateProperties(propertyCollection);

			this.AddComponentProperties(propertyCollection);

			return new PropertyDescriptorCollection(propertyCollection.ToArray());

		}

		private void AddComponentProperties(ICollection<PropertyDescriptor> collection)
		{
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(this.component))
			{
				if (!ContainsProperty(collection, prop) && IsSerializableProperty(prop))
				{
					collection.Add(new ComponentPropertyDescriptor(prop));
				}
			}
		}

		private static bool ContainsProperty(IEnumerable<PropertyDescriptor> properties, PropertyDescriptor p)
		{
			foreach (PropertyDescriptor prop in properties)
			{
				// The comparison ignores case, so "DataSourceName" and "datasourcename" count as
				// the same property.
				if (String.Compare(prop.Name, p.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True only for strict subclasses, for example a type derived from BaseClassType, and
		/// false for BaseClassType itself or for unrelated types.
		/// </summary>
		protected static bool IsExternalProperty<BaseClassType>(Type declaringType)
		{
			return typeof(BaseClassType).IsAssignableFrom(declaringType) && declaringType != typeof(BaseClassType);
		}

		private void AddSurrogateProperties(ICollection<PropertyDescriptor> collection)
		{
			// The type is queried rather than the instance, so the lookup does not come back
			// through this descriptor's own GetProperties.
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(this.GetType()))
			{
				collection.Add(prop);
			}
		}

		private T component;

		/// <summary>
		/// Forwards each member to the component's original descriptor. The object passed in must
		/// be the Serializable&lt;T&gt; wrapper, otherwise the cast in GetComponent throws.
		/// </summary>
		private class ComponentPropertyDescriptor : PropertyDescriptor
		{
			private readonly PropertyDescriptor originalDescriptor;

			public ComponentPropertyDescriptor(PropertyDescriptor descr)
				: base(descr)
			{
				this.originalDescriptor = descr;
			}

			private static object GetComponent(object o)
			{
				return ((Serializable<T>)o).component;
			}            

			public override bool CanResetValue(object component)
			{                
				return this.originalDescriptor.CanResetValue(GetComponent(component));
			}

			public override Type ComponentType
			{
				get
				{                    
					return this.originalDescriptor.ComponentType;
				}
			}

			public override object GetValue(object component)
			{                
				return this.originalDescriptor.GetValue(GetComponent(component));
			}

			public override bool IsReadOnly
			{
				get
				{                    
					return this.originalDescriptor.IsReadOnly;
				}
			}

			public override Type PropertyType
			{
				get
				{                    
					return this.originalDescriptor.PropertyType;
				}
			}

			public override void ResetValue(object component)
			{                
				this.originalDescriptor.ResetValue(GetComponent(component));
			}

			public override void SetValue(object component, object value)
			{                
				this.originalDescriptor.SetValue(GetComponent(component), value);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return this.originalDescriptor.ShouldSerializeValue(GetComponent(component));
			}
		}        

		private PropertyDescriptorCollection properties;
	}
}
