/*
 * Defines the abstract base for geometric shapes and two dictionary adapters that key a
 * double-array kd-tree by 3D or 2D points. Shape bases equality, hashing and bounding boxes on
 * what subclasses report through GetConstructionVertices and ExtendBoundingBox. It lazily creates
 * a lock object that guards its CompareExchange helper. Point3KdTree and Point2KdTree turn every
 * point key into a coordinate array before calling the KdTree base. When enumerating, they rebuild
 * fresh point objects from each node's coordinates, so keys read back are never the instances that
 * were passed in.
 */
namespace Alrinor.Sprout.Geometry.Shapes
{
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Geometry.KdTree;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Utility;
	using NLog;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;

	/// <summary>
	/// Subclasses supply the construction vertices, bounding-box growth, transforms and visitor
	/// dispatch; the members here build equality, hashing and bounding boxes on those vertices.
	/// </summary>
	[Serializable]
	public abstract class Shape : IShape, IContainsShape, IEquatable<global::Alrinor.Sprout.Geometry.Contracts.IShape>
	{
		/// <summary>
		/// Tolerance handed to the shared PointComparer that Equals uses to compare vertices.
		/// </summary>
		public const double MaximumError = 1e-07;

		/// <summary>
		/// Static comparer shared by all shapes; it is built with MaximumError rather than using
		/// Point3Comparer.Default, which the duplicate helpers use.
		/// </summary>
		[NonSerialized]
		public static System.Collections.Generic.IEqualityComparer<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> PointComparer = (global::System.Collections.Generic.IEqualityComparer<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>)new global::Alrinor.Sprout.Geometry.Point3Comparer(MaximumError);

		/// <summary>
		/// Serialized under the short member name "0", so renaming the field does not change the
		/// stored form.
		/// </summary>
		[DataMember(Name = "0")]
		private global::Alrinor.Sprout.Geometry.Contracts.DimensionKind dimension;

		/// <summary>
		/// Not serialized: after deserialization it is null until SyncRoot creates it again on
		/// first use.
		/// </summary>
		[NonSerialized]
		private object syncRoot;

		protected Shape(global::Alrinor.Sprout.Geometry.Contracts.DimensionKind dimension)
		{
			this.dimension = dimension;
		}

		/// <summary>
		/// Reading returns the stored field; writing goes through the DimensionChanging hook.
		/// </summary>
		public virtual global::Alrinor.Sprout.Geometry.Contracts.DimensionKind Dimension
		{
			get
			{
				return this.dimension;
			}
			set
			{
				// The hook only runs on a real change, and its return value is what gets stored,
				// so an override can adjust or keep the dimension.
				if (value != this.dimension)
				{
					this.dimension = DimensionChanging(this.dimension, value);
				}
			}
		}

		/// <summary>
		/// Explicit interface member that lets a shape act as its own container.
		/// </summary>
		global::Alrinor.Sprout.Geometry.Contracts.IShape global::Alrinor.Sprout.Geometry.Contracts.IContainsShape.Shape
		{
			get
			{
				return this;
			}
		}

		protected object SyncRoot
		{
			get
			{
				// Installs a new object only if the field is still null, so threads racing on
				// first access all lock the same object; the object allocated by a losing call is
				// dropped.
				global::System.Threading.Interlocked.CompareExchange(ref this.syncRoot, new object(), null);
				return this.syncRoot;
			}
		}

		/// <summary>
		/// Implementations grow the passed box in place; GetBoundingBox begins from UndefinedBox
		/// and relies on this.
		/// </summary>
		public abstract void ExtendBoundingBox(ref global::Alrinor.Sprout.Geometry.AxisAlignedBox existingBoundingBox);

		public abstract System.Collections.Generic.IEnumerable<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> GetConstructionVertices();

		public abstract global::Alrinor.Sprout.Geometry.Contracts.IShape RemovePoint(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point, System.Collections.Generic.IEqualityComparer<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> equalityComparer);

		public abstract void Transform(ref global::Alrinor.Sprout.Math.Matrix4D transform, global::Alrinor.Sprout.Geometry.TransformationContext context);

		public abstract bool Transform(global::Alrinor.Sprout.Geometry.Contracts.IShapeTransform shapeTransform, global::Alrinor.Sprout.Geometry.TransformationContext context);

		protected internal abstract global::Alrinor.Sprout.Geometry.Shapes.Shape Accept(global::Alrinor.Sprout.Geometry.ShapeVisitor visitor);

		/// <summary>
		/// Uses Point3Comparer.Default, not the MaximumError-based PointComparer that Equals uses.
		/// </summary>
		public static bool HasDuplicates(System.Collections.Generic.IEnumerable<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> points)
		{
			return global::Alrinor.Sprout.Extensions.EnumerableExtensions.HasRepetitions<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>(points, (global::System.Collections.Generic.IEqualityComparer<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>)global::Alrinor.Sprout.Geometry.Point3Comparer.Default);
		}

		public static System.Collections.Generic.IEnumerable<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> GetSequenceWithoutDuplicates(System.Collections.Generic.IEnumerable<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> points)
		{
			return global::Alrinor.Sprout.Extensions.EnumerableExtensions.WithoutRepetitions<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>(points, (global::System.Collections.Generic.IEqualityComparer<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>)global::Alrinor.Sprout.Geometry.Point3Comparer.Default);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as global::Alrinor.Sprout.Geometry.Contracts.IShape);
		}

		/// <summary>
		/// Reference identity gives true at once; a null other or a different runtime type gives
		/// false, even when the vertices would match.
		/// </summary>
		public virtual bool Equals(global::Alrinor.Sprout.Geometry.Contracts.IShape other)
		{
			if ((object)this == (object)other)
			{
				return true;
			}
			// Shapes of the same runtime type are equal when their construction vertex sequences
			// match under PointComparer.
			if (other != null && this.GetType() == other.GetType())
			{
				return global::Alrinor.Sprout.Utility.Sequence.Equals<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>(GetConstructionVertices(), (global::System.Collections.Generic.IEnumerable<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>)other.GetConstructionVertices(), PointComparer);
			}
			return false;
		}

		/// <summary>
		/// A shape that does not extend the box returns UndefinedBox.
		/// </summary>
		public global::Alrinor.Sprout.Geometry.AxisAlignedBox GetBoundingBox()
		{
			global::Alrinor.Sprout.Geometry.AxisAlignedBox existingBoundingBox = global::Alrinor.Sprout.Geometry.AxisAlignedBox.UndefinedBox;
			ExtendBoundingBox(ref existingBoundingBox);
			return existingBoundingBox;
		}

		/// <summary>
		/// Reads the field directly, so an override of the virtual Dimension property does not
		/// affect it.
		/// </summary>
		public global::Alrinor.Sprout.Geometry.Contracts.DimensionKind GetDimension()
		{
			return this.dimension;
		}

		/// <summary>
		/// A shape with no vertices hashes to its type's hash code alone; otherwise the type hash
		/// seeds the fold below.
		/// </summary>
		public override int GetHashCode()
		{
			global::System.Collections.Generic.List<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> vertices = GetConstructionVertices().ToList<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>();
			if (vertices.Count == 0)
			{
				return this.GetType().GetHashCode();
			}
			int seed = this.GetType().GetHashCode();
			// Each vertex multiplies the running value by 29 before adding its own hash: for
			// vertex hashes h1 and h2 the result is (seed*29 + h1)*29 + h2, so vertex order
			// changes the hash.
			return vertices.Aggregate<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, int>(seed, (int current, global::Alrinor.Sprout.Geometry.Contracts.IPoint3 v) => current * 29 + v.GetHashCode());
		}

		public virtual bool ReConstruct()
		{
			return false;
		}

		/// <summary>
		/// Convenience overload that passes a new, default TransformationContext.
		/// </summary>
		public virtual void Transform(ref global::Alrinor.Sprout.Math.Matrix4D transform)
		{
			Transform(ref transform, new global::Alrinor.Sprout.Geometry.TransformationContext());
		}

		public virtual bool Transform(global::Alrinor.Sprout.Geometry.Contracts.IShapeTransform shapeTransform)
		{
			return Transform(shapeTransform, new global::Alrinor.Sprout.Geometry.TransformationContext());
		}

		/// <summary>
		/// Measures how a transform scales and turns directions in the plane whose normal is given.
		/// It does this by transforming a unit vector perpendicular to that normal.
		/// </summary>
		internal static bool ScaleAndRotation(ref global::Alrinor.Sprout.Math.Vector3D normal, global::Alrinor.Sprout.Geometry.Contracts.IShapeTransform shapeTransform, out double scale, out double angle)
		{
			global::Alrinor.Sprout.Math.Vector3D result = default(global::Alrinor.Sprout.Math.Vector3D);
			global::Alrinor.Sprout.Math.Vector3D.Perpendicular(ref normal, out result, out _);
			result.Normalize();
			global::Alrinor.Sprout.Geometry.Shapes.Point3 point = new global::Alrinor.Sprout.Geometry.Shapes.Point3(result, global::Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ);
			// The same point object is both source and target, so on success it holds the
			// transformed direction.
			if (shapeTransform.Transform((global::Alrinor.Sprout.Geometry.Contracts.IPoint3)point, (global::Alrinor.Sprout.Geometry.Contracts.IPoint3)point))
			{
				global::Alrinor.Sprout.Math.Vector3D transformed = global::Alrinor.Sprout.Geometry.Shapes.Point3.ToVector3((global::Alrinor.Sprout.Geometry.Contracts.IPoint3)point);
				// The probe vector had unit length, so the length after transforming is the scale
				// factor directly: a uniform doubling gives 2. The angle is measured about normal.
				scale = transformed.Length();
				angle = global::Alrinor.Sprout.Math.Vector3D.AngleBetween(result, transformed, normal);
				return true;
			}
			// If the transform reports failure, both outputs are NaN and the method returns false.
			scale = double.NaN;
			angle = double.NaN;
			return false;
		}

		/// <summary>
		/// Under SyncRoot, replaces value with provider() only when value still references
		/// comparand, using reference equality. With comparand null, this fills a field once, and
		/// later calls leave it as is.
		/// </summary>
		protected T CompareExchange<T>(ref T value, global::System.Func<T> provider, T comparand) where T : class
		{
			lock (this.SyncRoot)
			{
				if ((object)value == (object)comparand)
				{
					value = provider();
				}
			}
			// Returns whatever the field holds after the lock is released: the new value, or the
			// one that was already there.
			return value;
		}

		/// <summary>
		/// Default hook accepts the requested dimension unchanged; the Dimension setter stores
		/// whatever an override returns.
		/// </summary>
		protected virtual global::Alrinor.Sprout.Geometry.Contracts.DimensionKind DimensionChanging(global::Alrinor.Sprout.Geometry.Contracts.DimensionKind oldDimension, global::Alrinor.Sprout.Geometry.Contracts.DimensionKind newDimension)
		{
			return newDimension;
		}
	}

	internal class NamespaceDoc
	{
	}
}

namespace Alrinor.Sprout.Geometry.KdTree
{
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Geometry.Shapes;
	using Alrinor.Sprout.Math;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	public sealed partial class Point3KdTree<TValue> : KdTree<TValue>, IDictionary<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>, ICollection<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>>, IEnumerable<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>>, IEnumerable
	{
		public bool IsReadOnly => false;

		/// <summary>
		/// Builds a new list on every read, with a fresh XYZ Point3 for each node; editing the list
		/// does not change the tree, and later tree changes do not show in it.
		/// </summary>
		public ICollection<global::Alrinor.Sprout.Geometry.Contracts.IPoint3> Keys => Enumerable.ToList<global::Alrinor.Sprout.Geometry.Contracts.IPoint3>(Enumerable.Select((IEnumerable<KdTreeNode<double, TValue>>)this, (KdTreeNode<double, TValue> n) => (global::Alrinor.Sprout.Geometry.Contracts.IPoint3)new Point3(n.Point[0], n.Point[1], n.Point[2], global::Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ)));

		/// <summary>
		/// Also a snapshot list, in the same node order as Keys.
		/// </summary>
		public ICollection<TValue> Values => Enumerable.ToList<TValue>(Enumerable.Select((IEnumerable<KdTreeNode<double, TValue>>)this, (KdTreeNode<double, TValue> n) => n.Value));

		public TValue this[global::Alrinor.Sprout.Geometry.Contracts.IPoint3 key]
		{
			get
			{
				return base.FindValueAt(ToArray(key));
			}
			set
			{
				// The setter overwrites an existing entry rather than failing on a key that is
				// already present.
				AddOrUpdate(key, value);
			}
		}

		/// <summary>
		/// Returns the base Add result; this overload, unlike the KeyValuePair one, does not fall
		/// back to updating.
		/// </summary>
		public bool Add(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point, TValue value)
		{
			return base.Add(ToArray(point), value);
		}

		/// <summary>
		/// The ICollection form uses AddOrUpdate, so adding a pair whose key exists replaces its
		/// value.
		/// </summary>
		public void Add(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue> item)
		{
			AddOrUpdate(item.Key, item.Value);
		}

		public void AddOrUpdate(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point, TValue value)
		{
			base.AddOrUpdate(ToArray(point), value);
		}

		public void AddRange(IEnumerable<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}
			// The null check on items runs at once, but Select is lazy, so a null key throws from
			// ToArray only when the base enumerates the sequence.
			base.AddRange(Enumerable.Select(items, (global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue> item) => new global::System.Collections.Generic.KeyValuePair<double[], TValue>(ToArray(item.Key), item.Value)));
		}

		public bool Contains(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue> item)
		{
			TValue value;
			// The key must be present and the stored value must match by object.Equals; two null
			// values count as equal.
			return base.TryGetValue(ToArray(item.Key), out value) && object.Equals((object)item.Value, (object)value);
		}

		public bool ContainsKey(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 key)
		{
			TValue value;
			return base.TryGetValue(ToArray(key), out value);
		}

		/// <summary>
		/// Writes pairs in enumeration order starting at arrayIndex; capacity is not checked up
		/// front, so a short array fails at the first write past its end.
		/// </summary>
		public void CopyTo(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>[] array, int arrayIndex)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			// Goes through the pair enumerator below, so each key is a newly built Point3.
			foreach (KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue> pair in (IEnumerable<KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>>)this)
			{
				array[arrayIndex++] = pair;
			}
		}

		public TValue FindValueAt(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point)
		{
			return base.FindValueAt(ToArray(point));
		}

		public KdTreeNode<double, TValue>[] GetNearestNeighbours(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point, int count)
		{
			return base.GetNearestNeighbours(ToArray(point), count);
		}

		public TValue GetOrAdd(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point, TValue value)
		{
			return base.GetOrAdd(ToArray(point), value);
		}

		public TValue GetOrAdd(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point, Func<double[], TValue> provider)
		{
			return base.GetOrAdd(ToArray(point), provider);
		}

		public KdTreeNode<double, TValue>[] RadialSearch(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 center, double radius, int count)
		{
			return base.RadialSearch(ToArray(center), radius, count);
		}

		public bool Remove(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 key)
		{
			return base.Remove(ToArray(key));
		}

		public bool Remove(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue> item)
		{
			// Removes only when both the key and its value match; a matching key with another
			// value leaves the tree unchanged.
			return Contains(item) && Remove(item.Key);
		}

		public bool TryGetNode(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point, out KdTreeNode<double, TValue> node)
		{
			return base.TryGetNode(ToArray(point), out node);
		}

		public bool TryGetValue(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 key, out TValue value)
		{
			return base.TryGetValue(ToArray(key), out value);
		}

		void IDictionary<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>.Add(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 key, TValue value)
		{
			Add(key, value);
		}

		IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>> IEnumerable<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>>.GetEnumerator()
		{
			return Enumerable.Select((IEnumerable<KdTreeNode<double, TValue>>)this, (KdTreeNode<double, TValue> n) => new global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint3, TValue>((global::Alrinor.Sprout.Geometry.Contracts.IPoint3)new Point3(n.Point[0], n.Point[1], n.Point[2], global::Alrinor.Sprout.Geometry.Contracts.DimensionKind.XYZ), n.Value)).GetEnumerator();
		}

		/// <summary>
		/// Squared Euclidean distance over the first three coordinates, with no square root taken:
		/// (0,0,0) to (1,2,2) gives 9.
		/// </summary>
		private static double SquaredDistance(double[] a, double[] b)
		{
			return new Vector3D(a[0] - b[0], a[1] - b[1], a[2] - b[2]).LengthSquared();
		}

		/// <summary>
		/// Every point-keyed member passes through here, so a null point throws
		/// ArgumentNullException before the base tree is reached.
		/// </summary>
		private static double[] ToArray(global::Alrinor.Sprout.Geometry.Contracts.IPoint3 point)
		{
			if (point == null)
			{
				throw new ArgumentNullException("point");
			}
			// The X, Y, Z order must match the Point[0], Point[1], Point[2] indices used when
			// points are rebuilt from nodes.
			return new double[3] { point.GetX(), point.GetY(), point.GetZ() };
		}
	}
	public sealed partial class Point2KdTree<TValue> : KdTree<TValue>, IDictionary<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>, ICollection<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>>, IEnumerable<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>>, IEnumerable
	{
		public bool IsReadOnly => false;

		/// <summary>
		/// Like the 3D tree, a new list of fresh Point2 objects built from the first two node
		/// coordinates on every read.
		/// </summary>
		public ICollection<global::Alrinor.Sprout.Geometry.Contracts.IPoint2> Keys => Enumerable.ToList<global::Alrinor.Sprout.Geometry.Contracts.IPoint2>(Enumerable.Select((IEnumerable<KdTreeNode<double, TValue>>)this, (KdTreeNode<double, TValue> n) => (global::Alrinor.Sprout.Geometry.Contracts.IPoint2)new Point2(n.Point[0], n.Point[1])));

		public ICollection<TValue> Values => Enumerable.ToList<TValue>(Enumerable.Select((IEnumerable<KdTreeNode<double, TValue>>)this, (KdTreeNode<double, TValue> n) => n.Value));

		public TValue this[global::Alrinor.Sprout.Geometry.Contracts.IPoint2 key]
		{
			get
			{
				return base.FindValueAt(ToArray(key));
			}
			set
			{
				AddOrUpdate(key, value);
			}
		}

		public bool Add(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point, TValue value)
		{
			return base.Add(ToArray(point), value);
		}

		/// <summary>
		/// As in the 3D tree, the pair form updates an existing key instead of failing.
		/// </summary>
		public void Add(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue> item)
		{
			AddOrUpdate(item.Key, item.Value);
		}

		public void AddOrUpdate(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point, TValue value)
		{
			base.AddOrUpdate(ToArray(point), value);
		}

		public void AddRange(IEnumerable<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}
			base.AddRange(Enumerable.Select(items, (global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue> item) => new global::System.Collections.Generic.KeyValuePair<double[], TValue>(ToArray(item.Key), item.Value)));
		}

		public bool Contains(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue> item)
		{
			TValue value;
			return base.TryGetValue(ToArray(item.Key), out value) && object.Equals((object)item.Value, (object)value);
		}

		public bool ContainsKey(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 key)
		{
			TValue value;
			return base.TryGetValue(ToArray(key), out value);
		}

		public void CopyTo(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>[] array, int arrayIndex)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			foreach (KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue> pair in (IEnumerable<KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>>)this)
			{
				array[arrayIndex++] = pair;
			}
		}

		public TValue FindValueAt(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point)
		{
			return base.FindValueAt(ToArray(point));
		}

		public KdTreeNode<double, TValue>[] GetNearestNeighbours(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point, int count)
		{
			return base.GetNearestNeighbours(ToArray(point), count);
		}

		public TValue GetOrAdd(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point, TValue value)
		{
			return base.GetOrAdd(ToArray(point), value);
		}

		public TValue GetOrAdd(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point, Func<double[], TValue> provider)
		{
			return base.GetOrAdd(ToArray(point), provider);
		}

		public KdTreeNode<double, TValue>[] RadialSearch(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 center, double radius, int count)
		{
			return base.RadialSearch(ToArray(center), radius, count);
		}

		public bool Remove(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 key)
		{
			return base.Remove(ToArray(key));
		}

		public bool Remove(KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue> item)
		{
			// Key and value must both match before the key is removed.
			return Contains(item) && Remove(item.Key);
		}

		public bool TryGetNode(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point, out KdTreeNode<double, TValue> node)
		{
			return base.TryGetNode(ToArray(point), out node);
		}

		public bool TryGetValue(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 key, out TValue value)
		{
			return base.TryGetValue(ToArray(key), out value);
		}

		void IDictionary<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>.Add(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 key, TValue value)
		{
			Add(key, value);
		}

		IEnumerator<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>> IEnumerable<global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>>.GetEnumerator()
		{
			return Enumerable.Select((IEnumerable<KdTreeNode<double, TValue>>)this, (KdTreeNode<double, TValue> n) => new global::System.Collections.Generic.KeyValuePair<global::Alrinor.Sprout.Geometry.Contracts.IPoint2, TValue>((global::Alrinor.Sprout.Geometry.Contracts.IPoint2)new Point2(n.Point[0], n.Point[1]), n.Value)).GetEnumerator();
		}

		/// <summary>
		/// Squared distance over two coordinates: (0,0) to (3,4) gives 25.
		/// </summary>
		private static double SquaredDistance(double[] a, double[] b)
		{
			return new Vector2D(a[0] - b[0], a[1] - b[1]).LengthSquared();
		}

		private static double[] ToArray(global::Alrinor.Sprout.Geometry.Contracts.IPoint2 point)
		{
			if (point == null)
			{
				throw new ArgumentNullException("point");
			}
			// X before Y, matching the Point[0] and Point[1] order used when rebuilding keys.
			return new double[2] { point.GetX(), point.GetY() };
		}
	}

}
