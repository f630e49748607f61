/*
 * Holds ICodeTable property names as nameof constants, so a renamed property updates them at
 * compile time.
 */
namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// The names of the properties of <see cref="ICodeTable"/> that the metadata describes.
    /// </summary>
    public sealed partial class CodeTableMetadata
    {
        private const string Created = nameof(ICodeTable.Created);
        private const string DefaultClassification = nameof(ICodeTable.DefaultClassification);
        private const string Name = nameof(ICodeTable.Name);
        private const string Description = nameof(ICodeTable.Description);
        /// <summary>
        /// Constant names need not match their values: IsCreatorOf holds Creator, and the Has names
        /// hold the plural collection properties.
        /// </summary>
        private const string IsCreatorOf = nameof(ICodeTable.Creator);
        private const string HasCodeGroup = nameof(ICodeTable.CodeGroups);
        private const string HasLayer = nameof(ICodeTable.Layers);
        private const string HasGenericDecorator = nameof(ICodeTable.Blocks);
        private const string HasLineStyle = nameof(ICodeTable.LineStyles);
    }
}
