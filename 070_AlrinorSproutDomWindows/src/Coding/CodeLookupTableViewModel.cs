using System.Collections.Generic;
using System.CodeDom.Compiler;
using System;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Coding
{
  /// <summary>
  /// Represents the view model of a code lookup table.
  /// </summary>
  [MetadataType(typeof(CodeLookupTableMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class CodeLookupTableViewModel : EntityViewModel, ICodeLookupTable, IMetadataProvider, IEquatable<ICodeLookupTable>
  {
    #region Fields
    private List<ICodeTable> codeTables;
    private List<ICodeTable> fieldCodeTables;
    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeLookupTableViewModel"/> class.
    /// </summary>
    public CodeLookupTableViewModel(CodeLookupTable boxedObject)
      : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException("boxedObject");
      }

      BoxedObject = boxedObject;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeLookupTableViewModel"/> class.
    /// </summary>
    protected CodeLookupTableViewModel()
    {
      codeTables = new List<ICodeTable>();
    }
    #endregion

    public List<ICodeTable> CodeTables
    {
      get { return codeTables; }
      private set
      {
        if (!Equals(value, codeTables))
        {
          codeTables = value;
          RaisePropertyChangedEvent("CodeTables");
        }
      }
    }

    public List<ICodeTable> FieldCodeTables
    {
      get { return fieldCodeTables; }
      set
      {
        if (!Equals(value, fieldCodeTables))
        {
          fieldCodeTables = value;
          RaisePropertyChangedEvent("FieldCodeTables");
        }
      }
    }

    /// <summary>
    /// Determines whether this table equals another code lookup table.
    /// </summary>
    public bool Equals(ICodeLookupTable other)
    {
      return CodeLookupTableMetadata.AreEqual(this, other);
    }
  }
}
