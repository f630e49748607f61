/*
 * Helpers for loading GML data into a catalog: they give a feature a random style, attach a data
 * source to an entity before storing it, and store entities while registering their codes in a
 * code group. When no code is passed in, codes are built from the first code instance of each
 * technical point or feature entity and merged by name. Then they are added to the group, one per
 * name and kind, before the entities are stored. TryGetSrsCode reads the trailing digits of a
 * string as an integer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Gml.Base
{
    /// <summary>
    /// Provides a set of static extensions and properties for use in the library.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Returns a FeatureStyle with a randomly chosen non-transparent stroke color and its inverted color as shading color.
        /// </summary>
        /// <returns>A FeatureStyle with a random non-transparent stroke color and the inverted shading color.</returns>
        internal static FeatureStyle GetFeatureStyle()
        {
            // Transparent colors are left out, so the stroke never draws invisibly and the
            // inverted shading is taken from a visible color.
            List<PredefinedColor> colors = PredefinedColor.Colors.Where(p => !p.Color.IsTransparent()).ToList();

            System.Random rnd = new System.Random();
            // Next(colors.Count) returns an index from 0 to Count - 1, so each remaining
            // predefined color is equally likely.
            PredefinedColor color = colors.ElementAtOrDefault(rnd.Next(colors.Count));

            FeatureStyle featureStyle = new FeatureStyle
                {
                    StrokeColor = color.Color,
                    ShadingColor = color.Color.Invert()
                };

            return featureStyle;
        }

        /// <summary>
        /// Assigns the data source to an entity and puts it into the catalog.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="this"> The ICatalogOperationsUnit instance.</param>
        /// <param name="dataSource">Reference to the data source to associated with the <paramref name="entity">entity</paramref>.</param>
        /// <param name="entity">Entity to put into the catalog.</param>
        /// <param name="overwrite">If true, overwrite an equal entity in the catalog.</param>
        internal static void Put<T>(this ICatalogOperationUnit @this, object dataSource, T entity, bool overwrite = false)
            where T: Groupable
        {
            // The cast throws if dataSource is not an IDataSource, and then the entity is not
            // stored.
            entity.DataSource = (IDataSource)dataSource;
            @this.Put(entity, overwrite);
        }

        internal static void Put<TEntity>(this ICatalogOperationUnit catalogOperationUnit, IEnumerable<Entity> entities, ICodeGroup codeGroup, Code code) where TEntity : class, IEntity
        {
            List<Code> codes = new List<Code>();
            if (code != null)
                codes.Add(code);

            List<TEntity> items = entities.OfType<TEntity>().ToList();
            // Entities that are not of type TEntity are dropped; if none remain, nothing is stored
            // and the code group is not touched.
            if (items.Count <= 0) 
                return;

            if (codeGroup != null)
            {
                // A code passed in takes precedence, and the short-circuit then skips TryGetCodes.
                // Otherwise codes are gathered from the entities, and if none are found the group
                // is left as it is.
                if (codes.Count > 0 || TryGetCodes(items, out codes))
                {
                    // The match is on the exact type, so a subtype of TechnicalPoint or
                    // FeatureEntity gets CodeKind.None.
                    CodeKind codeKind = ToCodeKind(typeof(TEntity));
                    foreach (Code newCode in codes)
                    {
                        // Two codes count as one only if both the name (case-sensitive) and the
                        // kind match. The same name under a different kind is added as a separate
                        // entry.
                        bool found = codeGroup.Codes.Any(c => string.Equals(c.Name, newCode.Name) && c.CodeKind == codeKind);
                        if (!found)
                        {
                            // A writable clone is stored, so setting the kind does not change the
                            // code given by the caller or built from the entities.
                            Code copy = newCode.CreateWritableClone();
                            copy.CodeKind = codeKind;
                            codeGroup.Codes.Add(copy);
                        }
                    }
                }
            }
            // Overwrite is false, so entities the catalog already treats as equal are not
            // replaced.
            catalogOperationUnit.Put(items, false);
        }

        private static ICodeAttribute CreateCodeAttribute(string codeAttributeName, object codeAttributeValue)
        {
            if (!string.IsNullOrEmpty(codeAttributeName))
            {
                // Values that are not string, int or double give None, and no attribute is made
                // for them.
                CodeAttributeType codeAttributeType = ToCodeAttributeType(codeAttributeValue);
                if (codeAttributeType != CodeAttributeType.None)
                {
                    return new CodeAttribute(codeAttributeName, codeAttributeType);
                }
            }
            return null;
        }

        private static Code GetCode<TEntity>(TEntity item) where TEntity : class, IEntity
        {
            ICodeInstance codeInstance = GetCodeInstance(item);
            // A code is built only if the first code instance has at least one attribute; entities
            // without one add nothing to the merged codes.
            if (codeInstance?.Attributes == null || codeInstance.Attributes.Count == 0)
            {
                return null;
            }

            Code code = new Code(codeInstance.CodeId);
            foreach (KeyValuePair<string, object> codeAttribute in codeInstance.Attributes)
            {
                // Attributes with an empty name or an unsupported value type give null, and
                // AddIfNotNull leaves them out.
                code.Attributes.AddIfNotNull(CreateCodeAttribute(codeAttribute.Key, codeAttribute.Value));
            }
            return code;
        }

        private static ICodeInstance GetCodeInstance<TEntity>(TEntity item) where TEntity : class, IEntity
        {
            switch (item)
            {
                // For a technical point, the codes are read from the abstract point behind it. If
                // that point or its code instances are null, no case matches and null is returned.
                case TechnicalPoint technicalPoint when technicalPoint.AbstractPoint is { } abstractPoint && abstractPoint.CodeInstances is { } ci:
                    return ci.FirstOrDefault();

                case FeatureEntity featureEntity when featureEntity.CodeInstances is { } ci:
                    return ci.FirstOrDefault();
            }

            return null;
        }
        
        private static CodeAttributeType ToCodeAttributeType(object value)
        {
            // Code attributes are string, int or double
            if (value is string) return CodeAttributeType.Text;
            if(value is int) return CodeAttributeType.Int;
            if (value is double) return CodeAttributeType.Real;
            return CodeAttributeType.None;
        }

        private static CodeKind ToCodeKind(System.Type type)
        {
            if (type == typeof(TechnicalPoint))return CodeKind.Point;
            if (type == typeof(FeatureEntity)) return CodeKind.Feature;
            return CodeKind.None;
        }

        private static bool TryGetCodes<TEntity>(IEnumerable<TEntity> items, out List<Code> codes) where TEntity : class, IEntity
        {
            codes = new List<Code>();
            Dictionary<string, Code> dictionary = new Dictionary<string, Code>();
            foreach (TEntity item in items)
            {
                Code code = GetCode(item);
                if (code != null)
                {
                    // Codes with the same name are merged into the first one met, which keeps its
                    // place in the list. For example, if one entity gives "A" with attribute x and
                    // a later one gives "A" with x and y, only y is added.
                    if (dictionary.TryGetValue(code.Name, out Code codeExists))
                    {
                        foreach (ICodeAttribute codeAttribute in code.Attributes)
                        {
                            bool any = codeExists.Attributes.Any(a => string.Equals(a.Name, codeAttribute.Name));
                            if (!any)
                            {
                                codeExists.Attributes.Add(codeAttribute);
                            }
                        }
                    }
                    else
                    {
                        codes.Add(code);
                        dictionary.Add(code.Name, code);
                    }
                }

            }
            return (codes.Count > 0);
        }

        /// <summary>
        /// Extracts the trailing digits of a string value as an integer code.
        /// </summary>
        /// <param name="value">The value to test</param>
        /// <param name="srsCode">The integer value to be extracted.</param>
        internal static bool TryGetSrsCode(this object value, out int srsCode)
        {
            srsCode = int.MinValue;
            // A null value is cast without error and returns false, leaving srsCode at
            // int.MinValue. A value that is not a string throws InvalidCastException.
            if (!string.IsNullOrEmpty((string)value))
            {
                int i = ((string)value).Length - 1;
                // Scans back from the end while the characters are numeric. For "ABC:123", the
                // scan stops at ':' (index 3) and Substring(4) parses to 123.
                while (i >= 0)
                {
                    if (!char.IsNumber(((string)value)[i])) break;
                    i--;
                }
                // If the value ends in a non-digit, the substring is empty and parsing fails.
                // Parsing also fails if the digits overflow an int. In both cases the method
                // returns false and srsCode is set to 0.
                return int.TryParse(((string)value).Substring(i + 1), out srsCode);
            }
            return false;
        }
    }
}
