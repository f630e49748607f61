using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Coding
{
  /// <summary>
  /// Set of coded tables.
  /// </summary>
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(CodeLookupTableMetadata))]
  public sealed partial class CodeLookupTable : Entity, ICodeLookupTable, IMetadataProvider, IEquatable< ICodeLookupTable >, IEquatable< CodeLookupTable >
  {
    private static EqualsBuilder<CodeLookupTable> EqualsBuilder;

    private static HashCodeBuilder<CodeLookupTable> HashCodeBuilder;

    #pragma warning disable 169
    #pragma warning disable 414
    [DataMember(Name = "CT")]
    private List< ICodeTable > codeTables;

    [DataMember(Name = "FCT")]
    private List< ICodeTable > fieldCodeTables;

    /// <summary>
    /// Cache of Code instances.
    /// </summary>
    [NonSerialized]
    private Dictionary< ICode, CodeInfo > codeInfos;

    /// <summary>
    /// Cache of dictionaries - per data source the code, code info.
    /// </summary>
    [NonSerialized]
    private Lazy< EntityDictionary< IDataSource, Dictionary< ICode, CodeInfo > > > dataSourceCodeInfos;

    /// <summary>
    /// Default code table.
    /// </summary>
    [DataMember(Name = "D")]
    private ICodeTable @default;
    #pragma warning restore 169
    #pragma warning restore 414

    /// <summary>
    /// List of code tables.
    /// </summary>
    public List< ICodeTable > CodeTables
    {
      get{ return codeTables; }
      private set
      {
        ThrowIfReadOnly();
        codeTables = value;
      }
    }

    /// <summary>
    /// List of field code tables.
    /// </summary>
    public List< ICodeTable > FieldCodeTables
    {
      get{ return fieldCodeTables; }
      set
      {
        ThrowIfReadOnly();
        fieldCodeTables = value;
      }
    }

    /// <summary>
    /// Check equality to another CodeLookupTable.
    /// </summary>
    /// <param name="other">Other CodeLookupTable.</param>
    /// <returns>True if other object represents an identical CodeLookupTable.</returns>
    public bool Equals(CodeLookupTable other)
    {
      if (!base.Equals(other))
        return false;

      return EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Check equality to another object.
    /// </summary>
    /// <param name="obj">Other object.</param>
    /// <returns>True if other object represents an identical instance.</returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as CodeLookupTable);
    }

    /// <inheritdoc />
    public bool Equals(ICodeLookupTable other)
    {
      return CodeLookupTableMetadata.AreEqual(this, other);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }

    /// <summary>
    /// Makes this instance readonly.
    /// </summary>
    /// <returns>This object instance.</returns>
    public CodeLookupTable AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    /// <summary>
    /// Makes this instance read-only and a constants.
    /// </summary>
    /// <returns>This object instance.</returns>
    public CodeLookupTable AsConstant()
    {
      MakeConstant();
      return this;
    }

    public CodeLookupTable(CodeLookupTable other)
        : this()
    {
        this.CloneFrom(other);
    }

    /// <summary>
    /// Create writable copy of the specified read-only instance.
    /// </summary>
    /// <returns>Writable copy of the specified read-only instance.</returns>
    public CodeLookupTable CreateWritableClone()
    {
      return new CodeLookupTable(this);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeLookupTable"/> class.
    /// </summary>
    public CodeLookupTable()
    {
      codeTables = new List< ICodeTable >();
      Initialize();
    }

    /// <inheritdoc />
    public System.Collections.Generic.ICollection< CodeInfo > Codes
    {
      get
      {
        return codeInfos.Values;
      }
    }

    /// <inheritdoc />
    public bool HasCodes
    {
      get
      {
        if ((fieldCodeTables?.WhereNotNull().SelectMany(ct =>ct.CodeGroups).SelectMany(cg => cg.Codes).Any()).GetValueOrDefault())
          return true;

        return codeTables.WhereNotNull().SelectMany(ct =>ct.CodeGroups).SelectMany(cg => cg.Codes).Any();
      }
    }

    /// <summary>
    /// Add field codeTable for specified data source codeTable.
    /// </summary>
    /// <param name="dataSource">Data source for which this code dictionary is provided.</param>
    /// <param name="codeTableBuilder">Builder to create the code table.</param>
    /// <param name="synchronize">Synchronize immediately after adding.</param>
    public void AddFieldCodeTable(IDataSource dataSource, CodeTableBuilder codeTableBuilder, bool synchronize)
    {
      if (dataSource == null)
        throw new ArgumentNullException(SpecificStrings.DataSourceArgumentNullString);
      if (codeTableBuilder == null)
        throw new ArgumentNullException(SpecificStrings.CodeTableBuilderArgumentNullString);

      var codeTable = (CodeTable)codeTableBuilder.Build();
      codeTable.Name = null;
      codeTable.DataSource = dataSource;

      if (fieldCodeTables == null)
        fieldCodeTables = new List< ICodeTable >();
      fieldCodeTables.Add(codeTable);

      if (!synchronize)
        return;

      Synchronize();
    }

    /// <summary>
    /// Synchronize this instance after changes.
    /// </summary>
    public void Synchronize()
    {
      //
      // Cache Code and CodeInfo instances.
      //

      codeInfos.Clear();

      codeTables.WhereNotNull().ForEach(Add);

      if (fieldCodeTables != null)
      {
        var fields = fieldCodeTables;
        fieldCodeTables = new List< ICodeTable >(fields.Count);
        foreach (var ct in fields)
        {
          if (ct == null)
          {
            // Do nothing
          }
          else
          {
            Add(ct);
            fieldCodeTables.Add(ct);
          }
        }
      }

      dataSourceCodeInfos = new Lazy< EntityDictionary< IDataSource, Dictionary< ICode, CodeInfo > > >(() =>
      {
        var result = new EntityDictionary< IDataSource, Dictionary< ICode, CodeInfo > >();
        foreach (var ct in (FieldCodeTables ?? Enumerable.Empty< ICodeTable >()).Where(c => c?.DataSource() != null))
        {
          Dictionary< ICode, CodeInfo > cis;
          if (!result.TryGetValue(ct.DataSource(), out cis))
          {
            result.Add(ct.DataSource(), cis = new Dictionary< ICode, CodeInfo >());
          }

          Add(cis, ct);
        }

        return result;
      });
    }

    /// <summary>
    /// Try get the Code and CodeInfo for the specified IAbstractPoint instance.
    /// </summary>
    /// <param name="abstractPoint">Reference IAbstractPoint instance.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified IAbstractPoint.</returns>
    public bool TryGet(IAbstractPoint abstractPoint, out CodeInfo codeInfo)
    {
      if (abstractPoint == null)
        throw new ArgumentNullException(SpecificStrings.AbstractPointArgumentNullString);

      return TryGet(abstractPoint.CodeInstances, CodeKind.Point, out codeInfo);
    }

    /// <summary>
    /// Try get the Code and CodeInfo for the specified IAbstractPoint instance.
    /// </summary>
    /// <param name="abstractPoint">Reference IAbstractPoint instance.</param>
    /// <param name="predicate">Filter predicate to apply.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified IAbstractPoint.</returns>
    public bool TryGet(IAbstractPoint abstractPoint, Func< CodeInfo, bool > predicate, out CodeInfo codeInfo)
    {
      if (abstractPoint == null)
        throw new ArgumentNullException(SpecificStrings.AbstractPointArgumentNullString);

      return TryGet(abstractPoint.CodeInstances, CodeKind.Point, predicate, out codeInfo);
    }

    /// <summary>
    /// Try get the Code and CodeInfo for the specified IFeature instance.
    /// </summary>
    /// <param name="feature">Feature instance.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified IFeature.</returns>
    public bool TryGet(IFeature feature, out CodeInfo codeInfo)
    {
      if (feature == null)
        throw new ArgumentNullException(SpecificStrings.FeatureArgumentNullString);

      return TryGet(feature.CodeInstances, feature.CodeKind(), out codeInfo);
    }

    /// <summary>
    /// Try get the Code and CodeInfo for the specified coded instance.
    /// </summary>
    /// <param name="codeInstance">Coded instance.</param>
    /// <param name="codeKind">Code kind.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified coded instance.</returns>
    public bool TryGet(ICodeInstance codeInstance, CodeKind codeKind, out CodeInfo codeInfo)
    {
      if (codeInstance == null)
        throw new ArgumentNullException(SpecificStrings.CodeInstanceArgumentNullString);

      return TryGet(codeInstance.CodeId, codeKind, out codeInfo);
    }

    /// <summary>
    /// Try get the Code and CodeInfo for the specified coded instance.
    /// </summary>
    /// <param name="codeInstances">Coded instances.</param>
    /// <param name="codeKind">Code kind.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified coded instance.</returns>
    public bool TryGet(IEnumerable< ICodeInstance > codeInstances, CodeKind codeKind, out CodeInfo codeInfo)
    {
      return TryGet(codeInstances, codeKind, null, out codeInfo);
    }

    /// <summary>
    /// Try get the Code and CodeInfo for the specified coded instance.
    /// </summary>
    /// <param name="codeInstances">Coded instances.</param>
    /// <param name="codeKind">Code kind.</param>
    /// <param name="predicate">Filter predicate to apply.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified coded instance.</returns>
    public bool TryGet(IEnumerable< ICodeInstance > codeInstances, CodeKind codeKind, Func< CodeInfo, bool > predicate, out CodeInfo codeInfo)
    {
      if (codeInstances != null)
      {
        foreach (var ci in codeInstances)
        {
          if (TryGet(ci, codeKind, out codeInfo))
          {
            if (predicate == null)
              return true;
            if (predicate(codeInfo))
              return true;
          }
        }
      }

      codeInfo = null;
      return false;
    }

    /// <summary>
    /// Try get the Code and CodeInfo with the specified ID only.
    /// </summary>
    /// <param name="dataSource">DataSource to get Code and CodeInfo for.</param>
    /// <param name="codeId">Textual ID corresponding.</param>
    /// <param name="codeKind">Code kind.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified codeId.</returns>
    public bool TryGet(IDataSource dataSource, string codeId, CodeKind codeKind, out CodeInfo codeInfo)
    {
      Dictionary< ICode, CodeInfo > cis;
      if (!dataSourceCodeInfos.Value.TryGetValue(dataSource, out cis))
      {
        codeInfo = null;
        return false;
      }

      return TryGet(cis, codeId, codeKind, out codeInfo);
    }

    /// <summary>
    /// Try get the Code and CodeInfo with the specified ID only.
    /// </summary>
    /// <param name="codeId">Textual ID corresponding.</param>
    /// <param name="codeKind">Code kind.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified codeId in the default data source.</returns>
    public bool TryGet(string codeId, CodeKind codeKind, out CodeInfo codeInfo)
    {
      return TryGet(codeInfos, codeId, codeKind, out codeInfo);
    }

    /// <summary>
    /// Try get the value of the attribute by searching the specified coded instance with the specified kind.
    /// </summary>
    /// <param name="codeInstance">Coded instance to search.</param>
    /// <param name="codeKind">Code kind to search.</param>
    /// <param name="attributeName">Attribute name to search for.</param>
    /// <param name="attributeValue">Out value of the attribute encountered first.</param>
    /// <returns>True if attribute value was found, false otherwise.</returns>
    public bool TryGetAttributeValue(ICodeInstance codeInstance, CodeKind codeKind, string attributeName, out object attributeValue)
    {
      attributeValue = null;

      if (codeInstance?.Attributes == null)
        return false;

      if (string.IsNullOrEmpty(attributeName))
        return false;

      if (!codeInstance.Attributes.TryGetValue(attributeName, out attributeValue))
        return false;

      if (TryGet(codeInstance, codeKind, out CodeInfo code) && code.Code?.Attributes != null)
      {
        var attribute = code.Code.Attributes.FirstOrDefault(a => string.Equals(a.Name, attributeName));
        if (codeInstance.TryGetAttributeValue(attribute, out object value))
          attributeValue = value;
      }

      return true;
    }

    internal static void Add(IDictionary< ICode, CodeInfo > codeInfos, ICodeTable codeTable)
    {
      foreach (var cg in codeTable.CodeGroups)
      {
        foreach (var c in cg.Codes)
        {
          codeInfos.TryAdd(c, new CodeInfo(codeTable, cg, c));
        }
      }
    }

    /// <summary>
    /// Try get the Code and CodeInfo with the specified ID only.
    /// </summary>
    /// <param name="codeInfos">Code infos.</param>
    /// <param name="codeId">Textual ID corresponding.</param>
    /// <param name="codeKind">Code kind.</param>
    /// <param name="codeInfo">Out CodeInfo instance.</param>
    /// <returns>True if Code and CodeInfo found for the specified codeId in the default data source.</returns>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    private static bool TryGet(IDictionary< ICode, CodeInfo > codeInfos, string codeId, CodeKind codeKind, out CodeInfo codeInfo)
    {
      if (string.IsNullOrEmpty(codeId))
        throw new ArgumentNullException(SpecificStrings.CodeIdArgumentNullString);

      switch (codeKind)
      {
      case CodeKind.Undefined:
        var c = new Code(codeId);
        foreach (var v in Enum.GetValues(typeof(CodeKind)).Cast< CodeKind >().Where(v => v >= CodeKind.Generic))
        {
          c.CodeKind = v;
          if (codeInfos.TryGetValue(c, out codeInfo))
            return true;
        }

        codeInfo = null;
        return false;

      default:
        if (codeInfos.TryGetValue(new Code(codeId, codeKind), out codeInfo))
          return true;

        if (codeKind == CodeKind.Generic)
          return false;

        return codeInfos.TryGetValue(new Code(codeId, CodeKind.Generic), out codeInfo);
      }
    }

    private void Add(ICodeTable codeTable)
    {
      Add(codeInfos, codeTable);
    }

    static CodeLookupTable()
    {
      EqualsBuilder = new EqualsBuilder< CodeLookupTable >().Compile();
      HashCodeBuilder = new HashCodeBuilder< CodeLookupTable >().Compile();
    }

    [OnDeserialized]
    [SuppressMessage("ReSharper", "ClassCannotBeInstantiated")]
    private void Initialize(StreamingContext context = new StreamingContext())
    {
      codeInfos = new Dictionary< ICode, CodeInfo >(CodeComparer.Instance);
      if (@default != null)
      {
        if (fieldCodeTables == null)
        {
          fieldCodeTables = new List< ICodeTable > { @default };
          @default = null;
        }
      }
    }
  }
}
