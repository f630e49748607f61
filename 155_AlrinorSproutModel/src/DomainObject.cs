namespace Alrinor.Sprout.Model
{
  using System;
  using System.Collections;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Reflection;
  using System.Reflection.Emit;
  using System.Text;
  using System.Xml.Serialization;

  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Utility.Collections;
  using Alrinor.Sprout.Utility.Comparer;

  /// <summary>
  /// Read-only and constant flags are not serialized, so a deserialized object starts writable and
  /// non-constant. Both states spread to child objects through per-type emitted actions.
  /// </summary>
  [Serializable]
  public abstract class DomainObject : IDomainObject, IMetadataProvider
  {
    /// <summary>
    /// Used to cache the enumerable keys/value getters.
    /// </summary>
    [NonSerialized]
    private static readonly ConcurrentDictionary<Type, Func<object, object>> KeyValuePairKeyGetter = new ConcurrentDictionary<Type, Func<object, object>>();

    /// <summary>
    /// Used to cache the enumerable keys/value getters.
    /// </summary>
    [NonSerialized]
    private static readonly ConcurrentDictionary<Type, Func<object, object>> KeyValuePairValueGetter = new ConcurrentDictionary<Type, Func<object, object>>();

    /// <summary>
    /// The read-only flag.
    /// </summary>
    [NonSerialized]
    private bool isReadOnly;

    /// <summary>
    /// The constant flag.
    /// </summary>
    [NonSerialized]
    private bool isConstant;

    /// <summary>
    /// The make constant actions.
    /// </summary>
    [NonSerialized]
    private static readonly ConcurrentDictionary<Type, Action<IDomainObject>> MakeConstantActionCache = new ConcurrentDictionary<Type, Action<IDomainObject>>();

    /// <summary>
    /// The read only actions.
    /// </summary>
    [NonSerialized]
    private static readonly ConcurrentDictionary<Type, Action<IDomainObject>> MakeReadOnlyActionCache = new ConcurrentDictionary<Type, Action<IDomainObject>>();

    /// <summary>
    /// Used for equaltable comparison.
    /// </summary>
    [NonSerialized]
    private static readonly ConcurrentDictionary<Type, Func<object, object, bool>> Equatable = new ConcurrentDictionary<Type, Func<object, object, bool>>();

    /// <summary>
    /// Implements value comparison.
    /// </summary>
    private sealed class ValueComparer : IComparer<object>
    {
      /// <summary>
      /// Holds the type's type.
      /// </summary>
      private readonly Type type;

      /// <summary>
      /// Initializes a new instance of the <see cref="ValueComparer"/> class.
      /// </summary>
      /// <param name="type">The type's type.</param>
      public ValueComparer(Type type)
      {
        this.type = type;
      }

      #region Implementation of IComparer<in object>

      /// <summary>
      /// Compares the specified x.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <param name="y">The y.</param>
      /// <returns></returns>
      public int Compare(object x, object y)
      {
        // Used for arrays, so that elements are ordered by the same rules as scalar values.
        return CompareValues(this.type, x, y);
      }

      #endregion
    }

    /// <summary>
    /// Implements value equality comparison.
    /// </summary>
    private sealed class ValueEqualityComparer : IEqualityComparer<object>
    {
      /// <summary>
      /// Holds the type's type.
      /// </summary>
      private readonly Type type;

      /// <summary>
      /// Initializes a new instance of the <see cref="ValueEqualityComparer"/> class.
      /// </summary>
      /// <param name="type">The type's type.</param>
      public ValueEqualityComparer(Type type)
      {
        this.type = type;
      }

      #region Implementation of IEqualityComparer<in object>

      /// <summary>
      /// Determines whether the specified objects are equal.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <param name="y">The y.</param>
      /// <returns>
      ///  <c>true</c> if the specified objects are equal, otherwise <c>false</c>.
      /// </returns>
      public bool Equals(object x, object y)
      {
        // Used for arrays, so that elements keep floating-point and geometry tolerance.
        return AreValuesEqual(this.type, x, y);
      }

      /// <summary>
      /// Returns a hash code for the specified object.
      /// </summary>
      /// <param name="obj">The obj.</param>
      /// <returns>
      /// A hash code for the specified object.
      /// </returns>
      public int GetHashCode(object obj)
      {
        throw new NotImplementedException();
      }

      #endregion
    }

    /// <summary>
    /// Compares two domain objects.
    /// </summary>
    /// <param name="a">The first domain object.</param>
    /// <param name="b">The second domain object.</param>
    /// <returns>0 if both are equal, -1 of a less than b else 1.</returns>
    public static int Compare(object a, object b)
    {
      // Identical references, including both null, are equal. A null a sorts after any non-null b.
      if (a == b)
      {
        return 0;
      }

      if (a == null)
      {
        return 1;
      }

      // Each call gets a new pair cache, so results never leak between top-level comparisons.
      return CompareDeep(
          new Dictionary<Utility.IdentityPair, int?>(),
          null,
          a,
          b,
          null,
          null,
          null);
    }

    /// <summary>
    /// Compares two domain objects deeply.
    /// </summary>
    /// <param name="a">The first domain object.</param>
    /// <param name="b">The second domain object.</param>
    /// <param name="predicate">A predicate.</param>
    /// <returns>0 if both are equal, -1 of a less than b else 1.</returns>
    public static int Compare(object a, object b, Func<DomainObjectDifference, bool> predicate)
    {
      if (a == b)
      {
        return 0;
      }

      if (a == null)
      {
        return 1;
      }

      return CompareDeep(
          new Dictionary<Utility.IdentityPair, int?>(),
          null,
          a,
          b,
          predicate,
          null,
          null);
    }

    /// <summary>
    /// Compares two domain objects deeply.
    /// </summary>
    /// <param name="a">The first domain object.</param>
    /// <param name="b">The second domain object.</param>
    /// <param name="predicate">A property predicate.</param>
    /// <param name="providerA">A provider handler for the first object.</param>
    /// <param name="providerB">A provider handler for the second object.</param>
    /// <returns>0 if both are equal, -1 of a less than b else 1.</returns>
    public static int Compare(object a, object b, Func<DomainObjectDifference, bool> predicate, Func<object, object, object> providerA, Func<object, object, object> providerB)
    {
      if (a == b)
      {
        return 0;
      }

      if (a == null)
      {
        return 1;
      }

      return CompareDeep(
          new Dictionary<Utility.IdentityPair, int?>(),
          null,
          a,
          b,
          predicate,
          providerA,
          providerB);
    }

    /// <summary>
    /// Compares the array values.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <param name="valueA">The value A.</param>
    /// <param name="valueB">The value B.</param>
    /// <returns></returns>
    private static int CompareArrayValues(Type type, object valueA, object valueB)
    {
      if (valueA == valueB)
      {
        return 0;
      }

      // A byte[] on side A compared with anything else on side B sorts first (-1). Two byte[]
      // values use the byte-wise array ordering.
      if (valueA is byte[] a)
      {
        return !(valueB is byte[] b) ? -1 : Sequence.ArrayCompare(a, b);
      }

      // Elements are ordered by CompareValues with the array's element type, so doubles in the
      // array get the same tolerance as scalars.
      return Sequence.ArrayCompare((Array)valueA, (Array)valueB, new ValueComparer(type.GetElementType()));
    }

    /// <summary>
    /// Compares two instances deeply.
    /// </summary>
    /// <param name="comparedPairs">All already checked pairs.</param>
    /// <param name="type">The type.</param>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <param name="predicate">A predicate.</param>
    /// <param name="providerA">A provider handler for the first object.</param>
    /// <param name="providerB">A provider handler for the second object.</param>
    /// <returns>The difference.</returns>
    private static int CompareDeep(IDictionary<Utility.IdentityPair, int?> comparedPairs, Type type, object objectA, object objectB, Func<DomainObjectDifference, bool> predicate, Func<object, object, object> providerA, Func<object, object, object> providerB)
    {
      // The providers may swap either side for another object before comparing. providerB receives
      // objectA after providerA has already replaced it, so the order of these two calls matters.
      if (providerA != null && objectA != null)
      {
        objectA = providerA(objectA, objectB);
      }

      if (providerB != null && objectB != null)
      {
        objectB = providerB(objectA, objectB);
      }

      // Exactly one side is null. The null side sorts after the non-null side, e.g. (null, x)
      // gives 1 and (x, null) gives -1.
      if ((objectA == null) != (objectB == null))
      {
        return objectA == null ? 1 : -1;
      }

      if (objectA == null)
      {
        return 0;
      }

      // Reference equality is checked only after the providers ran, because they may map both
      // sides to the same instance.
      if (objectA == objectB)
      {
        return 0;
      }

      var result = 0;
      var identityPair = new Utility.IdentityPair(objectA, objectB);
      if (comparedPairs.TryGetValue(identityPair, out int? knownResult))
      {
        return knownResult.GetValueOrDefault();
      }

      // The pair is registered as in progress (null) before its members are visited. If a cycle
      // leads back to the same pair, the lookup above finds null and GetValueOrDefault yields 0,
      // so a cycle counts as equal and the recursion ends.
      comparedPairs.Add(identityPair, null);

      if (objectA is IMetadataProvider metadataProviderA)
      {
        var metadataProviderB = objectB as IMetadataProvider;

        // Compare each property explicitly
        if (ReferenceEquals(metadataProviderA.Metadata, metadataProviderB?.Metadata))
        {
          foreach (var property in metadataProviderA.Metadata.Properties.Values)
          {
            // Get the values from the respective objects
            var itemA = property.Get(objectA);
            var itemB = property.Get(objectB);

            // Ask the predicate
            var context = new DomainObjectDifference
            {
              OldInstance = metadataProviderA,
              NewInstance = metadataProviderB,
              ModifiedProperty = new ModifiedProperty(property, itemA, itemB)
            };

            if (predicate != null)
            {
              if (!predicate(context))
              {
                continue;
              }
            }

            if (itemA != null || itemB != null)
            {
              IMetadataProvider metadataProvider = null;
              bool isMetadataProvider;
              if (itemA == null != (itemB == null))
              {
                // Either A or B is null => not equal
                result = itemA != null ? -1 : 1;
                comparedPairs[identityPair] = result;
                if (result == 0)
                {
                  continue;
                }

                return result;
              }

              // The assignment inside the condition runs only when the declared property type is
              // not a metadata provider. In that case the runtime value's interface type becomes
              // the static type for the recursion.
              if ((isMetadataProvider = property.IsMetadataProvider) || (metadataProvider = itemA as IMetadataProvider) != null)
              {
                // The value is an entity or value object
                if ((result = CompareDeep(comparedPairs, isMetadataProvider ? property.PropertyType : metadataProvider.Metadata.InterfaceType, itemA, itemB, predicate, providerA, providerB)) == 0)
                {
                  continue;
                }

                comparedPairs[identityPair] = result;
                return result;
              }

              if (itemA is IDictionary)
              {
                // Dictionaries
                if ((result = CompareDeep(comparedPairs, property.PropertyType, itemA, itemB, predicate, providerA, providerB)) == 0)
                {
                  continue;
                }

                comparedPairs[identityPair] = result;
                return result;
              }

              if (property.IsEnumerable && !(itemA is string))
              {
                // Arrays whose element type counts as a value-compare type are ordered element by
                // element through CompareArrayValues. Only other arrays fall through to the
                // generic enumerable walk below.
                if (property.IsArray)
                {
                  if (IsValueCompareType(property.PropertyType.GetElementType()))
                  {
                    result = CompareArrayValues(property.PropertyType, itemA, itemB);
                    if (result == 0)
                    {
                      continue;
                    }

                    comparedPairs[identityPair] = result;
                    return result;
                  }
                }

                // Enumerables
                if ((result = CompareDeep(comparedPairs, property.PropertyType, itemA, itemB, predicate, providerA, providerB)) == 0)
                {
                  continue;
                }

                comparedPairs[identityPair] = result;
                return result;
              }

              if ((result = CompareValues(property.PropertyType, itemA, itemB)) != 0)
              {
                comparedPairs[identityPair] = result;
                return result;
              }
            }
          }
        }
        else
        {
          result = -1;
        }
      }
      else
      if (objectA is IDictionary dictionaryA)
      {
        var dictionaryB = objectB as IDictionary;
        if (dictionaryB == null || dictionaryA.Count != dictionaryB.Count)
        {
          // Dictionaries of different size are ordered by count, e.g. counts 2 and 3 give -1. A
          // non-dictionary B gives -1.
          result = dictionaryB == null ? -1 : dictionaryA.Count.CompareTo(dictionaryB.Count);
          comparedPairs[identityPair] = result;
          return result;
        }

        type = type ?? dictionaryA.GetType();
        // Generic dictionaries whose key type is a metadata provider are rejected with
        // NotImplementedException. Keys are looked up in B by A's key objects.
        if (type.IsGenericType && typeof(IMetadataProvider).IsAssignableFrom(type.GetGenericArguments()[0]))
        {
          // ref<>out are not comparable
          throw new NotImplementedException();
        }

        // A non-generic dictionary has no value type to pass on, so each value is compared with
        // object as its static type.
        var valueType = type.IsGenericType ? type.GetGenericArguments()[1] : typeof(object);
        foreach (DictionaryEntry entryA in dictionaryA)
        {
          // A key of A that B lacks ends the comparison with -1, whatever the values are. The
          // lookup uses B's own key comparer.
          if (!dictionaryB.Contains(entryA.Key))
          {
            result = -1;
            comparedPairs[identityPair] = result;
            return result;
          }

          if ((result = CompareDeep(comparedPairs, valueType, entryA.Value, dictionaryB[entryA.Key], predicate, providerA, providerB)) != 0)
          {
            comparedPairs[identityPair] = result;
            return result;
          }
        }
      }
      else
      {
        var enumerableA = objectA as IEnumerable;
        if (enumerableA != null && !(objectA is string))
        {
          if (!(objectB is IEnumerable enumerableB))
          {
            result = -1;
            comparedPairs[identityPair] = result;
            return result;
          }

          type = type ?? enumerableA.GetType();
          // The element type is derived from the static type, e.g. int[] gives int, List<Foo>
          // gives Foo, and ArrayList gives object. For generic types only the first type argument
          // is used.
          var valueType = type.IsArray
            ? type.GetElementType()
            : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
          if (type.IsArray && IsValueCompareType(valueType))
          {
            result = CompareArrayValues(type, objectA, objectB);
            comparedPairs[identityPair] = result;
            return result;
          }

          var enumeratorA = enumerableA.GetEnumerator();
          var enumeratorB = enumerableB.GetEnumerator();
          while (true)
          {
            // Both enumerators advance in lockstep. If one runs out first, the longer sequence
            // sorts first: A longer gives -1, B longer gives 1.
            var movedNextA = enumeratorA.MoveNext();
            var movedNextB = enumeratorB.MoveNext();
            if (movedNextA != movedNextB)
            {
              result = movedNextA ? -1 : 1;
              comparedPairs[identityPair] = result;
              return result;
            }

            if (!movedNextA)
            {
              break;
            }

            if ((result = CompareDeep(comparedPairs, valueType, enumeratorA.Current, enumeratorB.Current, predicate, providerA, providerB)) != 0)
            {
              comparedPairs[identityPair] = result;
              return result;
            }
          }
        }
        else
        {
          // Anything that is neither metadata provider, dictionary nor non-string enumerable is
          // treated as a scalar value.
          result = CompareValues(type ?? objectA.GetType(), objectA, objectB);
          comparedPairs[identityPair] = result;
          return result;
        }
      }
      
      comparedPairs[identityPair] = result;
      return result;
    }

    /// <summary>
    /// Compares two values.
    /// </summary>
    /// <param name="type">The type handle.</param>
    /// <param name="valueA">The value A.</param>
    /// <param name="valueB">The value B.</param>
    /// <returns>0 if both are equal, -1 if objectA is less than objectB, else 1.</returns>
    private static int CompareValues(Type type, object valueA, object valueB)
    {
      if (valueA == valueB)
      {
        return 0;
      }

      if (valueA is double doubleA)
      {
        if (!(valueB is double doubleB))
        {
          return -1;
        }

        // Values within tolerance count as equal (0) before any ordering is done. CompareTo
        // therefore only decides between values that are clearly apart, and NaN is handled by the
        // NaN-aware check.
        return MathPrecision.AlmostEqualNaNAware(doubleA, doubleB) ? 0 : doubleA.CompareTo(doubleB);
      }

      if (valueA is float floatA)
      {
        if (!(valueB is float floatB))
        {
          return -1;
        }

        return MathPrecision.AlmostEqualNaNAware(floatA, floatB) ? 0 : floatA.CompareTo(floatB);
      }

      if (valueA is string stringA)
      {
        if (!(valueB is string stringB))
        {
          return -1;
        }

        return stringA.CompareTo(stringB);
      }

      if (valueA is Enum)
      {
        if (!(valueB is Enum))
        {
          return -1;
        }

        // Both enums are converted to decimal, which holds every underlying type's range.
        // Enums are then ordered by their numeric values.
        return Convert.ToDecimal(valueA).CompareTo(Convert.ToDecimal(valueB));
      }

      if (valueA is Vector2D v2A)
      {
        if (!(valueB is Vector2D v2B))
        {
          return -1;
        }

        // Tolerance is applied to the whole vector first. Only vectors that are clearly unequal
        // are then ordered by X and, on a tie, by Y.
        if (v2A.AlmostEqualNaNAware(ref v2B))
        {
          return 0;
        }

        var i = v2A.X.CompareTo(v2B.X);
        if (i != 0)
        {
          return i;
        }

        return v2A.Y.CompareTo(v2B.Y);
      }

      if (valueA is Vector3D v3A)
      {
        if (!(valueB is Vector3D v3B))
        {
          return -1;
        }

        if (v3A.AlmostEqualNaNAware(ref v3B))
        {
          return 0;
        }

        var i = v3A.X.CompareTo(v3B.X);
        if (i != 0)
        {
          return i;
        }

        i = v3A.Y.CompareTo(v3B.Y);
        if (i != 0)
        {
          return i;
        }

        return v3A.Z.CompareTo(v3B.Z);
      }

      if (valueA is Vector4D v4A)
      {
        if (!(valueB is Vector4D v4B))
        {
          return -1;
        }

        if (v4A.AlmostEqualNaNAware(ref v4B))
        {
          return 0;
        }

        var i = v4A.X.CompareTo(v4B.X);
        if (i != 0)
        {
          return i;
        }

        i = v4A.Y.CompareTo(v4B.Y);
        if (i != 0)
        {
          return i;
        }

        i = v4A.Z.CompareTo(v4B.Z);
        if (i != 0)
        {
          return i;
        }

        return v4A.W.CompareTo(v4B.W);
      }

      if (valueA is Matrix2D m2A)
      {
        if (!(valueB is Matrix2D m2B))
        {
          return -1;
        }

        // The four elements are walked in index order, each with its own tolerance. The first
        // element that clearly differs decides, e.g. [1,2,3,4] before [1,5,0,0] gives -1.
        for (var i = 0; i < 4; i++)
        {
          var a = m2A[i];
          var b = m2B[i];
          var compare = MathPrecision.AlmostEqualNaNAware(a, b) ? 0 : a.CompareTo(b);
          if (compare != 0)
          {
            return compare;
          }
        }

        return 0;
      }

      if (valueA is Matrix3D m3A)
      {
        if (!(valueB is Matrix3D m3B))
        {
          return -1;
        }

        // The same per-element rule as for Matrix2D, over nine elements.
        for (var i = 0; i < 9; i++)
        {
          var a = m3A[i];
          var b = m3B[i];
          var compare = MathPrecision.AlmostEqualNaNAware(a, b) ? 0 : a.CompareTo(b);
          if (compare != 0)
          {
            return compare;
          }
        }

        return 0;
      }

      if (valueA is Matrix4D m4A)
      {
        if (!(valueB is Matrix4D m4B))
        {
          return -1;
        }

        // The same per-element rule as for Matrix2D, over sixteen elements.
        for (var i = 0; i < 16; i++)
        {
          var a = m4A[i];
          var b = m4B[i];
          var compare = MathPrecision.AlmostEqualNaNAware(a, b) ? 0 : a.CompareTo(b);
          if (compare != 0)
          {
            return compare;
          }
        }

        return 0;
      }

      if (valueA is Quaternion4D q4A)
      {
        if (!(valueB is Quaternion4D q4B))
        {
          return -1;
        }

        // The tolerance check comes first; ordering then goes X, Y, Z, W.
        if (q4A.AlmostEqualNaNAware(ref q4B))
        {
          return 0;
        }

        var i = q4A.X.CompareTo(q4B.X);
        if (i != 0)
        {
          return i;
        }

        i = q4A.Y.CompareTo(q4B.Y);
        if (i != 0)
        {
          return i;
        }

        i = q4A.Z.CompareTo(q4B.Z);
        if (i != 0)
        {
          return i;
        }

        return q4A.W.CompareTo(q4B.W);
      }

      // This generic IComparable check comes after the floating-point and geometry cases, so their
      // tolerance rules take precedence for those types.
      if (valueA is IComparable comparableA)
      {
        return !(valueB is IComparable) ? -1 : comparableA.CompareTo(valueB);
      }

      if (valueA is byte[] arrayA)
      {
        if (!(valueB is byte[] arrayB))
        {
          return -1;
        }

        return Sequence.ArrayCompare(arrayA, arrayB);
      }

      // Past this point the values have no known ordering. A null side sorts last, different
      // runtime types are ordered by full type name, and two values of the same type count as
      // equal.
      if (valueA == null || valueB == null)
      {
        return valueA == null ? 1 : -1;
      }

      return valueA.GetType() != valueB.GetType()
          ? valueA.GetType().FullName.CompareTo(valueB.GetType().FullName)
          : 0;
    }

    /// <summary>
    /// Determines whether the specified type is a value compare type.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns></returns>
    private static bool IsValueCompareType(Type type)
    {
      // Element types listed here let arrays be compared as flat values instead of element by
      // element with recursion. Unlike IsValueEqualType, this also accepts any IComparable, so
      // string[] qualifies.
      return type.IsPrimitive ||
        type.IsEnum ||
        type == typeof(DateTime) ||
        type == typeof(TimeSpan) ||
        type == typeof(GPSTime) ||
        type == typeof(Vector2D) ||
        type == typeof(Vector3D) ||
        type == typeof(Vector4D) ||
        type == typeof(Matrix2D) ||
        type == typeof(Matrix3D) ||
        type == typeof(Matrix4D) ||
        type == typeof(Quaternion4D) ||
        typeof(IComparable).IsAssignableFrom(type);
    }

    /// <summary>
    /// Returns items are metadata providers are the specified type.
    /// </summary>
    /// <typeparam name="T">The type itself.</typeparam>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <returns>The sequence itself.</returns>
    public static IEnumerable<DomainObjectItem<T>> FlattenDomainObject<T>(IMetadataProvider metadataProvider)
        where T : class, IMetadataProvider
    {
      return FlattenDomainObject<T>(new IdentitySet<IMetadataProvider>(), false, true, metadataProvider, null);
    }

    /// <summary>
    /// Returns items are metadata providers are the specified type.
    /// </summary>
    /// <typeparam name="T">The target type.</typeparam>
    /// <param name="expanded">A value indicating whether to flatten in object depth (default) or in type depth (<see cref="FlattenDomainObjectCollapsed{T}(IdentitySet{IMetadataProvider},bool,IMetadataProvider,Func{IPropertyMetadata,bool},IdentityDictionary{TreeNode{DomainObjectItem{T}}})"/>).</param>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <returns>The sequence itself.</returns>
    public static IEnumerable<DomainObjectItem<T>> FlattenDomainObject<T>(bool expanded, IMetadataProvider metadataProvider)
        where T : class, IMetadataProvider
    {
      return FlattenDomainObject<T>(new IdentitySet<IMetadataProvider>(), expanded, true, metadataProvider, null);
    }

    /// <summary>
    /// Returns items are metadata providers are the specified type.
    /// </summary>
    /// <typeparam name="T">The type itself.</typeparam>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <param name="propertyPredicate">A predicate for relevant properties.</param>
    /// <returns>The sequence itself.</returns>
    public static IEnumerable<DomainObjectItem<T>> FlattenDomainObject<T>(IMetadataProvider metadataProvider, Func<IPropertyMetadata, bool> propertyPredicate)
        where T : class, IMetadataProvider
    {
      return FlattenDomainObject<T>(new IdentitySet<IMetadataProvider>(), false, true, metadataProvider, propertyPredicate);
    }

    /// <summary>
    /// Returns items are metadata providers are the specified type.
    /// </summary>
    /// <typeparam name="T">The target type.</typeparam>
    /// <param name="expanded">A value indicating whether to flatten in object depth (default) or in type depth (<see cref="FlattenDomainObjectCollapsed{T}(IdentitySet{IMetadataProvider},bool,IMetadataProvider,Func{IPropertyMetadata,bool},IdentityDictionary{TreeNode{DomainObjectItem{T}}})"/>).</param>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <param name="propertyPredicate">A predicate for relevant properties.</param>
    /// <returns>The sequence itself.</returns>
    public static IEnumerable<DomainObjectItem<T>> FlattenDomainObject<T>(bool expanded, IMetadataProvider metadataProvider, Func<IPropertyMetadata, bool> propertyPredicate)
        where T : class, IMetadataProvider
    {
      return FlattenDomainObject<T>(new IdentitySet<IMetadataProvider>(), expanded, true, metadataProvider, propertyPredicate);
    }

    /// <summary>
    /// Returns items are metadata providers are the specified type.
    /// </summary>
    /// <typeparam name="T">The target type.</typeparam>
    /// <param name="context">The already "visited" contract objects.</param>
    /// <param name="expanded">A value indicating whether to flatten in object depth (default) or in type depth (<see cref="FlattenDomainObjectCollapsed{T}(IdentitySet{IMetadataProvider},bool,IMetadataProvider,Func{IPropertyMetadata,bool},IdentityDictionary{TreeNode{DomainObjectItem{T}}})"/>).</param>
    /// <param name="strict">A value indicating whether to return the metadata provider properties (true) or all contract properties (false).</param>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <param name="propertyPredicate">A predicate for relevant properties.</param>
    /// <returns>The sequence itself.</returns>
    public static IEnumerable<DomainObjectItem<T>> FlattenDomainObject<T>(IdentitySet<IMetadataProvider> context, bool expanded, bool strict, IMetadataProvider metadataProvider, Func<IPropertyMetadata, bool> propertyPredicate)
        where T : class, IMetadataProvider
    {
      if (context == null)
      {
        throw new ArgumentNullException("context");
      }

      if (!expanded)
      {
        return FlattenDomainObjectCollapsed<T>(context, strict, metadataProvider, propertyPredicate, null);
      }

      return FlattenDomainObjectExpanded<T>(context, strict, null, metadataProvider, propertyPredicate, null);
    }

    /// <summary>
    /// Returns items are metadata providers are the specified type in type depth, effectively collapsing instances.
    /// </summary>
    /// <typeparam name="T">The target type.</typeparam>
    /// <param name="context">The already "visited" contract objects.</param>
    /// <param name="strict">A value indicating whether to return the metadata provider properties (true) or all contract properties (false).</param>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <param name="propertyPredicate">A predicate for relevant properties.</param>
    /// <param name="treeNodes">A dictionary storing already visited nodes and mapping them to their flattened input.</param>
    /// <returns>The sequence itself.</returns>
    public static IEnumerable<DomainObjectItem<T>> FlattenDomainObjectCollapsed<T>(IdentitySet<IMetadataProvider> context, bool strict, IMetadataProvider metadataProvider, Func<IPropertyMetadata, bool> propertyPredicate, IdentityDictionary<TreeNode<DomainObjectItem<T>>> treeNodes)
        where T : class, IMetadataProvider
    {
      // This walk is breadth-first. Each queue entry holds (property, owner, value, index, parent
      // tree node). The root has no property or owner, index -1 and no parent.
      if (metadataProvider == null)
      {
        yield break;
      }

      // Collect sub objects for final yield
      var queue = new Queue<(IPropertyMetadata, IMetadataProvider, IMetadataProvider, int, TreeNode<DomainObjectItem<T>>)>();
      queue.Enqueue((null, null, metadataProvider, -1, null));
      while (queue.Count > 0)
      {
        var item = queue.Dequeue();
        // An object that was already visited is not yielded again. When a tree is kept, the repeat
        // is still linked under its current parent, so each parent lists all of its children.
        if (!context.Add(item.Item3))
        {
          if (treeNodes != null)
          {
            if (item.Item3 is T metadataProviderT)
            {
              var yieldNode = new TreeNode<DomainObjectItem<T>>(new DomainObjectItem<T>(item.Item1, item.Item2, metadataProviderT, item.Item4));
              item.Item5?.AddChild(yieldNode);
            }
          }

          // The queue always contains IMetadataProvider elements, enqueue only checks for null
          continue;
        }

        if (item.Item3 is T metadataProvider2)
        {
          // When a tree is kept and this object was seen in an earlier walk, its stored subtree is
          // replayed instead of walked again. The identity set drops items that repeat within that
          // subtree.
          if (treeNodes != null && treeNodes.TryGetValue(metadataProvider2, out var node))
          {
            var distinct = new IdentitySet<T>();
            foreach (var treeNodeResult in node.Flatten().Where(n => distinct.Add(n.Value)))
            {
              yield return treeNodeResult;
            }

            continue;
          }

          var yieldItem = new DomainObjectItem<T>(item.Item1, item.Item2, metadataProvider2, item.Item4);
          if (treeNodes != null)
          {
            var yieldNode = new TreeNode<DomainObjectItem<T>>(yieldItem);
            treeNodes.Add(metadataProvider2, yieldNode);
            if (item.Item5 != null)
            {
              item.Item5.AddChild(yieldNode);
            }

            // Always set the node, even if there are no children, to satisfy every key
            item.Item5 = yieldNode;
          }

          yield return yieldItem;

          // The consumer may replace the item's value while it is being yielded. The replacement
          // is then walked instead of the original, and it is skipped if it is null or already
          // visited.
          if (!ReferenceEquals(item.Item3, yieldItem.Value))
          {
            // Use the actual (maybe changed) value as the container
            item.Item3 = yieldItem.Value;
            if (item.Item3 == null || !context.Add(item.Item3))
            {
              continue;
            }
          }
        }

        // Add properties to queue
        Enqueue(strict, propertyPredicate, queue, item);
      }
    }

    /// <summary>
    /// Enqueues all children of an item.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="strict"></param>
    /// <param name="propertyPredicate"></param>
    /// <param name="queue"></param>
    /// <param name="tuple"></param>
    private static void Enqueue<T>(
      bool strict,
      Func<IPropertyMetadata, bool> propertyPredicate,
      Queue<(IPropertyMetadata, IMetadataProvider, IMetadataProvider, int, TreeNode<DomainObjectItem<T>>)> queue,
      (IPropertyMetadata, IMetadataProvider, IMetadataProvider, int, TreeNode<DomainObjectItem<T>>) tuple)
        where T : class, IMetadataProvider
    {
      // strict limits the walk to properties holding metadata providers; otherwise all contract
      // properties are read. Only values that are metadata providers at runtime are queued.
      var metadataProviderProperties = strict
          ? tuple.Item3.Metadata.MetadataProviderProperties
          : tuple.Item3.Metadata.ContractProperties;
      if (propertyPredicate != null)
      {
        metadataProviderProperties = metadataProviderProperties.Where(propertyPredicate);
      }

      foreach (var property in metadataProviderProperties)
      {
        var value = property.Get(tuple.Item3);
        if (value is IMetadataProvider metadataProviderInstance)
        {
          queue.Enqueue((property, tuple.Item3, metadataProviderInstance, -1, tuple.Item5));
        }
      }

      var enumerableProperties = tuple.Item3.Metadata.EnumerableMetadataProviderProperties;
      if (propertyPredicate != null)
      {
        enumerableProperties = enumerableProperties.Where(propertyPredicate);
      }

      foreach (var property in enumerableProperties)
      {
        var enumerableValue = (IEnumerable<IMetadataProvider>)property.Get(tuple.Item3);
        if (enumerableValue != null)
        {
          // Clone the enumerable
          tuple.Item4 = 0;
          // Iterating a ToList snapshot keeps the queue stable if a consumer changes the
          // collection during the walk. The index counts null slots too, e.g. [a, null, b] queues
          // a at 0 and b at 2.
          foreach (var item2 in enumerableValue.ToList())
          {
            if (item2 != null)
            {
              queue.Enqueue((property, tuple.Item3, item2, tuple.Item4, tuple.Item5));
            }

            ++tuple.Item4;
          }
        }
      }

      // Dictionaries
      var dictionaryProperties = tuple.Item3.Metadata.DictionaryMetadataProviderProperties;
      if (propertyPredicate != null)
      {
        dictionaryProperties = dictionaryProperties.Where(propertyPredicate);
      }

      foreach (var property in dictionaryProperties)
      {
        // Index 0 is the key type and index 1 the value type. Getters are cached per dictionary
        // type, so reflection runs once per type.
        var args = property.PropertyType.GetGenericArguments();
        Func<object, object> keyGetter = null;
        if (typeof(IMetadataProvider).IsAssignableFrom(args[0]))
        {
          keyGetter = KeyValuePairKeyGetter.GetOrAdd(
            property.PropertyType,
            _ => (Func<object, object>)DelegateFactory.CreateGetter(typeof(KeyValuePair<,>).MakeGenericType(args).GetProperty("Key")));
        }

        Func<object, object> valueGetter = null;
        if (typeof(IMetadataProvider).IsAssignableFrom(args[1]))
        {
          valueGetter = KeyValuePairValueGetter.GetOrAdd(
            property.PropertyType,
            _ => (Func<object, object>)DelegateFactory.CreateGetter(typeof(KeyValuePair<,>).MakeGenericType(args).GetProperty("Value")));
        }

        // If either key or value are a model object, flatten it in
        var dictionaryValue = (IEnumerable)property.Get(tuple.Item3);
        if (dictionaryValue != null)
        {
          // Each entry is a boxed KeyValuePair. Keys and values are queued separately with index
          // -1, because dictionary entries have no position.
          foreach (var item2 in dictionaryValue.Cast<object>().ToList())
          {
            if (keyGetter != null && keyGetter(item2) is IMetadataProvider key)
            {
              queue.Enqueue((property, tuple.Item3, key, -1, tuple.Item5));
            }

            if (valueGetter != null && valueGetter(item2) is IMetadataProvider value)
            {
              queue.Enqueue((property, tuple.Item3, value, -1, tuple.Item5));
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns items are metadata providers are the specified type in type depth.
    /// </summary>
    /// <typeparam name="T">The target type.</typeparam>
    /// <param name="context">The already "visited" contract objects.</param>
    /// <param name="strict">A value indicating whether to return the metadata provider properties (true) or all contract properties (false).</param>
    /// <param name="instance">The instance of the parent metadata provider's property.</param>
    /// <param name="value">The metadata provider.</param>
    /// <param name="propertyPredicate">A predicate for relevant properties.</param>
    /// <param name="treeNodes">A dictionary storing already visited nodes and mapping them to their flattened input.</param>
    /// <returns>The sequence itself.</returns>
    public static IEnumerable<DomainObjectItem<T>> FlattenDomainObjectExpanded<T>(IdentitySet<IMetadataProvider> context, bool strict, IMetadataProvider instance, IMetadataProvider value, Func<IPropertyMetadata, bool> propertyPredicate, IDictionary<Pair<IMetadataProvider>, TreeNode<DomainObjectItem<T>>> treeNodes)
        where T : class, IMetadataProvider
    {
      if (value == null)
      {
        yield break;
      }

      // Collect sub objects for final yield
      var queue = new Queue<(IPropertyMetadata, IMetadataProvider, IMetadataProvider, int, TreeNode<DomainObjectItem<T>>)>();
      queue.Enqueue((null, instance, value, -1, null));
      while (queue.Count > 0)
      {
        var item = queue.Dequeue();
        // In the expanded walk, an object reached through two owners is yielded once per path. The
        // context set below only prevents its children from being expanded more than once.
        if (item.Item3 is T contractProviderTarget)
        {
          // The instance may be known
          Pair<IMetadataProvider> treeNodeInfo = null;
          if (treeNodes != null && item.Item2 != null)
          {
            // Stored subtrees are keyed by the (owner, value) pair, compared by identity. The same
            // value under a different owner therefore starts a new node.
            if (treeNodes.TryGetValue(treeNodeInfo = new Pair<IMetadataProvider>(item.Item2, contractProviderTarget, IdentityComparer<IMetadataProvider>.Instance), out var node))
            {
              foreach (var treeNodeResult in node.Flatten())
              {
                yield return treeNodeResult;
              }

              continue;
            }
          }

          var yieldItem = new DomainObjectItem<T>(item.Item1, item.Item2, contractProviderTarget, item.Item4);
          if (treeNodeInfo != null)
          {
            var yieldNode = new TreeNode<DomainObjectItem<T>>(yieldItem);
            treeNodes.Add(treeNodeInfo, yieldNode);
            if (item.Item5 != null)
            {
              item.Item5.AddChild(yieldNode);
            }

            // Always set the node, even if there are no children, to satisfy every key
            item.Item5 = yieldNode;
          }

          yield return yieldItem;

          // A value replaced by the consumer becomes the container whose children are queued next.
          if (!ReferenceEquals(item.Item3, yieldItem.Value))
          {
            // Use the actual (maybe changed) value as the container
            item.Item3 = yieldItem.Value;
          }
        }

        // Add properties to queue
        if (item.Item3 != null && context.Add(item.Item3))
        {
          // context.Add both checks and marks the object, so each object's properties are queued
          // at most once per walk.
          Enqueue(strict, propertyPredicate, queue, item);
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether this object is constant.
    /// </summary>
    [XmlIgnore]
    public bool IsConstant => this.isConstant;

    /// <summary>
    /// Gets a value indicating whether this object is deeply valid.
    /// </summary>
    public virtual bool IsDeepValid => IsEntityDeepValid(this);

    /// <summary>
    /// Gets a value indicating whether this object is read only.
    /// </summary>
    [XmlIgnore]
    public bool IsReadOnly => this.isReadOnly;

    /// <summary>
    /// Gets a value indicating whether this metadata provider is valid
    /// (e.g. all constraints are satisfied).
    /// </summary>
    public virtual bool IsValid => IsEntityValid(this);

    /// <summary>
    /// Gets the metadata.
    /// </summary>
    public MetadataObject Metadata => TypeMetadataProvider.Instance.GetMetadataForType(this);

    /// <summary>
    /// Fixes object duplcations.
    /// </summary>
    /// <typeparam name="T">The type of object.</typeparam>
    /// <param name="root">The root object.</param>
    /// <param name="comparer">A comparer.</param>
    /// <exception cref="System.ArgumentNullException">Thrown if comparer is null.</exception>
    public static void FixDuplicates<T>(IMetadataProvider root, IEqualityComparer<T> comparer)
        where T : class, IMetadataProvider
    {
      // Null or read-only roots are left untouched, and in that case the comparer is not checked.
      if (root == null || root.IsReadOnlyNoThrow())
      {
        return;
      }

      if (comparer == null)
      {
        throw new ArgumentNullException("comparer");
      }

      var dict = new Dictionary<T, T>(comparer);
      // The expanded walk yields every occurrence with its owner and property, so each reference
      // can be rewritten on its own.
      var objects = FlattenDomainObject<T>(true, root).ToList();

      // First pass: values held by immutable properties become the canonical instances, because
      // those slots cannot be reassigned. Of several equal ones, the first seen wins.
      foreach (var item in objects)
      {
        if (item.Property == null || item.Property.IsImmutable)
        {
          if (!dict.ContainsKey(item.Value))
          {
            dict.Add(item.Value, item.Value);
          }
        }
      }

      // Second pass: a value equal to a known canonical instance, but a different reference, is
      // replaced when its property is mutable and its owner is writable. An unseen value becomes
      // canonical itself, e.g. for equal p1, p2, p3 in mutable slots, p2 and p3 are replaced by
      // p1.
      foreach (var item in objects)
      {
        if (dict.TryGetValue(item.Value, out var temp))
        {
          if (!ReferenceEquals(item.Value, temp) && !item.Property.IsImmutable && !item.Instance.IsReadOnlyNoThrow())
          {
            item.SetValue(temp);
          }
        }
        else
        {
          dict.Add(item.Value, item.Value);
        }
      }
    }

    /// <summary>
    /// Determines whether an entity is deep valid.
    /// </summary>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <returns>
    ///   <c>True</c> if the object is deep valid, otherwise <c>false</c>.
    /// </returns>
    public static bool IsEntityDeepValid(IMetadataProvider metadataProvider)
    {
      // The root is marked as visited up front, so a cycle that leads back to it stops there.
      var visitedMap = new IdentitySet { metadataProvider };
      return IsEntityValid(metadataProvider, visitedMap, true);
    }

    /// <summary>
    /// Determines whether an entity is valid.
    /// </summary>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <returns>
    ///   <c>True</c> if the object is valid, otherwise <c>false</c>.
    /// </returns>
    public static bool IsEntityValid(IMetadataProvider metadataProvider)
    {
      var visitedMap = new IdentitySet { metadataProvider };
      return IsEntityValid(metadataProvider, visitedMap, false);
    }

    /// <summary>
    /// Determines whether an entity is valid.
    /// </summary>
    /// <param name="metadataProvider">The metadata provider.</param>
    /// <param name="visitedMap">A already visited objects. Used to prevent deep validation loops.</param>
    /// <param name="deep">Determines whether a deep or shallow validation is desired.</param>
    /// <returns>
    ///   <c>True</c> if the object is deep valid, otherwise <c>false</c>.
    /// </returns>
    private static bool IsEntityValid(IMetadataProvider metadataProvider, IdentitySet visitedMap, bool deep)
    {
      // Validation stops at the first failing property, because All short-circuits.
      return metadataProvider.Metadata.Properties.Values.All(p => IsPropertyValid(p, metadataProvider, visitedMap, deep));
    }

    /// <summary>
    /// Determines whether a property is valid/deep valid.
    /// </summary>
    /// <param name="property">The property.</param>
    /// <param name="entity">The entity.</param>
    /// <param name="visitedMap">A already visited objects. Used to prevent deep validation loops.</param>
    /// <param name="deep">Determines whether a deep or shallow validation is desired.</param>
    /// <returns>
    ///   <c>True</c> if the object is deep valid, otherwise <c>false</c>.
    /// </returns>
    private static bool IsPropertyValid(IPropertyMetadata property, IMetadataProvider entity, IdentitySet visitedMap, bool deep)
    {
      // Properties declared on an interface that this entity does not implement are skipped and
      // count as valid.
      if (!property.InterfaceType.IsInstanceOfType(entity))
      {
        return true;
      }

      // Constraints are checked on every property before any deep recursion, so a shallow failure
      // ends the check without descending.
      var obj = property.Get(entity);

      // Check for constraints.
      if (!property.CheckedConstraints.AreSatisfied(obj))
      {
        return false;
      }

      if (!deep)
      {
        return true;
      }

      // If it is a entity -> recurse.
      if (obj is IMetadataProvider model && !visitedMap.Contains(model))
      {
        visitedMap.Add(model);
        // Objects are marked before the recursion, so shared or cyclic references are validated
        // only once.
        return IsEntityValid(model, visitedMap, true);
      }

      // If it is an enumerable of entity objects -> iterate.
      if (obj is IEnumerable<IMetadataProvider> enumerable)
      {
        // Null items and items that were already visited are skipped. The first invalid item ends
        // the check.
        foreach (var m in enumerable.Where(p => p != null && !visitedMap.Contains(p)))
        {
          visitedMap.Add(m);
          if (!IsEntityValid(m, visitedMap, true))
          {
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Replaces an item in a collection or property.
    /// </summary>
    /// <param name="property">The property metadata.</param>
    /// <param name="owner">The owner.</param>
    /// <param name="oldItem">The old item.</param>
    /// <param name="newItem">The new item.</param>
    [System.Diagnostics.Conditional("DEBUG")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public static void ReplaceProperty(IPropertyMetadata property, IMetadataProvider owner, object oldItem, object newItem)
    {
      // When the property holds a list, only the first occurrence of oldItem is replaced, and only
      // if it is present. Otherwise the property itself is set when it is writable. Because of the
      // Conditional attribute, calls are compiled only in DEBUG builds.
      if (property.Get(owner) is IList list)
      {
        var index = list.IndexOf(oldItem);
        if (index >= 0)
        {
          list[index] = newItem;
        }
      }
      else if (property.IsWritable)
      {
        property.Set(owner, newItem);
      }
    }

    /// <summary>
    /// Marks the object as constant and provides support for method chaining.
    /// </summary>
    /// <typeparam name="T">The domain object's type.</typeparam>
    /// <returns>The domain object's type.</returns>
    public virtual T AsConstant<T>() where T : DomainObject
    {
      // This also makes the object and its children read-only.
      MakeConstant();
      return (T)this;
    }

    /// <summary>
    /// Marks the object as readonly and provides support for method chaining.
    /// </summary>
    /// <typeparam name="T">The domain object's type.</typeparam>
    /// <returns>The domain object's type.</returns>
    public virtual T AsReadOnly<T>() where T : DomainObject
    {
      MakeReadOnly();
      return (T)this;
    }

    /// <summary>
    /// Clones the current runtime property into a new instance using the given cloning context.
    /// </summary>
    /// <param name="context">The cloning context.</param>
    /// <returns>The cloned object.</returns>
    public virtual IDomainObject CreateWritableClone(CloningContext context)
    {
      if (context == null)
      {
        throw new ArgumentNullException("context");
      }

      // The context is required so that clones of related objects share one cloning pass.
      return CloneFactory.Default.Clone<DomainObject>(context, this);
    }

    /// <summary>
    /// Marks the current runtime type and this object as constant.
    /// </summary>
    public virtual void MakeConstant()
    {
      // The flag makes repeated and cyclic calls return at once.
      if (this.isConstant)
      {
        return;
      }

      // Become readonly, too.
      MakeReadOnly();

      // Constant implies read-only. The flag is set before the children are visited, so a cycle
      // that reaches this object again stops at the check above.
      this.isConstant = true;

      // The per-type action is built once and reused. GetOrAdd may run the factory more than once
      // under contention, but all callers get the same stored delegate.
      var action = MakeConstantActionCache.TryGetValue(this.GetType(), out var existingAction)
        ? existingAction
        : MakeConstantActionCache.GetOrAdd(this.GetType(), CreateMakeConstantAction);
      action(this);
    }

    /// <summary>
    /// Marks the current runtime type and this object as readonly.
    /// </summary>
    public virtual void MakeReadOnly()
    {
      if (this.isReadOnly)
      {
        return;
      }

      // The flag is set before the children are visited, so cyclic graphs terminate.
      this.isReadOnly = true;

      var action = MakeReadOnlyActionCache.TryGetValue(this.GetType(), out var existingAction)
        ? existingAction
        : MakeReadOnlyActionCache.GetOrAdd(this.GetType(), CreateMakeReadOnlyAction);
      action(this);
    }

    /// <summary>
    /// Marks the object as constant and provides support for method chaining.
    /// </summary>
    /// <returns>The domain object's type.</returns>
    IDomainObject IDomainObject.AsConstant()
    {
      return AsConstant<DomainObject>();
    }

    /// <summary>
    /// Marks the object as readonly and provides support for method chaining.
    /// </summary>
    /// <returns>The domain object's type.</returns>
    IDomainObject IDomainObject.AsReadOnly()
    {
      return AsReadOnly<DomainObject>();
    }

    /// <summary>
    /// Clones the current runtime property into a new instance using a default cloning context.
    /// </summary>
    /// <returns>The cloned object.</returns>
    IDomainObject IDomainObject.CreateWritableClone()
    {
      return this.CreateWritableClone(new CloningContext());
    }

    /// <summary>
    /// Clones the data from another instance into the current instance.
    /// </summary>
    /// <param name="other">The other instance.</param>
    protected void CloneFrom(DomainObject other)
    {
      // Each call uses its own new cloning context.
      CloneFactory.Default.CloneFrom(new CloningContext(), this, other);
    }

    /// <summary>
    /// Throws an exception if a readonly instance should becode modified.
    /// </summary>
    protected void ThrowIfReadOnly()
    {
      if (IsReadOnly)
      {
        throw new NotSupportedException("Modifying a readonly domain object is not supported");
      }
    }

    protected DomainObject()
    {
    }

    /// <summary>
    /// The base of a clone constructor; the derived class copies its own fields.
    /// </summary>
    protected DomainObject(DomainObject other)
    {
    }

    /// <summary>
    /// Called by a setter before the named property changes; a readonly instance refuses.
    /// </summary>
    protected void OnPropertyChanging(string propertyName)
    {
      ThrowIfReadOnly();
    }

    /// <summary>
    /// Creates an action.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <param name="action">The action.</param>
    /// <param name="enumerableAction">The enumerable action.</param>
    /// <returns>The created action.</returns>
    private static Action<IDomainObject> CreateAction(Type type, MethodInfo action, MethodInfo enumerableAction)
    {
      // The delegate is emitted once per runtime type. It calls the action on each
      // metadata-provider property, each enumerable of them and each provider-keyed or
      // provider-valued dictionary. The last constructor argument lets it call the private static
      // enumerable overloads.
      var method = new DynamicMethod(action.Name + type.Name, typeof(void), new[] { typeof(IDomainObject) }, typeof(DomainObject).Module, true)
      {
        InitLocals = false
      };

      var generator = method.GetILGenerator();
      foreach (var property in TypeMetadataProvider.Instance.GetMetadataForType(type)
        .Properties.Values.Where(p => p.IsMetadataProvider || p.IsEnumerableMetadataProvider || p.IsDictionaryMetadataProvider))
      {
        // The getter is looked up on the property's interface type. A property without a public
        // getter there makes building the delegate throw.
        var getterInfo = property.InterfaceType.GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public)?.GetGetMethod();
        if (getterInfo == null)
        {
          throw new Exception(string.Format("Missing getter for {0}.{1}", type, property.Name));
        }

        // Get the value from the instance's getter
        generator.Emit(OpCodes.Ldarg_0);
        generator.Emit(OpCodes.Callvirt, getterInfo);

        // Generate a branch with Dup for the null case
        var isNull = generator.DefineLabel();
        // Dup keeps one copy for the null test, which Brfalse_S consumes. The remaining copy is
        // either consumed by the call or popped on the null path, so the stack is empty after each
        // property.
        generator.Emit(OpCodes.Dup);
        generator.Emit(OpCodes.Brfalse_S, isNull);

        if (property.IsEnumerableMetadataProvider)
        {
          generator.Emit(OpCodes.Call, enumerableAction);
        }
        else
        if (property.IsDictionaryMetadataProvider)
        {
          // The dictionary and the key/values are hashable, every of those entities must be enumerated
          var args = property.PropertyType.GetGenericArguments();
          if (typeof(IMetadataProvider).IsAssignableFrom(args[0]))
          {
            if (typeof(IMetadataProvider).IsAssignableFrom(args[1]))
            {
              // Dup the dictionary object to reuse it
              generator.Emit(OpCodes.Dup);
            }

            // Query the Keys property and handle it
            generator.Emit(OpCodes.Callvirt, typeof(IDictionary).GetProperty("Keys").GetGetMethod());
            generator.Emit(OpCodes.Call, enumerableAction);
          }

          if (typeof(IMetadataProvider).IsAssignableFrom(args[1]))
          {
            // Query the Values property and handle it
            generator.Emit(OpCodes.Callvirt, typeof(IDictionary).GetProperty("Values").GetGetMethod());
            generator.Emit(OpCodes.Call, enumerableAction);
          }
        }
        else
        {
          generator.Emit(OpCodes.Callvirt, action);
        }

        var next = generator.DefineLabel();
        generator.Emit(OpCodes.Br, next);

        generator.MarkLabel(isNull);

        // Remove the Dup'd object
        generator.Emit(OpCodes.Pop);

        generator.MarkLabel(next);
      }

      // The stack is empty here, because every property branch leaves it balanced.
      generator.Emit(OpCodes.Ret);

      return (Action<IDomainObject>)method.CreateDelegate(typeof(Action<IDomainObject>));
    }

    /// <summary>
    /// Creates an action that calls MakeConstant on an instance.
    /// </summary>
    /// <param name="type">The type of the instance.</param>
    /// <returns>The make constant action.</returns>
    private static Action<IDomainObject> CreateMakeConstantAction(Type type)
    {
      var makeConstant = typeof(IDomainObject).GetMethod("MakeConstant", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
      var makeConstantForEnumerable = typeof(DomainObject).GetMethod("MakeConstant", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IEnumerable<IMetadataProvider>) }, null);
      return CreateAction(type, makeConstant, makeConstantForEnumerable);
    }

    /// <summary>
    /// Creates an action that calls MakeReadOnly on an instance.
    /// </summary>
    /// <param name="type">The type of the instance.</param>
    /// <returns>The make readonly action.</returns>
    private static Action<IDomainObject> CreateMakeReadOnlyAction(Type type)
    {
      var makeReadOnly = typeof(IDomainObject).GetMethod("MakeReadOnly", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
      var makeReadOnlyForEnumerable = typeof(DomainObject).GetMethod("MakeReadOnly", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IEnumerable<IMetadataProvider>) }, null);
      return CreateAction(type, makeReadOnly, makeReadOnlyForEnumerable);
    }

    private static string FormatValue(object value)
    {
      if (value == null)
      {
        return "null";
      }

      var type = value.GetType();
      // Value types are always printed with ToString. Reference values are printed only when their
      // text is shorter than 32 characters; longer ones show just the type name, e.g. a
      // 40-character string prints as System.String.
      if (type.IsPrimitive || type.IsEnum || type.IsValueType)
      {
        return value.ToString();
      }

      var str = value.ToString();
      return str.Length < 32 ? str : type.ToString();
    }

    /// <summary>
    /// Makes an enumerable of domain objects constant.
    /// </summary>
    /// <param name="items">The items.</param>
    [Obfuscation(Exclude = true, ApplyToMembers = false, Feature = "default", StripAfterObfuscation = false)]
    private static void MakeConstant(IEnumerable<IMetadataProvider> items)
    {
      // There might be value objects in this enumerable
      if (items != null)
      {
        // Lists are walked by index, which avoids creating an enumerator. Items that are not
        // IDomainObject are skipped.
        if (items is IList<IMetadataProvider> list)
        {
          for (var i = 0; i < list.Count; i++)
          {
            if (list[i] is IDomainObject domainObject)
            {
              domainObject.MakeConstant();
            }
          }
        }
        else
        if (items is IReadOnlyList<IMetadataProvider> list2)
        {
          for (var i = 0; i < list2.Count; i++)
          {
            if (list2[i] is IDomainObject domainObject)
            {
              domainObject.MakeConstant();
            }
          }
        }
        else
        {
          foreach (var item in items.OfType<IDomainObject>())
          {
            item.MakeConstant();
          }
        }
      }
    }

    /// <summary>
    /// Creates a function that compares two domain objects.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>The check function, otherwise null.</returns>
    private static Func<object, object, bool> MakeEqualsFunc(Type type)
    {
      MethodInfo equalsMethod = null;

      {
        Func<object, object, object> untypedEqualsMethod;

        // First try to find the equals method
        var bestMatchedType = (Type)null;
        // Among the one-parameter Equals overloads that accept this type, the most derived
        // parameter type wins, e.g. for Foo with Equals(object) and Equals(Foo), Equals(Foo) is
        // chosen.
        foreach (var method in type.GetMethods().Where(me => me.Name == "Equals"))
        {
          var parameters = method.GetParameters();
          if (parameters.Length == 1)
          {
            var parameter = parameters[0];
            if (parameter.ParameterType.IsAssignableFrom(type))
            {
              if (bestMatchedType == null || bestMatchedType.IsAssignableFrom(parameter.ParameterType))
              {
                // Prefer derived types
                equalsMethod = method;
                bestMatchedType = parameter.ParameterType;
              }
            }
          }
        }

        if (equalsMethod?.DeclaringType != typeof(object))
        {
          untypedEqualsMethod = DelegateFactory.CreateFunc(equalsMethod);
          if (untypedEqualsMethod != null)
          {
            // The typed overload would fail for an argument of another type, so such an argument
            // yields false before the call.
            return (a, b) => type.IsInstanceOfType(b) && (bool)untypedEqualsMethod(a, b);
          }
        }
      }

      // Try Object::Equals
      equalsMethod = type.GetMethod("Equals", new[] { typeof(object) });
      // Types that only inherit object.Equals get null. AreValuesEqual then falls back to
      // comparing runtime types.
      if (equalsMethod?.DeclaringType != typeof(object))
      {
        var objectEqualsMethod = DelegateFactory.CreateFunc(equalsMethod);
        if (objectEqualsMethod != null)
        {
          return (a, b) => (bool)objectEqualsMethod(a, b);
        }
      }

      return null;
    }

    /// <summary>
    /// Makes an enumerable of domain objects readonly.
    /// </summary>
    /// <param name="items">The items.</param>
    [Obfuscation(Exclude = true, ApplyToMembers = false, Feature = "default", StripAfterObfuscation = false)]
    private static void MakeReadOnly(IEnumerable<IMetadataProvider> items)
    {
      // There might be value objects in this enumerable
      if (items != null)
      {
        if (items is IList<IMetadataProvider> list)
        {
          for (var i = 0; i < list.Count; i++)
          {
            if (list[i] is IDomainObject domainObject)
            {
              domainObject.MakeReadOnly();
            }
          }
        }
        else
        if (items is IReadOnlyList<IMetadataProvider> list2)
        {
          for (var i = 0; i < list2.Count; i++)
          {
            if (list2[i] is IDomainObject domainObject)
            {
              domainObject.MakeReadOnly();
            }
          }
        }
        else
        {
          foreach (var item in items.OfType<IDomainObject>())
          {
            item.MakeReadOnly();
          }
        }
      }
    }

    /// <summary>
    /// Determines whether each property on objectA and objectB are equal.
    /// </summary>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <returns>true if each property on objectA exists on objectB with the same value.</returns>
    public static bool AreDomainObjectsDeepEqual(IMetadataProvider objectA, IMetadataProvider objectB)
    {
      return AreDomainObjectsDeepEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          objectA,
          objectB,
          null,
          null,
          null,
          null,
          null);
    }

    /// <summary>
    /// Determines whether each property on objectA and objectB are equal with having support
    /// for adaptive properties.
    /// </summary>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <param name="predicate">A predicate for each property over both objects.</param>
    /// <returns>true if each property on objectA exists on objectB with the same value.</returns>
    public static bool AreDomainObjectsDeepEqual(IMetadataProvider objectA, IMetadataProvider objectB, Func<DomainObjectDifference, bool> predicate)
    {
      return AreDomainObjectsDeepEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          objectA,
          objectB,
          predicate,
          null,
          null,
          null,
          null);
    }

    /// <summary>
    /// Determines whether each property on objectA and objectB are equal with having support
    /// for adaptive properties.
    /// </summary>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <param name="predicate">A predicate for each property over both objects.</param>
    /// <param name="providerA">A provider handler for the first object.</param>
    /// <param name="providerB">A provider handler for the second object.</param>
    /// <returns>true if each property on objectA exists on objectB with the same value.</returns>
    public static bool AreDomainObjectsDeepEqual(IMetadataProvider objectA, IMetadataProvider objectB, Func<DomainObjectDifference, bool> predicate, Func<object, object, object> providerA, Func<object, object, object> providerB)
    {
      return AreDomainObjectsDeepEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          objectA,
          objectB,
          predicate,
          null,
          null,
          providerA,
          providerB);
    }

    /// <summary>
    /// Determines whether each property on objectA and objectB are equal with having support
    /// for adaptive properties.
    /// </summary>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <param name="predicate">A predicate for each property over both objects.</param>
    /// <param name="differences">The differences.</param>
    /// <returns>true if each property on objectA exists on objectB with the same value.</returns>
    public static bool AreDomainObjectsDeepEqual(IMetadataProvider objectA, IMetadataProvider objectB, Func<DomainObjectDifference, bool> predicate, out List<TreeNode<DomainObjectDifference>> differences)
    {
      // The placeholder root only collects top-level difference nodes. Its children are handed out
      // as the result.
      var idTreeNode = new TreeNode<DomainObjectDifference>(new DomainObjectDifference());
      var retVal = AreDomainObjectsDeepEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          objectA,
          objectB,
          predicate,
          null,
          idTreeNode,
          null,
          null);
      differences = idTreeNode.Children.ToList();

      return retVal;
    }

    /// <summary>
    /// Determines whether each property on objectA and objectB are equal with having support
    /// for adaptive properties.
    /// </summary>
    /// <param name="comparedPairs">All already checked pairs.</param>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <param name="predicate">A predicate objects.</param>
    /// <returns>true if each property on objectA exists on objectB with the same value.</returns>
    /// <exception cref="ArgumentNullException">Thrown if comparedPairs is null.</exception>
    public static bool AreDomainObjectsDeepEqual(
        IDictionary<Utility.IdentityPair, bool?> comparedPairs,
        IMetadataProvider objectA,
        IMetadataProvider objectB,
        Func<DomainObjectDifference, bool> predicate)
    {
      if (comparedPairs == null)
      {
        throw new ArgumentNullException("comparedPairs");
      }

      return AreObjectsDeepEqual(
          comparedPairs,
          null,
          objectA,
          objectB,
          predicate,
          null,
          null,
          null,
          null);
    }

    /// <summary>
    /// Determines whether two objects are equal.
    /// </summary>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    public static bool AreEqual(object a, object b)
    {
      return AreEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          a,
          b,
          null,
          null,
          false,
          out var differences,
          null,
          null);
    }

    /// <summary>
    /// Determines whether two objects are equal using a predicate filter.
    /// </summary>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <param name="predicate">A predicate filter.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    public static bool AreEqual(object a, object b, Func<DomainObjectDifference, bool> predicate)
    {
      return AreEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          a,
          b,
          predicate,
          null,
          false,
          out var differences,
          null,
          null);
    }

    /// <summary>
    /// Determines whether two objects are equal using a predicate filter.
    /// </summary>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <param name="predicate">A predicate filter.</param>
    /// <param name="differences">The identified differences.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    public static bool AreEqual(object a, object b, Func<DomainObjectDifference, bool> predicate, out List<TreeNode<DomainObjectDifference>> differences)
    {
      return AreEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          a,
          b,
          predicate,
          null,
          true,
          out differences,
          null,
          null);
    }

    /// <summary>
    /// Determines whether two objects are equal.
    /// </summary>
    /// <param name="comparedPairs">All already checked pairs.</param>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <param name="predicate">A predicate filter.</param>
    /// <param name="differences">The identified differences.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    /// <exception cref="ArgumentNullException">Thrown if comparedPairs is null.</exception>
    public static bool AreEqual(
        IDictionary<Utility.IdentityPair, bool?> comparedPairs,
        object a,
        object b,
        Func<DomainObjectDifference, bool> predicate,
        out List<TreeNode<DomainObjectDifference>> differences)
    {
      if (comparedPairs == null)
      {
        throw new ArgumentNullException("comparedPairs");
      }

      return AreEqual(
          comparedPairs,
          a,
          b,
          predicate,
          null,
          true,
          out differences,
          null,
          null);
    }

    /// <summary>
    /// Determines whether two objects are equal.
    /// </summary>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <param name="predicate">A predicate filter.</param>
    /// <param name="equalityComparer">An equality comparer for the two objects: If it returns null the object will compared using their public properties, if false then the two objects are in equal.</param>
    /// <param name="differences">The identified differences.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    public static bool AreEqual(object a, object b, Func<DomainObjectDifference, bool> predicate, Func<object, object, IPropertyMetadata, object, object, bool?> equalityComparer, out List<TreeNode<DomainObjectDifference>> differences)
    {
      return AreEqual(
          new Dictionary<Utility.IdentityPair, bool?>(),
          a,
          b,
          predicate,
          equalityComparer,
          true,
          out differences,
          null,
          null);
    }

    /// <summary>
    /// Tries to format the difference as merge-ready text.
    /// </summary>
    /// <param name="node">The difference node.</param>
    /// <returns>The formatted node.</returns>
    /// <exception cref="ArgumentNullException">Thrown if node is <c>null</c>.</exception>
    public static string FormatDifference(TreeNode<DomainObjectDifference> node)
    {
      if (node == null)
      {
        throw new ArgumentNullException("node");
      }

      var sb = new StringBuilder(node.Value.ModifiedProperty.ToString());
      var path = new Stack<string>();
      var loggedDifferences = new HashSet<DomainObjectDifference>();
      var loggedNewValues = new IdentitySet();
      node.TraverseDepth((treeNode, depth) =>
      {
        // Each difference is printed once, even when it can be reached through several tree nodes.
        if (!loggedDifferences.Add(treeNode.Value))
        {
          return false;
        }

        var modified = treeNode.Value.ModifiedProperty;

        // Don't visit new entities once, but recheck them everytime
        if (!modified.Property.PropertyType.IsValueType && modified.NewValue != null && !loggedNewValues.Add(modified.NewValue))
        {
          return false;
        }

        path.Push(modified.Property.Name);

        if (treeNode.IsLeaf)
        {
          sb.Append(Environment.NewLine);
          // Path segments are pushed child-last, so they are reversed to print root first. The
          // trailing dot is then removed, giving lines like A.B.C = old -> new.
          path.Reverse().ForEach(s => { sb.Append(s); sb.Append("."); });
          sb.Remove(sb.Length - 1, 1);
          sb.AppendFormat(CultureInfo.InvariantCulture, " = {0} -> {1}", FormatValue(modified.OldValue), FormatValue(modified.NewValue));
          path.Pop();
        }

        // Popping down to the current depth realigns the path when the traversal moves back up to
        // a sibling.
        while (path.Count > depth)
        {
          path.Pop();
        }

        return true;
      });

      return sb.ToString();
    }

    /// <summary>
    /// Tries to format the different as merge-ready text.
    /// </summary>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <returns>The formatted node.</returns>
    public static string FormatDifferences(IMetadataProvider objectA, IMetadataProvider objectB)
    {
      if (!AreDomainObjectsDeepEqual(objectA, objectB, null, out var differences))
      {
        var builder = new StringBuilder();
        // Differences with shallower leaves come first.
        foreach (var difference in differences.OrderBy(n => n.MinimalLeafDepth))
        {
          builder.AppendLine(FormatDifference(difference));
        }

        return builder.ToString();
      }

      return string.Empty;
    }

    /// <summary>
    /// Determines whether two objects are equal.
    /// </summary>
    /// <param name="valueA">The first object.</param>
    /// <param name="valueB">The second object.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    private static bool AreArrayValuesEqual(Type type, object valueA, object valueB)
    {
      if (valueA == valueB)
      {
        return true;
      }

      if (valueA is byte[] arrayA)
      {
        // byte[] and int[] use dedicated array equality. Other arrays compare elements through
        // AreValuesEqual with the element type, which keeps floating-point tolerance.
        return valueB is byte[] arrayB && Sequence.ArrayEquals(arrayA, arrayB);
      }

      if (valueA is int[] arrayA2)
      {
        return valueB is int[] arrayB && Sequence.ArrayEquals(arrayA2, arrayB);
      }

      return Sequence.ArrayEquals((Array)valueA, (Array)valueB, new ValueEqualityComparer(type.GetElementType()));
    }

    /// <summary>
    /// Determines whether two instances are deep equal.
    /// </summary>
    /// <param name="comparedPairs">All already checked pairs.</param>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <param name="predicate">A predicate.</param>
    /// <param name="root">The difference root node.</param>
    /// <param name="providerA">A provider handler for the first object.</param>
    /// <param name="providerB">A provider handler for the second object.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    private static bool AreDomainObjectsDeepEqual(
        IDictionary<Utility.IdentityPair, bool?> comparedPairs,
        IMetadataProvider objectA,
        IMetadataProvider objectB,
        Func<DomainObjectDifference, bool> predicate,
        Func<object, object, IPropertyMetadata, object, object, bool?> equalityComparer,
        TreeNode<DomainObjectDifference> root,
        Func<object, object, object> providerA,
        Func<object, object, object> providerB)
    {
      return AreObjectsDeepEqual(
          comparedPairs,
          null,
          objectA,
          objectB,
          predicate,
          equalityComparer,
          root,
          providerA,
          providerB);
    }

    /// <summary>
    /// Determines whether a and b are deep equal.
    /// </summary>
    /// <param name="comparedPairs">All already checked pairs.</param>
    /// <param name="a">The first object.</param>
    /// <param name="b">The second object.</param>
    /// <param name="predicate">A predicate objects.</param>
    /// <param name="equalityComparer">An equality comparer for the two objects: If it returns null the object will compared using their public properties, if false then the two objects are in equal.</param>
    /// <param name="queryDifferences">true to query for the difference; otherwise false to return at first difference.</param>
    /// <param name="differences">The identified differences.</param>
    /// <param name="providerA">A provider handler for the first object.</param>
    /// <param name="providerB">A provider handler for the second object.</param>
    /// <returns>true if type and each property on valueA exists on valueB with the same value.</returns>
    private static bool AreEqual(
        IDictionary<Utility.IdentityPair, bool?> comparedPairs,
        object a,
        object b,
        Func<DomainObjectDifference, bool> predicate,
        Func<object, object, IPropertyMetadata, object, object, bool?> equalityComparer,
        bool queryDifferences,
        out List<TreeNode<DomainObjectDifference>> differences,
        Func<object, object, object> providerA,
        Func<object, object, object> providerB)
    {
      // The list is created only when differences were asked for.
      differences = queryDifferences ? new List<TreeNode<DomainObjectDifference>>() : null;

      if (a == b)
      {
        return true;
      }

      // a is null but b is not, since identical references were handled above.
      if (a == null)
      {
        return false;
      }

      var idTreeNode = new TreeNode<DomainObjectDifference>(new DomainObjectDifference());
      var retVal = AreObjectsDeepEqual(comparedPairs, null, a, b, predicate, equalityComparer, idTreeNode, providerA, providerB);
      differences = idTreeNode.Children.ToList();

      return retVal;
    }

    /// <summary>
    /// Determines whether two objects are deep equal.
    /// </summary>
    /// <param name="comparedPairs">All already checked pairs.</param>
    /// <param name="type">The type.</param>
    /// <param name="objectA">The first object.</param>
    /// <param name="objectB">The second object.</param>
    /// <param name="predicate">A predicate.</param>
    /// <param name="equalityComparer">An equality comparer for the two objects: If it returns null the object will compared using their public properties, if false then the two objects are in equal.</param>
    /// <param name="root">The difference root node.</param>
    /// <param name="providerA">A provider handler for the first object.</param>
    /// <param name="providerB">A provider handler for the second object.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    private static bool AreObjectsDeepEqual(
        IDictionary<Utility.IdentityPair, bool?> comparedPairs,
        Type type,
        object objectA,
        object objectB,
        Func<DomainObjectDifference, bool> predicate,
        Func<object, object, IPropertyMetadata, object, object, bool?> equalityComparer,
        TreeNode<DomainObjectDifference> root,
        Func<object, object, object> providerA,
        Func<object, object, object> providerB)
    {
      if (providerA != null && objectA != null)
      {
        objectA = providerA(objectA, objectB);
      }

      if (providerB != null && objectB != null)
      {
        objectB = providerB(objectA, objectB);
      }

      if ((objectA == null) != (objectB == null))
      {
        return false;
      }

      if (objectA == null)
      {
        return true;
      }

      if (objectA == objectB)
      {
        return true;
      }

      // Pairs are keyed by the identity of both objects, not by value. Re-entering a pair that is
      // still in progress (value null) returns true, which ends cyclic graphs. A pair that is
      // already known is answered from the cache without being compared again.
      var identityPair = new Utility.IdentityPair(objectA, objectB);
      if (comparedPairs.TryGetValue(identityPair, out var knownResult))
      {
        // They might be already compared. If false they don't really matter
        // because them being unequal has most likely been already determined.
        return knownResult == null || knownResult.Value;
      }

      // Exit condition. If we are here again. They are equal.
      comparedPairs.Add(identityPair, null);

      // This starts true and only becomes false through ContinueIfNotEqual or a metadata mismatch.
      // When differences are being collected, every property is still visited, and the collected
      // result is stored at the end.
      var equals = true;

      if (objectA is IMetadataProvider metadataProviderA)
      {
        var metadataProviderB = objectB as IMetadataProvider;

        // Compare each property explicitly
        if (ReferenceEquals(metadataProviderA.Metadata, metadataProviderB?.Metadata))
        {
          TreeNode<DomainObjectDifference> yieldNode = null;
          foreach (var property in metadataProviderA.Metadata.Properties.Values)
          {
            // Get the values from the respective objects
            var itemA = property.Get(objectA);
            var itemB = property.Get(objectB);
            // A difference context is built only when a predicate must be asked or differences are
            // collected. Otherwise comparing runs without allocating nodes.
            if (predicate != null || root != null)
            {
              // Ask the predicate
              var context = new DomainObjectDifference
              {
                OldInstance = metadataProviderA,
                NewInstance = metadataProviderB,
                ModifiedProperty = new ModifiedProperty(property, itemA, itemB)
              };

              if (predicate != null && !predicate(context))
              {
                continue;
              }

              // A node is created for every kept property, but it is attached to the parent only
              // when that property turns out unequal.
              yieldNode = root != null ? new TreeNode<DomainObjectDifference>(context) : null;
            }

            if (itemA != null || itemB != null)
            {
              IMetadataProvider metadataProvider = null;
              bool isMetadataProvider;
              if (itemA == null != (itemB == null))
              {
                // Either A or B is null => not equal
                if (ContinueIfNotEqual(comparedPairs, identityPair, root, yieldNode, out equals))
                {
                  continue;
                }

                return false;
              }

              // A custom comparer answers true to accept the property, false to record it as
              // unequal, or null to fall through to the built-in comparison.
              if (equalityComparer != null)
              {
                var res1 = equalityComparer(metadataProviderA, metadataProviderB, property, itemA, itemB);
                if (res1 == false)
                {
                  if (ContinueIfNotEqual(comparedPairs, identityPair, root, yieldNode, out equals))
                  {
                    continue;
                  }

                  return false;
                }

                if (res1 == true)
                {
                  continue;
                }
              }

              if ((isMetadataProvider = property.IsMetadataProvider) || (metadataProvider = itemA as IMetadataProvider) != null)
              {
                // The value is an entity or value object
                if (AreObjectsDeepEqual(comparedPairs, isMetadataProvider ? property.PropertyType : metadataProvider.Metadata.InterfaceType, itemA, itemB, predicate, equalityComparer, yieldNode, providerA, providerB) ||
                    ContinueIfNotEqual(comparedPairs, identityPair, root, yieldNode, out equals))
                {
                  continue;
                }

                return false;
              }

              if (itemA is IDictionary)
              {
                // Dictionaries
                if (AreObjectsDeepEqual(comparedPairs, property.PropertyType, itemA, itemB, predicate, equalityComparer, yieldNode, providerA, providerB) ||
                    ContinueIfNotEqual(comparedPairs, identityPair, root, yieldNode, out equals))
                {
                  continue;
                }

                return false;
              }

              if (property.IsEnumerable && !(itemA is string))
              {
                if (property.IsArray)
                {
                  if (IsValueEqualType(property.PropertyType.GetElementType()))
                  {
                    if (AreArrayValuesEqual(property.PropertyType, itemA, itemB) ||
                        ContinueIfNotEqual(comparedPairs, identityPair, root, yieldNode, out equals))
                    {
                      continue;
                    }

                    return false;
                  }
                }

                // Enumerables
                if (AreObjectsDeepEqual(comparedPairs, property.PropertyType, itemA, itemB, predicate, equalityComparer, yieldNode, providerA, providerB) ||
                    ContinueIfNotEqual(comparedPairs, identityPair, root, yieldNode, out equals))
                {
                  continue;
                }

                return false;
              }

              if (!AreValuesEqual(property.PropertyType, itemA, itemB))
              {
                if (ContinueIfNotEqual(comparedPairs, identityPair, root, yieldNode, out equals))
                {
                  continue;
                }

                return false;
              }
            }
          }
        }
        else
        {
          equals = false;
        }
      }
      else
      if (objectA is IDictionary dictionaryA)
      {
        var dictionaryB = objectB as IDictionary;
        if (dictionaryB == null || dictionaryA.Count != dictionaryB.Count)
        {
          comparedPairs[identityPair] = false;
          return false;
        }

        type = type ?? dictionaryA.GetType();
        if (type.IsGenericType && typeof(IMetadataProvider).IsAssignableFrom(type.GetGenericArguments()[0]))
        {
          // ref<>out are not comparable
          throw new NotImplementedException();
        }

        var valueType = type.IsGenericType ? type.GetGenericArguments()[1] : typeof(object);
        foreach (DictionaryEntry entryA in dictionaryA)
        {
          if (!dictionaryB.Contains(entryA.Key))
          {
            comparedPairs[identityPair] = false;
            return false;
          }

          // Dictionary values and enumerable items get no difference node, so differences found
          // inside them are reported only at the owning property.
          if (!AreObjectsDeepEqual(comparedPairs, valueType, entryA.Value, dictionaryB[entryA.Key], predicate, equalityComparer, null, providerA, providerB))
          {
            comparedPairs[identityPair] = false;
            return false;
          }
        }
      }
      else
      {
        var enumerableA = objectA as IEnumerable;
        if (enumerableA != null && !(objectA is string))
        {
          if (!(objectB is IEnumerable enumerableB))
          {
            comparedPairs[identityPair] = false;
            return false;
          }

          type = type ?? enumerableA.GetType();
          var valueType = type.IsArray
            ? type.GetElementType()
            : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
          if (type.IsArray && IsValueEqualType(valueType))
          {
            if (!AreArrayValuesEqual(type, objectA, objectB))
            {
              comparedPairs[identityPair] = false;
              return false;
            }
          }
          else
          {
            var enumeratorA = enumerableA.GetEnumerator();
            var enumeratorB = enumerableB.GetEnumerator();
            while (true)
            {
              var movedNextA = enumeratorA.MoveNext();
              var movedNextB = enumeratorB.MoveNext();
              if (movedNextA != movedNextB)
              {
                comparedPairs[identityPair] = false;
                return false;
              }

              if (!movedNextA)
              {
                break;
              }

              if (!AreObjectsDeepEqual(comparedPairs, valueType, enumeratorA.Current, enumeratorB.Current, predicate, equalityComparer, null, providerA, providerB))
              {
                comparedPairs[identityPair] = false;
                return false;
              }
            }
          }
        }
        else if (equalityComparer != null)
        {
          // For scalar values the comparer is called without owner or property. A null answer
          // falls back to AreValuesEqual.
          var result = equalityComparer(null, null, null, objectA, objectB);
          if (result == false)
          {
            comparedPairs[identityPair] = false;
            return false;
          }

          if (result == null)
          {
            if (!AreValuesEqual(type ?? objectA.GetType(), objectA, objectB))
            {
              comparedPairs[identityPair] = false;
              return false;
            }
          }
        }
        else
        {
          if (!AreValuesEqual(type ?? objectA.GetType(), objectA, objectB))
          {
            comparedPairs[identityPair] = false;
            return false;
          }
        }
      }

      // equals is false here if any property difference was recorded while collecting, or if the
      // metadata did not match.
      comparedPairs[identityPair] = equals;
      return equals;
    }

    /// <summary>
    /// Determines whether two objects are equal.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <param name="valueA">The first object.</param>
    /// <param name="valueB">The second object.</param>
    /// <returns>
    /// <c>True</c> for equality, otherwise <c>false</c>.
    /// </returns>
    private static bool AreValuesEqual(Type type, object valueA, object valueB)
    {
      if (valueA == valueB)
      {
        return true;
      }

      if (valueA is double)
      {
        // Floating-point values within tolerance are equal, NaN-aware. A value of a different type
        // on side B is never equal.
        return !(valueB is double b) ? false : MathPrecision.AlmostEqualNaNAware((double)valueA, b);
      }

      if (valueA is float)
      {
        return !(valueB is float b) ? false : MathPrecision.AlmostEqualNaNAware((float)valueA, b);
      }

      if (valueA is string a)
      {
        return !(valueB is string b) ? false : string.Equals(a, b);
      }

      if (valueA is Enum)
      {
        return !(valueB is Enum) ? false : Equals(valueA, valueB);
      }

      if (valueA is Vector2D v2A)
      {
        if (!(valueB is Vector2D v2B))
        {
          return false;
        }

        return v2A.AlmostEqualNaNAware(ref v2B);
      }

      if (valueA is Vector3D v3A)
      {
        if (!(valueB is Vector3D v3B))
        {
          return false;
        }

        return v3A.AlmostEqualNaNAware(ref v3B);
      }

      if (valueA is Vector4D v4A)
      {
        if (!(valueB is Vector4D v4B))
        {
          return false;
        }

        return v4A.AlmostEqualNaNAware(ref v4B);
      }

      if (valueA is Matrix2D m2A)
      {
        if (!(valueB is Matrix2D m2B))
        {
          return false;
        }

        return Matrix2D.AlmostEqualNaNAware(m2A, m2B);
      }

      if (valueA is Matrix3D m3A)
      {
        if (!(valueB is Matrix3D m3B))
        {
          return false;
        }

        return Matrix3D.AlmostEqualNaNAware(m3A, m3B);
      }

      if (valueA is Matrix4D m4A)
      {
        if (!(valueB is Matrix4D m4B))
        {
          return false;
        }

        return Matrix4D.AlmostEqualNaNAware(m4A, m4B);
      }

      if (valueA is Quaternion4D q4A)
      {
        if (!(valueB is Quaternion4D q4B))
        {
          return false;
        }

        return q4A.AlmostEqualNaNAware(ref q4B);
      }

      if (valueA is byte[] arrayA)
      {
        return !(valueB is byte[] arrayB) ? false : Sequence.ArrayEquals(arrayA, arrayB);
      }

      if (valueA is int[] arrayA3)
      {
        return !(valueB is int[] arrayB) ? false : Sequence.ArrayEquals(arrayA3, arrayB);
      }

      if (valueA != null)
      {
        var bestMatchedType = valueA.GetType();
        // Value-like types use plain Equals, while geometry types are caught by the tolerant
        // checks above.
        if (IsValueEqualType(bestMatchedType))
        {
          return Equals(valueA, valueB);
        }

        // Try to use the object's Equals(<type>) method
        var func = Equatable.GetOrAdd(bestMatchedType, MakeEqualsFunc) ??
            Equatable.GetOrAdd(type, MakeEqualsFunc);
        if (func != null)
        {
          return func(valueA, valueB);
        }
      }

      // With no custom Equals, two non-null values are equal exactly when their runtime types
      // match.
      return valueA != null && valueB != null && valueA.GetType() == valueB.GetType();
    }

    /// <summary>
    /// Creates a diff node and continues to the next property in the parent.
    /// </summary>
    /// <param name="comparedPairs">All already checked pairs.</param>
    /// <param name="identityPair">The identity pair of objects.</param>
    /// <param name="root">The difference root node.</param>
    /// <param name="child">The difference root node if not null.</param>
    /// <param name="equals">The final return value.</param>
    /// <returns>true if the result could be resolved using the root node, otherwise false.</returns>
    private static bool ContinueIfNotEqual(
        IDictionary<Utility.IdentityPair, bool?> comparedPairs,
        Utility.IdentityPair identityPair,
        TreeNode<DomainObjectDifference> root,
        TreeNode<DomainObjectDifference> child,
        out bool equals)
    {
      equals = false;
      // Without a difference root, the first inequality is stored and ends the comparison. With a
      // root, the node is attached and the caller goes on to the next property.
      if (root == null)
      {
        comparedPairs[identityPair] = false;
        return false;
      }

      if (child != null)
      {
        root.AddChild(child);
      }

      return true;
    }

    /// <summary>
    /// Determines whether the specified type defines a value type.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns></returns>
    private static bool IsValueEqualType(Type type)
    {
      // Unlike IsValueCompareType, arbitrary IComparable types are not included. Strings and other
      // comparables are therefore compared through their Equals methods.
      return type.IsPrimitive ||
        type.IsEnum ||
        type == typeof(DateTime) ||
        type == typeof(TimeSpan) ||
        type == typeof(GPSTime) ||
        type == typeof(Vector2D) ||
        type == typeof(Vector3D) ||
        type == typeof(Vector4D) ||
        type == typeof(Matrix2D) ||
        type == typeof(Matrix3D) ||
        type == typeof(Matrix4D) ||
        type == typeof(Quaternion4D);
    }
  }
}
