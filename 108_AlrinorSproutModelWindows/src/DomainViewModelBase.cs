using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using NLog;

namespace Alrinor.Sprout.Model.Windows
{
  /// <summary>
  /// Base class for <see cref="DomainObject"/> view adapters with metadata.
  /// Registration of <see cref="IRule{T}"/>s is possible via the <see cref="MetadataValidation"/> in <see cref="metadata"/>.
  /// </summary>
  public abstract class DomainViewModelBase :
    PropertyChangedBase,
    ISproutDomainViewModelExtended
  {
    #region Public Members

    /// <summary>
    /// Registry for factory methods that is consulted by the <see cref="Box"/> methods.
    /// The key type is an <see cref="IViewModel"/> type,
    /// the value type is a factory function that receives both the boxed type and argument type
    /// and returns the factory method to use when creating a new view of boxed type <see cref="Type"/>.
    /// </summary>
    public static readonly IDictionary<Type, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>> FactoryProvider = new ConcurrentDictionary<Type, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>>();

    #endregion

    #region Public Constructors and Destructors

    /// <summary>
    /// Turns on Caliburn change notifications for the new adapter; BoxInternal switches them off
    /// while it copies properties and restores the previous setting afterwards.
    /// </summary>
    protected DomainViewModelBase()
    {
      this.IsNotifying = true;
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Cached table of constructors for all possible target types.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, Func<object, object>> Constructors = new ConcurrentDictionary<Type, Func<object, object>>();

    /// <summary>
    /// Cached table of <see cref="IEquatable{T}"/> types for all possible target types.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, Type> EquatableTypeCache = new ConcurrentDictionary<Type, Type>();

    /// <summary>
    /// Keyed by reference identity of the metadata object rather than its equality, so each
    /// MetadataObject instance gets its own list; every entry wraps a property in PropertyMetadata
    /// with its list, dictionary, collection and array flags worked out once.
    /// </summary>
    private static readonly ConcurrentDictionary<MetadataObject, List<PropertyMetadata>> PropertyMetadataCache = new ConcurrentDictionary<MetadataObject, List<PropertyMetadata>>(IdentityComparer<MetadataObject>.Instance);

    /// <summary>
    /// Logger singleton.
    /// </summary>
    private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Domain object this adapter reads from when boxed and writes into on commit; after
    /// PrepareCommit it points at the clone rather than the object first boxed.
    /// </summary>
    private IDomainObject boxedObject;

    /// <summary>
    /// Stays null until PrepareCommit swaps in a clone; it then holds the object first boxed, which
    /// is also the key of the matching CommittedMap entry.
    /// </summary>
    private IDomainObject originalObject;

    private BoxingContext boxingContext;

    #endregion

    #region Explicit Interface Properties

    /// <summary>
    /// All adapters boxed into one context report the context's single ValidationContext, so rules
    /// registered during boxing are collected in one place.
    /// </summary>
    ValidationContext IValidationAggregator.ValidationContext => this.BoxingContext.ValidationContext;

    #endregion

    #region Public Events

    public abstract event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    #endregion

    #region Public Properties

    public abstract bool HasErrors { get; }

    public IDomainObject BoxedObject
    {
      get { return this.boxedObject; }
      set
      {
        // The first assignment accepts any non-null object; later ones must keep the same metadata
        // interface type. Assigning a different object clears originalObject, so OriginalObject
        // falls back to the new object and the next commit treats it as not yet cloned.
        if (value is null)
          throw new InvalidOperationException(Resources.DomainViewModelBaseNewType);

        if (this.boxedObject != null && value.Metadata.InterfaceType != this.boxedObject.Metadata.InterfaceType)
          throw new InvalidOperationException(Resources.DomainViewModelBaseNewType);

        if (this.boxedObject == value)
          return;

        this.boxedObject = value;
        this.originalObject = null;
      }
    }

    public BoxingContext BoxingContext
    {
      get => this.boxingContext;

      set
      {
        // Replacing the context raises no property change notification, whether or not the value
        // changed.
        if (this.boxingContext == value)
        {
          return;
        }

        this.boxingContext = value;
      }
    }

    public abstract bool IsDeepValid { get; }

    public abstract bool IsDirty { get; }

    public abstract bool IsValid { get; }

    public abstract bool IsValidating { get; set; }

    /// <summary>
    /// Resolved from the runtime type of BoxedObject on every read, so reading it before
    /// BoxedObject is set throws NullReferenceException; the static helpers use it to iterate the
    /// domain type's properties against the adapter.
    /// </summary>
    public MetadataObject Metadata
    {
      get
      {
        var type = this.BoxedObject.GetType();
        var metadataForType = TypeMetadataProvider.Instance.GetMetadataForType(type);
        return metadataForType;
      }
    }

    /// <summary>
    /// Gets the original <see cref="DomainObject"/> that was shadow-cloned to a view adapter.
    /// </summary>
    public IDomainObject OriginalObject
    {
      get
      {
        // Before the first commit both fields refer to the same object, which is how
        // CommitInternal recognises an adapter that still needs PrepareCommit.
        return this.originalObject ?? this.boxedObject;
      }
    }

    #endregion

    #region Public Methods and Operators

    /// <param name="rootViewModel">Root <see cref="IDomainViewModel">view model</see> from which to follow all properties.</param>
    /// <remarks>This method is only effective for Debug builds..</remarks>
    [Conditional("DEBUG")]
    public static void CheckConsistency(ISproutDomainViewModel rootViewModel)
    {
      // Two identity maps keep the first adapter seen for each original object and for each boxed
      // object; an adapter is reported when another adapter has already claimed both its original
      // object and its boxed object, and the walk stops at the first such adapter.
      var fromSimpleToView = new Dictionary<IDomainObject, ISproutDomainViewModel>(IdentityComparer<IDomainObject>.Instance);
      var fromViewToSimple = new Dictionary<IDomainObject, ISproutDomainViewModel>(IdentityComparer<IDomainObject>.Instance);

      foreach (var item in DomainObject.FlattenDomainObject<ISproutDomainViewModel>(rootViewModel))
      {
        var simpleObject =
          fromSimpleToView.GetOrAdd(item.Value.OriginalObject, x => item.Value);

        var viewObject =
          fromViewToSimple.GetOrAdd(item.Value.BoxedObject, x => item.Value);

        if (simpleObject != item.Value && viewObject != item.Value)
        {
          Diagnostics.Break();
          Logger.Debug(Resources.DomainViewModelBaseCheckConsistencyLog, rootViewModel.GetType());
          return;
        }
      }
    }

    [Conditional("DEBUG")]
    public static void CheckHasDomainObjects(ISproutDomainViewModel viewModel)
    {
      // Properties in the context's IgnoredProperties are left out; any non-constant IDomainObject
      // found through the remaining properties, nested providers or list items triggers the break
      // and log.
      var ignoredProperties = viewModel.BoxingContext?.IgnoredProperties;

      var predicate = new Func<IPropertyMetadata, bool>(p =>
      {
        if (ignoredProperties != null)
        {
          if (ignoredProperties.Contains(p))
          {
            return false;
          }
        }

        return true;
      });

      if (HasItemsOfTypeInternal<IDomainObject>(viewModel.Metadata.Properties.Values, predicate, d => !d.IsConstant, viewModel, new HashSet<IMetadataProvider>()))
      {
        Diagnostics.Break();
        Logger.Debug(Resources.DomainViewModelBaseCheckHasDomainObjectsLog, viewModel.GetType());
      }
    }

    [Conditional("DEBUG")]
    public static void CheckHasViewModel(IMetadataProvider entity)
    {
      // Same search as CheckHasDomainObjects but with no property filter and no value filter, so
      // any adapter reachable from the entity's properties is reported.
      if (HasItemsOfTypeInternal<ISproutDomainViewModel>(entity.Metadata.Properties.Values, null, null, entity, new HashSet<IMetadataProvider>()))
      {
        Diagnostics.Break();
        Logger.Debug(Resources.DomainViewModelBaseCheckHasViewModelLog, entity.GetType());
      }
    }

    [Conditional("DEBUG")]
    public static void CheckIsFromBoxing()
    {
      // check of boxed object is called from boxing method
      // a helper expression resolves our method BoxInternal in OUR assembly only

      var makerContextParam = Expression.Parameter(typeof(BoxingContext), Resources.DomainViewModelBaseMakerContextParamName);
      var simpleObjectParam = Expression.Parameter(typeof(IDomainObject), Resources.DomainViewModelBaseSimpleObjectParamName);

      var factoryParam = Expression.Parameter(typeof(Func<Type, IDomainObject, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>>), Resources.DomainViewModelBaseFactoryParamName);

      // The expression tree is built only to resolve the MethodInfo of the private BoxInternal
      // overload taking (object, object, factory provider); that exact parameter list has to match
      // its declaration or GetMethod finds nothing.
      var lambda = Expression.Lambda<Func<IDomainObject, BoxingContext, Func<Type, IDomainObject, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>>, ISproutDomainViewModel>>(
        Expression.Call(null, typeof(DomainViewModelBase).GetMethod(nameof(BoxInternal),
          BindingFlags.Static | BindingFlags.NonPublic, null,
          new[] { typeof(object), typeof(object), typeof(Func<Type, IDomainObject, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>>) }, null),
          new Expression[] { simpleObjectParam, makerContextParam, factoryParam }),
        new[] { simpleObjectParam, makerContextParam, factoryParam });

      var boxInternalMethod = ((MethodCallExpression)lambda.Body).Method;

      // The current call stack is searched; when no frame belongs to BoxInternal the caller was
      // not reached through boxing, so it breaks and logs. A null frame array skips the check.
      var stacktrace = new StackTrace();

      var frames = stacktrace.GetFrames();
      if (frames is null)
      {
        return;
      }

      // check if no method in the stacktrace corresponds to boxInternalMethod

      if (frames.All(f => f.GetMethod() != boxInternalMethod))
      {
        Diagnostics.Break();
        var msg = Resources.DomainViewModelBaseNotFromBoxingLog;
        Logger.Debug(msg);
      }
    }

    /// <summary>
    /// Tests whether all <see cref="IDomainViewModel">view adapters</see> are equal to their shadow-cloned <see cref="DomainObject">target instances</see> and logs the differences.
    /// </summary>
    /// <param name="viewModel">Root <see cref="IDomainViewModel">view model</see> from which to follow all properties.</param>
    /// <remarks>This method is only effective for Debug builds..</remarks>
    [Conditional("DEBUG")]
    public static void CheckNotDirty(ISproutDomainViewModel viewModel)
    {
      // A clean adapter returns at once; otherwise the differences between the adapter and its
      // boxed object are formatted into the debug log.
      if (!viewModel.IsDirty)
        return;

      var differences = DomainObject.FormatDifferences(viewModel, viewModel.BoxedObject);

      Diagnostics.Break();
      Logger.Debug(Resources.DomainViewModelBaseCheckIsDirtyLog, viewModel.GetType(), differences);
    }

    [Conditional("DEBUG")]
    public static void FixConsistency(ISproutDomainViewModel rootViewModel)
    {
      // Walks the adapter graph and records the first adapter for each boxed object in a local
      // identity map.
      var fromViewToSimple = new Dictionary<IDomainObject, ISproutDomainViewModel>(IdentityComparer<IDomainObject>.Instance);

      foreach (var item in DomainObject.FlattenDomainObject<ISproutDomainViewModel>(rootViewModel))
      {
        var simpleObject =
          fromViewToSimple.GetOrAdd(item.Value.BoxedObject, x => item.Value);
      }
    }

    /// <summary>
    /// Boxes into this adapter's own context, so objects already boxed there resolve to their
    /// existing adapters and new adapters share its maps and validation context.
    /// </summary>
    public ISproutDomainViewModel BoxAdditional(IDomainObject simpleObject)
      => Box(simpleObject, this.BoxingContext);

    /// <summary>
    /// Returns null for values that are not domain objects or whose adapter is not a T; Box still
    /// throws when no adapter type exists for the object.
    /// </summary>
    public T TryBoxAdditional<T>(object simpleObject) where T : class
      => TryBox<T>(simpleObject, this.BoxingContext);

    /// <summary>
    /// Yields null when the boxed object is not a T.
    /// </summary>
    public T TryUnbox<T>() where T : class
      => this.BoxedObject as T;

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Derived classes implement these; the protected static Commit and Revert below provide the
    /// graph walk they can delegate to.
    /// </summary>
    public abstract void Commit();

    public abstract IEnumerable GetErrors(string propertyName);

    public abstract void NotifyOfErrorChange(string propertyName);

    public abstract void Revert();

    #endregion

    #region Explicit Interface Methods

    /// <summary>
    /// BoxInternal calls this after every property has been copied and BoxingContext assigned,
    /// while change notifications are still off.
    /// </summary>
    void ISproutDomainViewModelExtended.FinalizeBoxing()
    {
      this.OnBoxed();
    }

    /// <summary>
    /// CommitInternal calls this after all children and this adapter's own properties have been
    /// written into the target.
    /// </summary>
    void ISproutDomainViewModelExtended.FinalizeCommitting(IDomainObject target)
    {
      this.OnCommitted(target);
    }

    #endregion

    #region Methods

    protected static ISproutDomainViewModel Box(IDomainObject simpleObject)
    {
      // Passing null makes Box create a fresh context, so the boxed object becomes the root of a
      // new graph.
      return Box(simpleObject, null);
    }

    protected static ISproutDomainViewModel Box(IDomainObject simpleObject, BoxingContext boxingContext)
    {
      // A null context is replaced by a new one. isRoot is read before boxing so only the
      // outermost Box call on an empty context sets Root. A null result means GetBoxedType found
      // no adapter type, which throws here.
      if (simpleObject is null)
        throw new ArgumentNullException(Resources.DomainViewModelBaseSimpleObjectParamName);

      if (boxingContext is null)
        boxingContext = new BoxingContext();

      var isRoot = boxingContext.Root is null;

      // The provider picks a factory registered in FactoryProvider for the adapter type and falls
      // back to CreateInstance; both receive the adapter type, the domain object and the context.
      Func<Type, IDomainObject, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>> provider =
        (type, obj) => FactoryProvider.TryGetValue(type, out var factory) ? factory : CreateInstance;

      var result = Diagnostics.ExecuteAndLogTime<ISproutDomainViewModel>(
        () => BoxInternal(simpleObject, boxingContext, provider),
        string.Format(Resources.DomainViewModelBaseBoxLog, simpleObject.GetType()),
        Logger,
        LogLevel.Debug);

      if (result is null)
        throw new InvalidOperationException(string.Format(Resources.DomainViewModelBaseBoxFailed, simpleObject));

      if (isRoot)
        boxingContext.Root = result;

      // BoxInternal restores whatever IsNotifying value the factory produced, so the outermost
      // adapter is switched on here; nested adapters keep their restored value.
      result.IsNotifying = true;
      return result;
    }

    protected static void Commit(ISproutDomainViewModel domainObject)
    {
      // Rejects null and constant boxed objects. Before walking, CommittedMap entries whose key is
      // no longer the OriginalObject of any adapter reachable from the root are dropped, so clones
      // of objects removed from the graph since the last commit are not reused.
      if (domainObject is null)
        throw new ArgumentNullException(Resources.DomainViewModelBaseDomainObjectParamName);

      if (domainObject.BoxedObject.IsConstant)
        throw new InvalidOperationException(Resources.DomainViewModelBaseCommitConstantObject);

      var committedMap = domainObject.BoxingContext.CommittedMap;
      if (committedMap.Count > 0)
      {
        // Drop committed mappings of objects that are no longer reachable from the root
        var root = domainObject.BoxingContext.Root ?? domainObject;
        var originalObjects = DomainObject.FlattenDomainObject<DomainViewModelBase>(root)
          .Select(item => item.Value.OriginalObject)
          .ToHashSet(IdentityComparer<IDomainObject>.Instance);

        // The keys are copied to a list so entries can be removed while iterating.
        foreach (var key in committedMap.Keys.ToList())
        {
          if (!originalObjects.Contains(key))
            committedMap.Remove(key);
        }
      }

      // Each commit starts with an empty visited set, comparison cache and clone-predicate cache;
      // CommitInternal casts the IdentitySet back to HashSet<object>, which requires IdentitySet
      // to be one.
      Diagnostics.ExecuteAndLogTime(
        () => CommitInternal(new IdentitySet(), new Dictionary<IdentityPair, bool?>(), new Dictionary<Pair<Type>, bool>(), domainObject),
        string.Format(Resources.DomainViewModelBaseCommitLog, domainObject.GetType()),
        Logger,
        LogLevel.Debug);
    }

    protected static void Revert(ISproutDomainViewModel domainViewModel)
    {
      // Captures the old context's maps, then gives the adapter a new context carrying over only
      // CommittedMap. The factory returns the existing adapter found in the old BoxingMap, or in
      // the old CloneMap for clones made by a commit, so BoxInternal re-reads every property into
      // the same adapter instances and uncommitted edits are overwritten.
      if (domainViewModel is null)
        throw new ArgumentNullException(Resources.DomainViewModelBaseDomainViewModelParamName);

      var boxingMap = domainViewModel.BoxingContext.BoxingMap;
      var cloneMap = domainViewModel.BoxingContext.CloneMap;
      var committedMap = domainViewModel.BoxingContext.CommittedMap;
      var simpleObject = domainViewModel.BoxedObject;

      domainViewModel.BoxingContext = new BoxingContext();
      domainViewModel.BoxingContext.CommittedMap.AddRange(committedMap);

      Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel> factory = (type, obj, context) =>
      {
        if (!boxingMap.TryGetValue(obj, out var viewModel))
          viewModel = cloneMap[obj];

        var viewModelBase = GetDomainViewModelBase(viewModel);
        // An adapter whose original object was committed is registered in the new CloneMap under
        // that clone, so later commits and reverts in the new context still find it.
        if (viewModelBase.originalObject != null && committedMap.TryGetValue(viewModelBase.originalObject, out var committedObject))
          domainViewModel.BoxingContext.CloneMap.Add(committedObject, viewModel);

        return viewModel;
      };

      Func<Type, IDomainObject, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>> provider = (type, obj) => factory;

      var result = Diagnostics.ExecuteAndLogTime<ISproutDomainViewModel>(
        () => BoxInternal(simpleObject, domainViewModel.BoxingContext, provider),
        string.Format(Resources.DomainViewModelBaseRevertLog, simpleObject.GetType()),
        Logger,
        LogLevel.Debug);

      // Root is always replaced by the reboxed adapter, whether or not the old context had one.
      domainViewModel.BoxingContext.Root = result;
    }

    protected static T TryBox<T>(object simpleObject, BoxingContext boxingContext) where T : class
    {
      // Anything that is not an IDomainObject, including null, gives null instead of an exception.
      if (!(simpleObject is IDomainObject domainObject))
        return null;

      return Box(domainObject, boxingContext) as T;
    }

    protected static T TryBox<T>(object simpleObject) where T : class
      => TryBox<T>(simpleObject, null);

    /// <summary>
    /// Yields null when the item is not an adapter or its boxed object is not a T.
    /// </summary>
    protected static T TryUnbox<T>(object boxedItem) where T : class
      => (boxedItem as ISproutDomainViewModel)?.BoxedObject as T;

    /// <summary>
    /// Hook for derived adapters; see FinalizeBoxing for when it runs.
    /// </summary>
    protected virtual void OnBoxed()
    {
    }

    /// <summary>
    /// Hook for derived adapters; target is the boxed object that received the committed values,
    /// which may be a clone made by PrepareCommit.
    /// </summary>
    protected virtual void OnCommitted(IDomainObject target)
    {
    }

    /// <summary>
    /// Caliburn's NotifyOfPropertyChange raises the event only while IsNotifying is true, so calls
    /// made during BoxInternal's copy loop are silent.
    /// </summary>
    protected void RaisePropertyChangedEvent(string propertyName)
    {
      this.NotifyOfPropertyChange(propertyName);
    }

    [Obsolete("Use RaisePropertyChangedEvent(string) with nameof")]
    protected void RaisePropertyChangedEvent<TProperty>(Expression<Func<TProperty>> propertyLambda)
    {
      base.NotifyOfPropertyChange(propertyLambda);
    }

    /// <summary>
    /// A committed object is swapped for its clone before anything else, so the BoxingMap key is
    /// the clone. A BoxingMap hit returns the existing adapter, which makes shared references and
    /// cycles resolve to one adapter and ends recursion. A new adapter is stored in BoxingMap
    /// before its properties are copied so a cycle back to it finds it; validation rules are added
    /// only for non-constant objects. Notifications are off and the object sits on BoxingStack
    /// during copying, and both are undone in finally.
    /// </summary>
    private static ISproutDomainViewModel BoxInternal(
      object simpleObject,
      object boxingContext,
      Func<Type, IDomainObject, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>> factoryProvider)
    {
      if (simpleObject is null)
      {
        Logger.Error(Resources.DomainViewModelBaseUnboxingNullLog);
        return null;
      }

      if (((BoxingContext)boxingContext).CommittedMap.TryGetValue((IDomainObject)simpleObject, out var effectiveSimpleObject))
      {
        simpleObject = effectiveSimpleObject;
      }

      var boxedType = GetBoxedType(simpleObject);
      if (boxedType is null)
      {
        Logger.Info(Resources.DomainViewModelBaseBoxerNotFoundLog, simpleObject.GetType());
        return null;
      }

      if (((BoxingContext)boxingContext).BoxingMap.TryGetValue((IDomainObject)simpleObject, out var result))
      {
        return result;
      }

      result = factoryProvider(boxedType, (IDomainObject)simpleObject)(boxedType, (IDomainObject)simpleObject, (BoxingContext)boxingContext);

      ((BoxingContext)boxingContext).BoxingMap.Add((IDomainObject)simpleObject, result);

      if (!((IDomainObject)simpleObject).IsConstant)
      {
        ((BoxingContext)boxingContext).ValidationContext.TryAddValidationRule(result as IValidationRuleProvider);
        AddMetadataValidationRules(result, boxingContext);
      }

      var isNotifying = result.IsNotifying;
      try
      {
        result.IsNotifying = false;
        ((BoxingContext)boxingContext).BoxingStack.Push((IDomainObject)simpleObject);

        var e = GetPropertyMetadata(simpleObject);

        foreach (var m in e)
        {
          var p = m.Value;
          // The value is read from the domain object; the matching property on the adapter is the
          // target.
          var value = p.Get(simpleObject);

          // Ignored properties are matched by their metadata instance in the context's
          // IgnoredProperties and are copied without boxing.
          var ignored = ((BoxingContext)boxingContext).IgnoredProperties.Contains(m.Value);

          //////////////////////////////////////////////////////////////////////
          // Does the property have a setter?
          if (!p.IsWritable)
          {
            // Mutate collection
            if (value is null)
              continue;

            // A read-only property can't be assigned, so its collection on the adapter is cleared
            // and refilled in place, boxing items unless ignored; a null source value leaves it
            // untouched. Any other read-only property is skipped, except an ignored one throws
            // unless its metadata is a DelegatingPropertyMetadata whose runtime type is nested
            // private.
            if (m.IsList)
            {
              var list = (IList)p.Get(result);
              list.Clear();

              if (value is IEnumerable c)
              {
                foreach (var item in c)
                {
                  list.Add(ignored ? item : BoxValue(item, boxingContext, factoryProvider));
                }
              }
            }
            else if (m.IsDictionary)
            {
              // Keys and values are each boxed, so domain-object keys become adapters too.
              var dict = (IDictionary)p.Get(result);
              dict.Clear();

              if (value is IDictionary c)
              {
                foreach (DictionaryEntry item in c)
                {
                  var key = ignored ? item.Key : BoxValue(item.Key, boxingContext, factoryProvider);
                  var targetValue = ignored ? item.Value : BoxValue(item.Value, boxingContext, factoryProvider);
                  dict.Add(key, targetValue);
                }
              }
            }
            else if (m.IsCollection)
            {
              // Other collection types are filled through add and clear delegates from
              // DelegateFactory for the declared property type; a source value that is not
              // enumerable leaves the adapter's collection as it was.
              if (value is IEnumerable c)
              {
                Action<object, object> add = null;
                Action<object> clear = null;

                DelegateFactory.GetCollectionAddAndClearMethods(p.PropertyType, ref add, ref clear);

                var collection = (IEnumerable)p.Get(result);
                clear?.Invoke(collection);

                foreach (var item in c)
                {
                  add(collection, ignored ? item : BoxValue(item, boxingContext, factoryProvider));
                }
              }
            }
            else if (ignored && (!(p is DelegatingPropertyMetadata) || ((p.GetType().Attributes & TypeAttributes.NestedPrivate) == 0)))
            {
              // Since properties can't be set we can only share the same reference or value copy.
              // Both is prohibited for ignored properties, therefore deny the operation.
              throw new InvalidOperationException(Resources.DomainViewModelBaseWritablePropertyException);
            }

            // There is nothing that we can do
            continue;
          }
          //////////////////////////////////////////////////////////////////////

          //////////////////////////////////////////////////////////////////////
          // Share reference for ignored properties
          if (ignored)
          {
            // An ignored writable property gets the same reference or value as the domain object,
            // with no boxing or cloning.
            p.Set(result, value);
            continue;
          }

          // If it is a DomainObject itself, create a new instance of the view adapter and just set it
          if (value is IDomainObject indirectValue)
          {
            // Goes through BoxInternal so an object boxed elsewhere in the graph yields the same
            // adapter.
            var childResult = BoxInternal(indirectValue, boxingContext, factoryProvider);
            p.Set(result, childResult);

            continue;
          }

          // Create a new instance of the collection and box each item
          if (value != null)
          {
            if (m.IsList)
            {
              // A new List<T> is built from the property's generic arguments (for IList<IFoo>, a
              // List<IFoo>), so the adapter never shares a list instance with the domain object.
              var list = (IList)CloneFactory.Default.CreateInstance(m.ListType.Value);

              if (value is IEnumerable c)
              {
                foreach (var item in c)
                {
                  list.Add(BoxValue(item, boxingContext, factoryProvider));
                }
              }

              p.Set(result, list);
              continue;
            }

            if (m.IsDictionary)
            {
              // Built as Dictionary<TKey, TValue> from the property's generic arguments and filled
              // with boxed keys and values.
              var dict = (IDictionary)CloneFactory.Default.CreateInstance(m.DictionaryType.Value);

              if (value is IDictionary c)
              {
                foreach (DictionaryEntry item in c)
                {
                  var key = BoxValue(item.Key, boxingContext, factoryProvider);
                  var targetValue = BoxValue(item.Value, boxingContext, factoryProvider);
                  dict.Add(key, targetValue);
                }
              }

              p.Set(result, dict);
              continue;
            }

            if (m.IsArray)
            {
              // The array is copied shallowly; only object and domain-object element types get
              // each element replaced by its boxed value. A writable property flagged only as a
              // collection is not handled here and falls through to the steps below.
              var elementType = p.PropertyType.GetElementType();
              var sourceArray = (Array)value;
              var newArray = (Array)sourceArray.Clone();

              if (
                (elementType == typeof(object))
                || typeof(IDomainObject).IsAssignableFrom(elementType))
              {
                for (var i = 0; i < sourceArray.Length; i++)
                {
                  newArray.SetValue(BoxValue(sourceArray.GetValue(i), boxingContext, factoryProvider), i);
                }
              }

              p.Set(result, newArray);
              continue;
            }
          }

          // Simply copy value if it is a value type or string
          if (
            (p.PropertyType.IsPrimitive)
            || p.PropertyType.IsValueType
            || (p.PropertyType == typeof(string)))
          {
            //////////////////////////////////////////////////////////////////////
            p.Set(result, value);

            continue;
            //////////////////////////////////////////////////////////////////////
          }

          // Clone mutable structures to avoid shared references
          if (
            (m.IEquatableType.Value.IsInstanceOfType(value)))
          {
            //////////////////////////////////////////////////////////////////////
            var clone = value.Clone<object>();
            // A null value never matches IsInstanceOfType, so null reaches the plain Set below.
            // The test uses IEquatable of the declared property type, so a value implementing
            // IEquatable only for a base type is passed through uncloned.
            p.Set(result, clone);

            continue;
            //////////////////////////////////////////////////////////////////////
          }

          // No clone required, just pass value
          //////////////////////////////////////////////////////////////////////
          p.Set(result, value);
          //////////////////////////////////////////////////////////////////////
        }

        // Assigned after the properties are copied and before FinalizeBoxing; an adapter returned
        // from BoxingMap keeps the context it already has.
        result.BoxingContext = (BoxingContext)boxingContext;

        (result as ISproutDomainViewModelExtended)?.FinalizeBoxing();

        return result;
      }
      finally
      {
        // Restores the IsNotifying value the adapter had before copying, and pops BoxingStack even
        // when copying throws.
        result.IsNotifying = isNotifying;
        ((BoxingContext)boxingContext).BoxingStack.Pop();
      }
    }

    /// <remarks>
    /// - <see cref="bool"/>, <see cref="short"/>, <see cref="int"/>, <see cref="long"/>, <see cref="float"/>, <see cref="double"/>,  <see cref="sbyte"/>, <see cref="byte"/>, <see cref="ushort"/>, <see cref="uint"/>, <see cref="ulong"/>,<see cref="char"/> -> value types, copy "by value"
    /// - <see cref="IDomainObject"/> -> create a new box of the required type
    /// - <see cref="string"/>  ->  "isImmutable",  copy "by reference" (share the same reference)
    /// - <see cref="IEquatable{T}"/>  ->  "isMutable", copy "by value", by creating a new (clone) object
    /// - other -> we pass it "as it is", a POCO object.
    /// </remarks>
    private static object BoxValue(
      object unboxedObject,
      object boxingContext,
      Func<Type, IDomainObject, Func<Type, IDomainObject, BoxingContext, ISproutDomainViewModel>> factoryProvider)
    {
      // Domain objects go through BoxInternal so they share the context's maps. Unlike the
      // property path in BoxInternal, the IEquatable test uses the runtime type: a Money item in a
      // List<object> that implements IEquatable<Money> is cloned, while one implementing only
      // IEquatable<Base> is returned as is.
      if (unboxedObject is null)
      {
        return null;
      }

      if (unboxedObject is IDomainObject id)
      {
        return BoxInternal(id, boxingContext, factoryProvider);
      }

      var type = unboxedObject.GetType();
      var defaultPassThroughTypeCode =
        (type.IsPrimitive)
        || type.IsValueType
        || (type == typeof(string));

      if (defaultPassThroughTypeCode)
      {
        return unboxedObject;
      }

      if (EquatableTypeCache.GetOrAdd(type, t => typeof(IEquatable<>).MakeGenericType(t)).IsInstanceOfType(unboxedObject))
      {
        return unboxedObject.Clone<object>();
      }

      return unboxedObject;
    }

    private static void CommitInternal(
      object committed,
      IDictionary<IdentityPair, bool?> comparedPairs,
      Dictionary<Pair<Type>, bool> clonePredicateResultCache,
      object viewModelObject)
    {
      // The visited set stops revisits, so shared adapters and cycles are committed once. An
      // adapter still pointing at its original object first goes through PrepareCommit, so writes
      // land in clones and the original graph stays unchanged. If the adapter already deep-equals
      // its boxed object nothing is written and FinalizeCommitting is not called; comparedPairs
      // caches comparisons across the walk.
      var viewModel = (ISproutDomainViewModel)viewModelObject;

      if (!((HashSet<object>)committed).Add(viewModel))
      {
        return;
      }

      if (viewModel.OriginalObject == viewModel.BoxedObject)
      {
        PrepareCommit(clonePredicateResultCache, viewModel);
      }

      // Modified objects have to be cloned
      if (DomainObject.AreDomainObjectsDeepEqual(comparedPairs, viewModel, viewModel.BoxedObject, null))
        return;

      // Commit children first
      foreach (var metadataProperty in GetPropertyMetadata(viewModel))
      {
        var p = metadataProperty.Value;
        var value = p.Get(viewModel);
        // The target value is read from the boxed object only when needed. A read-only property is
        // skipped unless it is a list, dictionary or collection whose target instance already
        // exists and can be refilled.
        var targetValue = new FastLazy<object>(() => p.Get(viewModel.BoxedObject));

        // If property is not writable,
        // process next property unless it references
        // an existing list, dictionary or collection
        if (!p.IsWritable && (targetValue.Value is null || !(metadataProperty.IsList || metadataProperty.IsDictionary || metadataProperty.IsCollection)))
          continue;

        // Adapter values are committed first so their boxed object is final before it is assigned
        // to the parent.
        var isViewModelType = value is ISproutDomainViewModel;

        // For write-able properties of non collection and dictionary types
        if (isViewModelType)
        {
          // Use underlying box
          CommitInternal(committed, comparedPairs, clonePredicateResultCache, value);
          var domainObject = ((ISproutDomainViewModel)value).BoxedObject;
          p.Set(viewModel.BoxedObject, domainObject);

          continue;
        }

        // The target list is reused after clearing unless the property is writable and the target
        // is null, in which case a new List<T> is created and assigned after filling. For example,
        // [vmA, 5] becomes [vmA.BoxedObject, 5] once vmA has been committed.
        if (value is not null && metadataProperty.IsList)
        {
          bool hasToSetProperty = false;
          IList targetList;
          if (p.IsWritable && targetValue.Value is null)
          {
            hasToSetProperty = true;
            targetList = (IList)CloneFactory.Default.CreateInstance(metadataProperty.ListType.Value);
          }
          else
          {
            targetList = (IList)targetValue.Value;
            targetList.Clear();
          }

          var list = value as IEnumerable;
          if (list is not null)
          {
            foreach (var item in list)
            {
              if (item is ISproutDomainViewModel vm)
              {
                CommitInternal(committed, comparedPairs, clonePredicateResultCache, vm);
                targetList.Add(vm.BoxedObject);
              }
              else
              {
                targetList.Add(item);
              }
            }
          }

          if (hasToSetProperty)
          {
            p.Set(viewModel.BoxedObject, targetList);
          }
        }
        else if (value is not null && metadataProperty.IsDictionary)
        {
          // Same rule as lists, with keys and values each unwrapped after committing any adapter
          // among them.
          bool hasToSetProperty = false;
          IDictionary targetDict;
          if (p.IsWritable && targetValue.Value is null)
          {
            hasToSetProperty = true;
            targetDict = (IDictionary)CloneFactory.Default.CreateInstance(metadataProperty.DictionaryType.Value);
          }
          else
          {
            targetDict = (IDictionary)targetValue.Value;
            targetDict.Clear();
          }

          var dict = value as IDictionary;
          if (dict is not null)
          {
            foreach (DictionaryEntry entry in dict)
            {
              object key;
              if (entry.Key is ISproutDomainViewModel keyvm)
              {
                CommitInternal(committed, comparedPairs, clonePredicateResultCache, keyvm);
                key = keyvm.BoxedObject;
              }
              else
              {
                key = entry.Key;
              }

              object value1;
              if (entry.Value is ISproutDomainViewModel valuevm)
              {
                CommitInternal(committed, comparedPairs, clonePredicateResultCache, valuevm);
                value1 = valuevm.BoxedObject;
              }
              else
              {
                value1 = entry.Value;
              }

              targetDict.Add(key, value1);
            }
          }

          if (hasToSetProperty)
          {
            p.Set(viewModel.BoxedObject, targetDict);
          }
        }

        else if (value is not null && metadataProperty.IsCollection)
        {
          // Collections that are neither lists nor dictionaries are rebuilt through their add and
          // clear delegates.
          CommitCollection(p, targetValue.Value, committed, comparedPairs, clonePredicateResultCache, value, viewModel);

        }
        else
        {
          // Update
          var v = p.Get(viewModel);
          // Every other value, including null for list, dictionary or collection properties, is
          // copied as is from the adapter to the boxed object with no cloning.
          p.Set(viewModel.BoxedObject, v);
          continue;
        }
      }

      // Commit self
      (viewModel as ISproutDomainViewModelExtended)?.FinalizeCommitting(viewModel.BoxedObject);
    }

    /// <summary>
    /// The existing target collection is cleared and refilled when the property is read-only or
    /// already has one; otherwise a new instance of the declared property type is created, filled
    /// and then assigned. Adapter items are committed and replaced by their boxed objects.
    /// </summary>
    private static void CommitCollection(IPropertyMetadata p, object targetValue, object committed, IDictionary<IdentityPair, bool?> comparedPairs, Dictionary<Pair<Type>, bool> clonePredicateResultCache, object value, ISproutDomainViewModel viewModel)
    {
      Action<object, object> add = null;
      Action<object> clear = null;

      DelegateFactory.GetCollectionAddAndClearMethods(p.PropertyType, ref add, ref clear);

      object newCollection;
      bool needsSet = false;

      // We only need to create a new instance of the collection if the property is writable and the target value is null
      if (!p.IsWritable || targetValue is not null)
      {
        newCollection = targetValue;
        clear(newCollection);
      }
      else
      {
        needsSet = true;
        newCollection = CloneFactory.Default.CreateInstance(p.PropertyType);
      }

      var collection = value as IEnumerable;
      if (collection is not null)
      {
        foreach (var item in collection)
        {
          if (item is ISproutDomainViewModel vm)
          {
            CommitInternal(committed, comparedPairs, clonePredicateResultCache, vm);
            add(newCollection, vm.BoxedObject);
          }
          else
          {
            add(newCollection, item);
          }
        }
      }

      if (needsSet)
      {
        p.Set(viewModel.BoxedObject, newCollection);
      }
    }

    /// <summary>
    /// The constructor argument type is BareType when it is set and fits the object, otherwise
    /// DomType. Constructors are cached by adapter type only, so the argument type chosen on the
    /// first call for an adapter type is kept for later calls.
    /// </summary>
    private static ISproutDomainViewModel CreateInstance(Type viewModelType, object simpleObject, object boxingContext)
    {
      var metadata = ((IMetadataProvider)simpleObject).Metadata;
      var type =
        metadata.BareType is { } && metadata.BareType.IsInstanceOfType(simpleObject)
          ? metadata.BareType
          : metadata.DomType;

      return (ISproutDomainViewModel)Constructors.GetOrAdd(viewModelType, t => DelegateFactory.CreateConstructor(t, type)).Invoke(simpleObject);
    }

    /// <remarks>
    /// This method is pretty much scenario dependent, it would be possible to move it to an extension point, e.g. <see cref="FactoryProvider"/> as virtual method.
    /// </remarks>
    private static Type GetBoxedType(object simpleObject) => TypeMetadataProvider.Instance.GetBoxedType(simpleObject.GetType());

    /// <summary>
    /// Works for domain objects and adapters alike through IMetadataProvider; for an adapter,
    /// Metadata comes from its boxed object's runtime type, so the same property list is applied to
    /// both sides.
    /// </summary>
    private static IEnumerable<PropertyMetadata> GetPropertyMetadata(object obj)
    {
      return PropertyMetadataCache.GetOrAdd(
        ((IMetadataProvider)obj).Metadata,
        metadata => metadata.Properties.Values.Select(p => new PropertyMetadata(p)).ToList());
    }

    /// <summary>
    /// Accepts an adapter that derives from this class or an aggregated adapter that exposes one;
    /// anything else throws InvalidCastException.
    /// </summary>
    private static DomainViewModelBase GetDomainViewModelBase(object viewmodel)
    {
      return (
        viewmodel as DomainViewModelBase
          ?? (viewmodel as IAggregatedDomainViewModel)?.DomainViewModel) ?? throw new InvalidCastException(Resources.DomainViewModelBaseInvalidCast);
    }

    /// <summary>
    /// Depth-first search over the given properties, optionally filtered by the property predicate:
    /// a value of type T that passes the value predicate, or any T when none is given, ends the
    /// search with true. Unseen metadata providers, whether direct values or IList items, are
    /// searched recursively with the same predicates; dictionaries and non-list enumerables are not
    /// looked into.
    /// </summary>
    private static bool HasItemsOfTypeInternal<T>(
        IEnumerable<IPropertyMetadata> properties,
        Func<IPropertyMetadata, bool> propertyMetadataPredicate,
        Func<T, bool> predicate,
        object target,
        HashSet<IMetadataProvider> set)
    {
      foreach (var pm in propertyMetadataPredicate is { }
        ? properties.Where(propertyMetadataPredicate)
        : properties)
      {
        var value = pm.Get(target);
        if (value is T t)
        {
          if (predicate is null || predicate(t))
          {
            return true;
          }
        }

        if (value is IMetadataProvider mp)
        {
          if (set.Add(mp) && HasItemsOfTypeInternal(mp.Metadata.Properties.Values, propertyMetadataPredicate, predicate, mp, set))
          {
            return true;
          }
        }
        else if (value is IList list)
        {
          foreach (var item in list)
          {
            // Nested list items are tracked in set, so each one is visited at most once and cyclic
            // graphs terminate; direct property values are tracked the same way.
            if (item is IMetadataProvider { } providerItem)
            {
              if (set.Add(providerItem) && HasItemsOfTypeInternal(providerItem.Metadata.Properties.Values, propertyMetadataPredicate, predicate, providerItem, set))
              {
                return true;
              }
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Rules come from the adapter's metadata; BoxInternal passes the BoxingContext as the second
    /// argument, so the cast requires it to implement IValidationAggregator.
    /// </summary>
    private static void AddMetadataValidationRules(object metadataProvider, object validationAggregator)
    {
      foreach (var r in MetadataValidation.GetRules((IMetadataProvider)metadataProvider))
      {
        ((IValidationAggregator)validationAggregator).ValidationContext.ValidationRules.Add(r);
      }
    }

    /// <summary>
    /// CloneMap is seeded with earlier committed pairs so objects already cloned map to their
    /// existing clones instead of new copies. Ignored properties are grouped into interface type
    /// and the set of their property types.
    /// </summary>
    private static void PrepareCommit(Dictionary<Pair<Type>, bool> clonePredicateResultCache, object viewModel)
    {
      var viewModelBase = GetDomainViewModelBase(viewModel);
      var cloningContext = new CloningContext { CloneStack = new Stack<object>() };

      var committedMap = viewModelBase.BoxingContext.CommittedMap;

      foreach (var mapping in committedMap)
      {
        cloningContext.CloneMap.Add(mapping.Key, mapping.Value);
      }

      // If ignored properties are available,
      // set up a clone predicate to skip the ignored values and
      // keep the original value.
      var ignoredProperties = viewModelBase.BoxingContext.IgnoredProperties
        .GroupBy(p => p.InterfaceType, p => p.PropertyType)
        .ToDictionary(g => g.Key, g => g.ToHashSet());

      if (ignoredProperties.Count > 0)
      {
        // The top-level object is always cloned. For a child, the predicate is false when the
        // parent type on the clone stack is assignable to an ignored property's interface and the
        // child's type to that property's type; it matches by type, so any ICustomer child of an
        // IOrder is affected once an ICustomer property on IOrder is ignored. Results are cached
        // per type pair for this commit.
        cloningContext.ClonePredicate =
          (ctx, obj) => ctx.CloneStack.Count == 0
            ? true
            : clonePredicateResultCache.GetOrAdd(new Pair<Type>(ctx.CloneStack.Peek().GetType(), obj.GetType()), p =>
            {
              foreach (var x in ignoredProperties)
              {
                if (x.Key.IsAssignableFrom(p.First))
                {
                  foreach (var v in x.Value)
                  {
                    if (v.IsAssignableFrom(p.Second))
                    {
                      return false;
                    }
                  }
                }
              }

              return true;
            });
      }

      // Only the CloneMap filled during cloning is used afterwards; the returned clone is
      // discarded.
      CloneFactory.Default.Clone<IDomainObject>(cloningContext, viewModelBase.boxedObject);

      // Collect the cloned domain objects

      var clonedDomainObjects = new List<KeyValuePair<object, object>>(cloningContext.CloneMap.Count);
      // Non-domain objects cloned along the way are dropped; only domain objects can have
      // adapters.
      foreach (var mapping in cloningContext.CloneMap)
      {
        if (mapping.Key is IDomainObject)
        {
          clonedDomainObjects.Add(mapping);
        }
      }

      // Update dictionaries

      var boxingMap = viewModelBase.BoxingContext.BoxingMap;
      var cloneMap = viewModelBase.BoxingContext.CloneMap;

      // Each cloned object that has an adapter in this context is repointed: originalObject takes
      // the old boxed object and boxedObject the clone, and the pair goes into CommittedMap and
      // the clone into CloneMap. Adapters already committed, or clones already mapped, are left
      // alone. The fields are written directly, bypassing the BoxedObject setter that would clear
      // originalObject.
      foreach (var mapping in clonedDomainObjects)
      {
        if (boxingMap.TryGetValue((IDomainObject)mapping.Key, out var vm))
        {
          var vmb = GetDomainViewModelBase(vm);
          var newObject = (IDomainObject)mapping.Value;

          if (vmb.originalObject is null || !committedMap.ContainsKey(vmb.originalObject))
          {
            if (!cloneMap.ContainsKey(newObject))
            {
              vmb.originalObject = vmb.boxedObject;
              vmb.boxedObject = newObject;
              committedMap.Add(vmb.originalObject, newObject);
              cloneMap.Add(newObject, vm);
            }
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Represents the metadata of a property with information on which interfaces
    /// the property is implementing (e.g. ICollection&lt;&gt;).
    /// </summary>
    private struct PropertyMetadata
    {
      /// <summary>
      /// The wrapped property metadata used for Get and Set; the flags below are computed once from
      /// it in the constructor.
      /// </summary>
      internal readonly IPropertyMetadata Value;

      internal readonly bool IsList;

      internal readonly bool IsDictionary;

      internal readonly bool IsCollection;

      internal readonly bool IsArray;

      /// <summary>
      /// Null when the property is not a list; otherwise List&lt;&gt; of the property's generic
      /// arguments, built only on first use.
      /// </summary>
      internal readonly FastLazy<Type> ListType;

      internal readonly FastLazy<Type> DictionaryType;

      internal readonly FastLazy<Type> IEquatableType;

      internal PropertyMetadata(IPropertyMetadata value)
      {
        this.Value = value;
        this.IsList = value.IsList();
        this.IsDictionary = value.IsDictionary();
        this.IsCollection = value.IsCollection();
        this.IsArray = value.IsArray;

        this.ListType = !this.IsList
          ? null
          : new FastLazy<Type>(() => typeof(List<>).MakeGenericType(value.PropertyType.GetGenericArguments()));

        // Unlike ListType, the Dictionary<,> type is built as soon as the struct is created,
        // because the MakeGenericType call is evaluated as the constructor argument.
        this.DictionaryType = !this.IsDictionary
          ? null
          : new FastLazy<Type>(typeof(Dictionary<,>).MakeGenericType(value.PropertyType.GetGenericArguments()));

        // Built eagerly for every property as IEquatable of the declared property type;
        // BoxInternal uses it to decide whether a reference value is cloned.
        this.IEquatableType = new FastLazy<Type>(typeof(IEquatable<>).MakeGenericType(value.PropertyType));
      }
    }
  }
}
