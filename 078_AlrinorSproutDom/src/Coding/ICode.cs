using PropertyChanged;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using DateTime = System.DateTime;
using TimeSpan = System.TimeSpan;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom.Coding
{
    using MetadataType = Coding.CodeMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICode : IMetadataProvider, System.IEquatable<ICode>
    {
        /// <summary>
        /// Code name to be used. Is unique in the group.
        /// </summary>
        String Name
        {
            get;
            set;
        }
        /// <summary>
        /// Code description to be used.
        /// </summary>
        String Description
        {
            get;
            set;
        }
        /// <summary>
        /// Unique identifier for this code. Maybe there is an allowed string length limit.
        /// But must be unique at least in the group.
        /// </summary>
        String QuickCode
        {
            get;
            set;
        }
        /// <summary>
        /// Type of code. Important for <see cref="Topology"/>.
        /// </summary>
        CodeKind CodeKind
        {
            get;
            set;
        }
        /// <summary>
        /// Attribute for verfying stringable behavior.
        /// </summary>
        StringableCode StringableCode
        {
            get;
            set;
        }
        /// <summary>
        /// Include object created by this code in surface
        /// </summary>
        bool IncludeInSurface
        {
            get;
            set;
        }
        /// <summary>
        /// Includes object as breakline if it is included in surface
        /// </summary>
        bool BreaklineInSurface
        {
            get;
            set;
        }
        /// <summary>
        /// Style source to be used: Global, feature, layer (TKPS: Interpretation)
        /// </summary>
        FeatureStyleSource StyleSource
        {
            get;
            set;
        }
        /// <summary>
        /// Style defintion for drawings. Not used for 3D.  
        /// </summary>
        IFeatureStyle Style
        {
            get;
            set;
        }
        /// <summary>
        /// Layer destination of features.
        /// </summary>
        ILayer Layer
        {
            get;
            set;
        }
        /// <summary>
        /// Block references to be used.
        /// </summary>
        List<IBlockReference> BlockReferences
        {
            get;
        }
        /// <summary>
        /// Attribute definition of code
        /// </summary>
        List<ICodeAttribute> Attributes
        {
            get;
        }
    }
}

namespace Alrinor.Sprout.Dom.Coding
{
    using MetadataType = Coding.CodeAttributeMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICodeAttribute : IMetadataProvider, System.IEquatable<ICodeAttribute>
    {
        /// <summary>
        /// The name of attribute, which can be unique in given attribute list.
        /// </summary>
        string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Description of attribute.
        /// </summary>
        string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Attribute kind. Must be mandatory to ensure writing.
        /// </summary>
        CodeAttributeKind AttributeKind
        {
            get;
            set;
        }
        /// <summary>
        /// Attribute type, which describes the value type and defines the input dialog.
        /// </summary>
        CodeAttributeType AttributeType
        {
            get;
            set;
        }
        /// <summary>
        /// Attribute value physical quantity, which defines unit dimension
        /// </summary>
        CodeAttributePhysicalQuantity PhysicalQuantity
        {
            get;
            set;
        }
        /// <summary>
        /// If the physical quantity is defined, the measure must defined
        /// for the preferred value representation.
        /// </summary>
        MeasureBase Measure
        {
            get;
            set;
        }
        /// <summary>
        /// It the value region range or choicelist.
        /// </summary>
        CodeAttributeRegion ValueRegion
        {
            get;
            set;
        }
        /// <summary>
        /// Default value for creating an attribut value instance.
        /// </summary>
        object DefaultValue
        {
            get;
            set;
        }
        /// <summary>
        /// Minimum value of the range. Null of not defined.
        /// </summary>
        object RangeFrom
        {
            get;
            set;
        }
        /// <summary>
        /// Maximum value of of the range. Null if not defined
        /// </summary>
        object RangeTo
        {
            get;
            set;
        }
        /// <summary>
        /// List of choices. Null if not defined.
        /// </summary>
        List<object> Choicelist
        {
            get;
            set;
        }
    }
}

namespace Alrinor.Sprout.Dom.Coding
{
    using MetadataType = Coding.CodeGroupMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICodeGroup : IMetadataProvider, System.IEquatable<ICodeGroup>
    {
        /// <summary>
        /// Code group name which is unique in coding dictionary
        /// </summary>
        string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Definition of ActionFlags according to enum CodeGroupFlags
        /// </summary>
        CodeGroupFlags CodeGroupFlags
        {
            get;
            set;
        }
        /// <summary>
        /// Description of code group
        /// </summary>
        string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Flag if code group is activated in instrument
        /// </summary>
        bool ActivatedOnInstrument
        {
            get;
            set;
        }
        /// <summary>
        /// Style source to be used: Global, feature, layer (TKPS: Interpretation)
        /// </summary>
        FeatureStyleSource StyleSource
        {
            get;
            set;
        }
        /// <summary>
        /// Style definition for drawings. Not used for 3D.  
        /// </summary>
        IFeatureStyle Style
        {
            get;
            set;
        }
        /// <summary>
        /// Layer to be used if feature style source is Feature or layer
        /// </summary>
        ILayer Layer
        {
            get;
            set;
        }
        /// <summary>
        /// List of codes included in code group
        /// </summary>
        List<ICode> Codes
        {
            get;
        }
    }
}

namespace Alrinor.Sprout.Dom.Coding
{
    using MetadataType = Coding.CodeInstanceMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICodeInstance : IMetadataProvider, System.IEquatable<ICodeInstance>
    {
        /// <summary>
        /// Definition of code that should be associated with this observation.
        /// </summary>
        string CodeId
        {
            get;
            set;
        }
        /// <summary>
        /// Provenance information of the survey data.
        /// </summary>
        IDataSource DataSource
        {
            get;
            set;
        }
        /// <summary>
        /// Values of attributes associated with this instance.
        /// </summary>
        IDictionary<string, object> Attributes
        {
            get;
            set;
        }
    }
}

namespace Alrinor.Sprout.Dom.Coding
{
    using MetadataType = Coding.CodeLookupTableMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICodeLookupTable : IMetadataProvider, System.IEquatable<ICodeLookupTable>
    {
        /// <summary>
        /// List of code table
        /// </summary>
        List<ICodeTable> CodeTables
        {
            get;
        }
        /// <summary>
        /// List of field code tables, which can be used.
        /// </summary>
        List<ICodeTable> FieldCodeTables
        {
            get;
            set;
        }
    }
}

namespace Alrinor.Sprout.Dom.Coding
{
    using MetadataType = Coding.CodeTableMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface ICodeTable : IMetadataProvider, System.IEquatable<ICodeTable>
    {
        /// <summary>
        /// Date and time of initial creation of this table
        /// </summary>
        DateTime Created
        {
            get;
            set;
        }
        /// <summary>
        /// Classification attribute of code table (representation of coding model in instrument)
        /// </summary>
        string DefaultClassification
        {
            get;
            set;
        }
        /// <summary>
        /// Name of coding model (unique in CodeLookupTable)
        /// </summary>
        string Name
        {
            get;
            set;
        }
        /// <summary>
        /// Description of coding model
        /// </summary>
        string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Creator of coding model (e.g. Contractor, mapping provider...)
        /// </summary>
        IContact Creator
        {
            get;
            set;
        }
        /// <summary>
        /// The list of code group.
        /// </summary>
        List<ICodeGroup> CodeGroups
        {
            get;
        }
        /// <summary>
        /// The list of layer.
        /// </summary>
        List<ILayer> Layers
        {
            get;
        }
        /// <summary>
        /// The list of block.
        /// </summary>
        List<IBlock> Blocks
        {
            get;
        }
        /// <summary>
        /// The list of line style.
        /// </summary>
        List<ILineStyle> LineStyles
        {
            get;
        }
    }
}

namespace Alrinor.Sprout.Dom.Coding
{
    using MetadataType = Coding.FreeCodeMetadata;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(MetadataType))]
    public interface IFreeCode : IMetadataProvider, System.IEquatable<IFreeCode>
    {
        /// <summary>
        /// The date and time the code instances where captured. Do not confound with the observation date and time in the contained observations.
        /// </summary>
        DateTime DateTime
        {
            get;
            set;
        }
        /// <summary>
        /// The Time offset to UTC since the re-designed Sprout Time is local date and time!!
        /// and not UTC time anymore.
        /// </summary>
        TimeSpan TimeOffset
        {
            get;
            set;
        }
        /// <summary>
        /// The collection of code instances.
        /// </summary>
        List<ICodeInstance> CodeInstances
        {
            get;
            set;
        }
    }
}
