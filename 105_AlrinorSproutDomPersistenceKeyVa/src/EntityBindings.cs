#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;

using Cyvovan;
using Cyvovan.Persistence;


#endregion

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
  /// <summary>
  /// Base class for our entity bindings.
  /// </summary>
  internal abstract partial class EntityBindings
  {
    #region Public Methods

    public abstract PersistenceConfiguration GetPersistenceConfiguration(string path);

    #endregion

    #region Public Properties

    public HashSet<Type> RegisteredEntityTypes
    {
      get
      { return entityTypes; }
    }

    #endregion

    #region Protected Methods

    protected static bool IsValidEntityType(Type type)
    {
      // Only concrete Entity-derived types qualify; interfaces and abstract classes are rejected.
      if (!typeof(Alrinor.Sprout.Model.Entity).IsAssignableFrom(type) ||
          type.IsAbstract)
      {
        return false;
      }

      return true;
    }

    protected static void ReviewScanSpec(Table table, ScanSpec scanSpec)
    {
      // Only scans with no row keys and no row intervals are narrowed; a scan that already selects
      // rows is left unchanged.
      if (scanSpec.RowCount == 0 && scanSpec.RowIntervalCount == 0)
      {
        scanSpec.AddRowInterval(ExcludeBlobs);
      }
    }

    /// <summary>
    /// Creates a default <see cref="Configuration"/>.
    /// <para>Its binding will enforce strict static table and column binding.</para>
    /// <para>
    /// In 64bit processes its <see cref="Cyvovan.MutatorSpec"/> uses a queued
    /// chunked mutator with a chunk size of 32 MB.
    /// </para>
    /// </summary>
    /// <returns>The default configuration.</returns>
    protected PersistenceConfiguration GetDefaultPersistenceConfiguration()
    {
      var config = new PersistenceConfiguration { UseAsyncTableScanner = false };

      // 32-bit processes keep the configuration's default mutator spec.
      if (Environment.Is64BitProcess)
      {
        config.MutatorSpec = new MutatorSpec(MutatorKind.Chunked)
                             {
                               Queued = true,
                               MaxChunkSize = 32 << 20,
                               FlushEachChunk = false,
                               Capacity = 1 << 20
                             };
      }

      var binding = config.Binding;
      // With all four strict flags set, a type must have an explicit table and column binding to
      // be stored.
      binding.StrictExplicitTableBinding = true;
      binding.StrictExplicitColumnBinding = true;
      binding.StrictStaticTableBinding = true;
      binding.StrictStaticColumnBinding = true;

      return config;
    }

    protected void RegisterEntityType(Type type)
    {
      // Registers the given type and all of its base types below Entity.
      while (type != null && type != typeof(Alrinor.Sprout.Model.Entity))
      {
        entityTypes.Add(type);
        type = type.BaseType;
      }
    }

    #endregion

    #region Protected Fields

    protected static readonly object SyncRoot = new object();

    #endregion

    #region Constructors

    protected EntityBindings()
    {
      entityTypes = new HashSet<Type>();
    }

    #endregion

    #region Class Methods

    static EntityBindings()
    {
      ExcludeBlobs = new RowInterval(
        null,
        true,
        Convert.ToChar(127).ToString(CultureInfo.InvariantCulture),
        false);
    }

    #endregion

    #region Private Fields

    /// <summary>
    /// Upper bound of an unfiltered scan: row keys from the start up to, but not including, a key
    /// made of the single character 127, so rows whose keys sort at or above it are skipped.
    /// </summary>
    private static readonly RowInterval ExcludeBlobs;
    private readonly HashSet<Type> entityTypes;

    #endregion

    #region Class Definitions

    /// <summary>Table binding to be used for all queries on our tables.</summary>
    protected sealed class TableBinding : ITableBinding
    {
      #region Public Constructors

      public TableBinding(string tableName)
      {
        // An empty name is rejected as well as null, both with ArgumentNullException.
        if (string.IsNullOrEmpty(tableName))
        {
          throw new ArgumentNullException(nameof(tableName));
        }

        this.tableName = tableName;
      }

      #endregion

      #region ITableBinding Members

      public string Namespace
      {
        // Always null, so the table name is used without a namespace.
        get
        { return null; }
      }

      public string TableName
      {
        get
        { return tableName; }
      }

      #endregion

      #region Private Fields

      private readonly string tableName;

      #endregion
    }

    #endregion
  }
}
