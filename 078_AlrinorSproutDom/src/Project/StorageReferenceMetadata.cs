namespace Alrinor.Sprout.Dom.Project;

using System.Collections.Generic;
using System.Linq.Expressions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

/// <summary>Data object for storage reference metadata.</summary>
/// <remarks>Generated code, do not modify!</remarks>
[System.Serializable, System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class StorageReferenceMetadata: MetadataObject
{
    /// <summary>Model properties, lazy-initialized.</summary>
    private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties;
    /// <summary>Static property equality builder.</summary>
    private static EqualsBuilder<IStorageReference> EqualsBuilder;

    static StorageReferenceMetadata()
    {
        properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        EqualsBuilder = new EqualsBuilder<IStorageReference>().Include(a => a.ConnectionString).Compile();
    }

    /// <summary>Gets a dictionary of model properties indexed by name.</summary>
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    /// <summary>Gets the associated DOM type.</summary>
    public override System.Type DomType => typeof(StorageReference);

    /// <summary>Gets the associated interface type.</summary>
    public override System.Type InterfaceType => typeof(IStorageReference);

    /// <summary>Indicates whether a and b are equal, recursing if required.</summary>
    /// <param name="a">Maybe null</param>
    /// <param name="b">Maybe null</param>
    /// <returns>true if equal</returns>
    public static bool AreEqual(IStorageReference? a, IStorageReference? b)
    {
        return EqualsBuilder.AreInterfaceEqual(a, b);
    }

    /// <inheritdoc cref="AreEqual"/>
    public override bool AreInterfaceEqual(object? a, object? b)
    {
        // An argument that is not an IStorageReference becomes null here, so it is compared as
        // null rather than raising an error.
        return AreEqual(a as IStorageReference, b as IStorageReference);
    }

    /// <summary>Create a dictionary of properties.</summary>
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
        // The keys come from nameof, so renaming the member renames the key as well.
        return new Dictionary<string, IPropertyMetadata>
        {
            // 0: relativePath
            {
                nameof(StorageReference.ConnectionString),
                new PropertyMetadata<IStorageReference, string>
                (
                    nameof(StorageReference.ConnectionString), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty,
                    false
                )
            }
        };
    }

    /// <summary>Initializes a new instance of the <see cref="StorageReferenceMetadata"/> class.</summary>
    public StorageReferenceMetadata()
    {
        // Static fields are filled in by the first constructor call, so AreEqual and Properties
        // must not be used before any instance exists.
        if (properties is null)
        {
            // Lazy defers building the dictionary until Properties is first read; the default Lazy
            // mode makes that build happen at most once across threads.
            properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        if (EqualsBuilder is null)
        {
            // Built once, from the first instance created; later instances reuse it. The
            // expression list fixes which members take part in equality, here only relativePath,
            // so two references with the same path compare equal whatever else differs.
            EqualsBuilder = new EqualsBuilder<IStorageReference>(this, new Expression<System.Func<IStorageReference, object>>[]
            {
                // 0: relativePath
                x => x.ConnectionString
            });
        }
    }
}
