using System;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Workspace
{
	/// <summary>
	/// Provides a generic object type <typeparamref name="T"/>
	/// </summary>
	/// <typeparam name="T">The type.</typeparam>
	public sealed class ObjectProvider<T>
		: IObjectProvider,
		  IEquatable<IObjectProvider>
	{
		/// <summary>
		/// The object this provider provides.
		/// </summary>
		private readonly T @object;

		/// <summary>
		/// The object reference this provider uses, if any.
		/// </summary>
		private readonly IObjectReference objectReference;

		/// <summary>
		/// The type this provider provides.
		/// </summary>
		private readonly Type type;

		/// <summary>
		/// The root object used to resolve references, if any.
		/// </summary>
		private readonly Identifyable root;

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectProvider{T}"/> class.
		/// </summary>
		/// <param name="object">The object to provide.</param>
		/// <exception cref="ArgumentNullException"><paramref name="object"/> is a <c>null</c>reference.</exception>
		public ObjectProvider(T @object)
		{
			// The null check comes first because GetType on the next line needs a non-null
			// instance; the stored runtime type may be more derived than T.
			if (@object == null)
			{
				throw new ArgumentNullException("object");
			}

			this.@object = @object;
			type = this.@object.GetType();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectProvider{T}"/> class.
		/// </summary>
		/// <param name="objectReference">The object reference to provide.</param>
		/// <exception cref="ArgumentException"><paramref name="objectReference"/> must be a non-transient reference for type <typeparamref name="T"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="objectReference"/> is a <c>null</c>reference.</exception>
		public ObjectProvider(IObjectReference objectReference)
		{
			// A provider built from a reference alone has no root, so IsPerspectiveRequired is
			// true and GetObject needs a resolver.
			if (objectReference == null)
			{
				throw new ArgumentNullException("objectReference");
			}

			// Rejects transient references and references whose leaf type is not assignable to T.
			if (!IsObjectReferenceValid(objectReference))
			{
				throw new ArgumentException("ObjectReference must be a trivial or transient reference.", "objectReference");
			}

			this.objectReference = objectReference;
			type = objectReference.LeafType;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectProvider{T}"/> class.
		/// </summary>
		/// <param name="root">The root object.</param>
		/// <param name="objectReference">The object reference to provide.</param>
		/// <exception cref="ArgumentException"><paramref name="objectReference"/> must be a reference for type <typeparamref name="T"/> with the specified root.</exception>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="root"/> is a <c>null</c>reference.</para>
		/// <para><paramref name="objectReference"/> is a <c>null</c>reference.</para>
		/// </exception>
		public ObjectProvider(Identifyable root, IObjectReference objectReference)
		{
			if (root == null)
			{
				throw new ArgumentNullException("root");
			}

			if (objectReference == null)
			{
				throw new ArgumentNullException("objectReference");
			}

			// Unlike the single-argument constructor, transient references are accepted here,
			// because the root is present to resolve them.
			if (!typeof(T).IsAssignableFrom(objectReference.LeafType))
			{
				throw new ArgumentException("ObjectReference must be a trivial reference.", "objectReference");
			}

			// The reference's root type must accept the root's runtime type, so TryGetLeaf is
			// called with a root the reference expects.
			if (!objectReference.RootType.IsAssignableFrom(root.GetType()))
			{
				throw new ArgumentException("ObjectReference must be a reference with the specified root.", "objectReference");
			}

			this.root = root;
			this.objectReference = objectReference;
			type = objectReference.LeafType;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectProvider{T}"/> class.
		/// </summary>
		/// <param name="identifyable">The identifyable object to provide.</param>
		/// <exception cref="ArgumentNullException"><paramref name="identifyable"/> is a <c>null</c> reference.</exception>
		private ObjectProvider(Identifyable identifyable)
		{

			if (identifyable == null)
			{
				throw new ArgumentNullException(nameof(identifyable));
			}
			// The double cast through object compiles for any T, but it fails at run time when
			// identifyable is not a T.
			@object = (T)(object)identifyable;
			type = @object.GetType();
		}

		/// <summary>
		/// Gets whether this provider requires perspective to provide the object.
		/// </summary>
		public bool IsPerspectiveRequired
		{
			get
			{
				// True only when no object was stored and no root is present, that is, for a
				// provider built from a reference alone.
				return (object)@object == null && Root == null;
			}
		}

		/// <summary>
		/// Gets the type of the object this provider will provide.
		/// </summary>
		public Type ObjectType
		{
			get
			{
				return type;
			}
		}

		/// <summary>
		/// Gets the root, if any, used to resolve references.
		/// </summary>
		public Identifyable Root
		{
			get
			{
				return root;
			}
		}

		/// <summary>
		/// Creates an <see cref="ObjectProvider{T}"/> from the passed object.
		/// </summary>
		/// <param name="object">The object to create from.</param>
		/// <returns>The provider.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="object"/> is a <c>null</c>reference.</exception>
		public static implicit operator ObjectProvider<T>(T @object)
		{
			return new ObjectProvider<T>(@object);
		}

		/// <summary>
		/// Checks if the specified object can be used to create an <see cref="ObjectProvider{T}"/> with type parameter <typeparamref name="T"/>.
		/// </summary>
		/// <param name="o">The object to check.</param>
		/// <returns>A value indicating whether the object is valid.</returns>
		public static bool IsValid(object o)
		{
			IObjectReference objectReference = null;

			// A null o is not T, so it falls through and yields false.
			if (o is T)
			{
				return true;
			}

			objectReference = o as IObjectReference;
			if (objectReference != null)
			{
				return IsObjectReferenceValid(objectReference);
			}

			return false;
		}

		/// <summary>
		/// Try to create a new instance of the <see cref="ObjectProvider&lt;T&gt;"/> class by using the specified object.
		/// </summary>
		/// <param name="obj">The object to create from.</param>
		/// <returns>The provider, or <c>null</c>.</returns>
		public static ObjectProvider<T> TryCreate(object obj)
		{
			// Mirrors IsValid, so for any obj TryCreate returns null exactly when IsValid is
			// false.
			if (obj is T)
			{
				return new ObjectProvider<T>((T)obj);
			}

			var objectReference = obj as IObjectReference;
			var canCreate = objectReference != null && IsObjectReferenceValid(objectReference);

			if (canCreate)
			{
				return new ObjectProvider<T>(objectReference);
			}

			return null;
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to this provider.
		/// </summary>
		/// <param name="obj">The object to compare with this provider.</param>
		/// <returns>
		/// <c>true</c> if the specified <see cref="object"/> is equal to this provider; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as IObjectProvider);
		}

		/// <summary>
		/// Determines whether the specified <see cref="ObjectProvider{T}"/> is equal to this provider.
		/// </summary>
		/// <param name="other">The <see cref="ObjectProvider{T}"/> to compare with this provider.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="ObjectProvider{T}"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(IObjectProvider other)
		{
			if (other == null)
			{
				return false;
			}

			// Compares runtime types, not assignability, so providers of a base and a derived type
			// never compare equal.
			if (ObjectType != other.ObjectType)
			{
				return false;
			}

			if (IsPerspectiveRequired != other.IsPerspectiveRequired)
			{
				return false;
			}

			// Roots are compared by reference identity, matching RuntimeHelpers.GetHashCode in
			// GetHashCode.
			if (Root != other.Root)
			{
				return false;
			}

			// When this provider has a reference, the other side's reference is compared, and the
			// other side may derive that reference from its object.
			if (objectReference != null)
			{
				return objectReference.Equals(other.GetObjectReference());
			}

			// Object providers compare by identity, so two equal but distinct objects give unequal
			// providers.
			return (object)@object == other.GetObject();
		}

		/// <summary>
		/// Returns a hash code for this <see cref="ObjectProvider{T}"/>.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// Each branch follows the fields a constructor sets: object only, reference only, or
			// root plus reference.
			if (root == null)
			{
				if (objectReference == null)
				{
					return RuntimeHelpers.GetHashCode(@object);
				}

				return objectReference.GetHashCode();
			}
			else
			{
				// With a root, objectReference is always set by the constructor, so no null check
				// is needed. A trivial reference hashes by root alone.
				if (objectReference.IsTrivial)
				{
					return RuntimeHelpers.GetHashCode(root);
				}

				// A 17/29 multiply-add combination of the root's identity hash and the reference's
				// hash.
				return (((17 * 29) + RuntimeHelpers.GetHashCode(root)) * 29) + objectReference.GetHashCode();
			}
		}

		/// <summary>
		/// Gets the object this provides.
		/// </summary>
		/// <returns>The object.</returns>
		public T GetObject()
		{
			T result;

			if ((object)@object != null)
			{
				return @object;
			}

			// Only a provider with both a root and a reference gets here. A failed lookup falls
			// back to default(T), which is null for reference types.
			if (Root != null && objectReference != null && objectReference.TryGetLeaf(Root, out result))
			{
				return result;
			}

			return default(T);
		}

		/// <summary>
		/// Gets the object this provides.
		/// </summary>
		/// <param name="resolver">The resolver to uses if required to provide the object.</param>
		/// <returns>The object.</returns>
		/// <exception cref="ArgumentNullException">Resolver is required but argument <paramref name="resolver"/> is a <c>null</c>reference.</exception>
		public T GetObject(IObjectReferenceResolver resolver)
		{
			// A provider holding an object or a root never needs the resolver, so a null resolver
			// is allowed in that case.
			if (!IsPerspectiveRequired)
			{
				return GetObject();
			}

			if (resolver == null)
			{
				throw new ArgumentNullException("resolver");
			}

			if (@object == null)
			{
				return resolver.Find<T>(objectReference);
			}

			return @object;
		}

		/// <summary>
		/// Gets the object reference this provides.
		/// </summary>
		/// <returns>The object reference.</returns>
		public IObjectReference GetObjectReference()
		{
			// A provider built from an object has no stored reference, so one is made from the
			// object on each call.
			return objectReference ?? Model.ObjectReference.TryCreate(@object);
		}

		/// <summary>
		/// Gets the object this provides.
		/// </summary>
		/// <returns>The object.</returns>
		object IObjectProvider.GetObject()
		{
			return GetObject();
		}

		/// <summary>
		/// Gets the object this provides.
		/// </summary>
		/// <param name="resolver">The resolver to uses if required to provide the object.</param>
		/// <returns>The object.</returns>
		/// <exception cref="ArgumentNullException">Resolver is required but argument <paramref name="resolver"/> is a <c>null</c>reference.</exception>
		object IObjectProvider.GetObject(IObjectReferenceResolver resolver)
		{
			return GetObject(resolver);
		}

		/// <summary>
		/// Determines whether the specified object reference is valid for creating an instance.
		/// </summary>
		/// <param name="objectReference">The object reference.</param>
		/// <returns>Value indicating wether or not it is valid.</returns>
		private static bool IsObjectReferenceValid(IObjectReference objectReference)
		{
			// Transient references are rejected here and are accepted only by the constructor that
			// takes a root.
			return !objectReference.IsTransient && typeof(T).IsAssignableFrom(objectReference.LeafType);
		}
	}
}
