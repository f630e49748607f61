namespace Alrinor.Sprout.Dom.Coding
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Measures;
  using Alrinor.Sprout.Utility;
  
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable]
  public sealed class CodeLookupTableMetadata : MetadataObject
  {
    
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    
    private static EqualsBuilder<ICodeLookupTable> EqualsBuilder;
    
    static CodeLookupTableMetadata() {
      EqualsBuilder = new EqualsBuilder<ICodeLookupTable>().Compile();
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }
    
    public override IDictionary<string, IPropertyMetadata> Properties {
      get {
        return properties.Value;
      }
    }
    
    public override Type DomType {
      get {
        return typeof(CodeLookupTable);
      }
    }
    
    public override Type InterfaceType {
      get {
        return typeof(ICodeLookupTable);
      }
    }
    
    public static Boolean AreEqual(ICodeLookupTable a, ICodeLookupTable b) {
      return EqualsBuilder.AreInterfaceEqual(a, b);
    }
    
    public override Boolean AreInterfaceEqual(Object a, Object b) {
      return AreEqual(a as ICodeLookupTable, b as ICodeLookupTable);
    }
    
    private static Dictionary<String, IPropertyMetadata> CreateProperties() {
      return new Dictionary<String, IPropertyMetadata>() {
              {@"CodeTables",
              new PropertyMetadata<ICodeLookupTable, List<ICodeTable>>(
                @"CodeTables",
                default(MeasureBase),
                CheckedConstraints<List<ICodeTable>>.Empty,
                EnforcedConstraints<List<ICodeTable>>.Empty,
                false)
            },
              {@"FieldCodeTables",
              new PropertyMetadata<ICodeLookupTable, List<ICodeTable>>(
                @"FieldCodeTables",
                default(MeasureBase),
                CheckedConstraints<List<ICodeTable>>.Empty,
                EnforcedConstraints<List<ICodeTable>>.Empty,
                false)
            }
      };
    }
  }
}
