/*
 * Resolves the text shown in a block attribute for a surveyed point. The DataContext overload only
 * passes on that context's ordinate and transformation-set providers. The main overload builds a
 * position for the point and reads the point's first code instance and its code info. It then
 * finds the attribute definition whose tag matches and picks content by the attribute's content
 * kind, falling back to the definition's default text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Defines a retriever of block attribute contents.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "This class will have implementations")]
    public abstract class BlockAttributeProvider
    {
        /// <summary>
        /// Gets the content for the specified attribute and source point.
        /// </summary>
        public static string GetAttributeContent(DataContext context, IBlockAttribute attribute, ITechnicalPoint sourcePoint, CodeInfoFactory codeInfoFactory, IUnitSettings unitSettings)
        {
            return GetAttributeContent(context.OrdinateProvider, context.TransformationSetProvider, attribute, sourcePoint, codeInfoFactory, unitSettings);
        }

        /// <summary>
        /// Gets the content for the specified attribute and source point.
        /// </summary>
        public static string GetAttributeContent(OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider, IBlockAttribute attribute, ITechnicalPoint sourcePoint, CodeInfoFactory codeInfoFactory, IUnitSettings unitSettings)
        {
            ExtendedPosition position = new ExtendedPosition(sourcePoint, ordinateProvider, transformationSetProvider);

            // First() throws if the point has no code instances, and any later instances are
            // ignored.
            ICodeInstance codeInstance = sourcePoint.AbstractPoint.CodeInstances.First();
            string codeId = codeInstance.CodeId;
            CodeInfo codeInfo = codeInfoFactory.GetCodeInfo(sourcePoint.AbstractPoint, codeId);

            // Only the code's first block reference is searched, with an ordinal, case-sensitive
            // tag match; the result is null when there is no block reference, no definitions or no
            // match.
            IBlockAttributeDefinition attributeDefinition = codeInfo.Code.BlockReferences.FirstOrDefault()?.Block.AttributeDefinitions?.FirstOrDefault(cw => string.Equals(cw.Tag, attribute.Tag));

            // A missing definition yields null before any content kind is looked at, so even the
            // Code kind returns nothing.
            if (attributeDefinition == null) return null;

            switch (attribute.ContentKind)
            {
                case BlockAttributeContentKind.Code:
                   return codeId;

                case BlockAttributeContentKind.Northing:
                   // Northing, easting and height are all formatted with the distance unit and
                   // precision from the unit settings.
                   return new Distance(position.Northing).ToString(unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);

                case BlockAttributeContentKind.Easting:
                   return new Distance(position.Easting).ToString(unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);

                case BlockAttributeContentKind.PointIdentifier:
                   return sourcePoint.PointId();

                case BlockAttributeContentKind.OrthometricHeight:
                   return new Distance(position.OrthometricHeight).ToString(unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision);

                case BlockAttributeContentKind.MappedCodeContent:
                {
                    string attributeContent = CodeInstance.GetAttributeValue(attribute.MappedCodeAttribute, codeInfo.Code, codeInstance);

                    // An undefined mapped value breaks out of the switch so the default is used
                    // instead.
                    if (CodeInstance.IsAttributeValueDefined(attributeContent)) return attributeContent;

                    break;
                }
            }

            // Kinds the switch does not handle end up here too; an empty default becomes null.
            if (string.IsNullOrEmpty(attributeDefinition.Default)) return null;

            return attributeDefinition.Default;
        }
    }
}
