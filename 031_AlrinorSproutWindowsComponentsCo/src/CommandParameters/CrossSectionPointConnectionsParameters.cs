/*
 * Builds the parameters for connecting one set of cross-section points to another, bound to a
 * document context. A static converter wraps Convert, which takes an object array whose first
 * entry is the document context. TryConvert splits the remaining entries into a from group and a
 * to group. The constructors copy the given collections into private lists, so each instance keeps
 * its own lists of providers.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
// ReSharper disable RedundantNameQualifier
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Markup;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Workspace;

    public sealed class CrossSectionPointConnectionsParameters : GenericCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new(static () => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Reading the Lazy value here, during static initialization, creates the converter when
        /// the type is initialized rather than on first use of Converter.
        /// </summary>
        private static readonly object ConverterInstance = ConverterField.Value;

        private readonly List<ObjectProvider<ICrossSectionPoint>> fromPoints;

        private readonly List<ObjectProvider<ICrossSectionPoint>> toPoints;

        public CrossSectionPointConnectionsParameters(IDocumentContext documentContext)
            : base(documentContext)
        {
            this.fromPoints = new List<ObjectProvider<ICrossSectionPoint>>();
            this.toPoints = new List<ObjectProvider<ICrossSectionPoint>>();
        }

        public CrossSectionPointConnectionsParameters(
            IDocumentContext documentContext,
            IReadOnlyCollection<ObjectProvider<ICrossSectionPoint>> from,
            IReadOnlyCollection<ObjectProvider<ICrossSectionPoint>> to)
            : this(documentContext)
        {
            // A null or empty collection leaves the matching list empty.
            if (from is not null && from.Count > 0)
            {
                this.fromPoints.AddRange(from);
            }

            if (to is not null && to.Count > 0)
            {
                this.toPoints.AddRange(to);
            }
        }

        public static object Converter => ConverterInstance;

        public IEnumerable<ObjectProvider<ICrossSectionPoint>> FromPoints => this.fromPoints;

        public IEnumerable<ObjectProvider<ICrossSectionPoint>> ToPoints => this.toPoints;

        private static object Convert(object[] values)
        {
            if (values.Length == 0)
            {
                return null;
            }

            var documentContext = values[0] as IDocumentContext;
            if (documentContext is null)
            {
                return null;
            }

            // When neither group holds a point, the result is still an instance with both lists
            // empty, not null.
            if (!TryConvert(values.Skip(1).ToArray(), out var from, out var to))
            {
                return new CrossSectionPointConnectionsParameters(documentContext);
            }

            return new CrossSectionPointConnectionsParameters(documentContext, from, to);
        }

        /// <summary>
        /// Any entry that is neither a point provider nor a sequence of them, null included, acts
        /// as a separator that switches filling from the from list to the to list. For example,
        /// [p1, p2, "x", p3] gives from {p1, p2} and to {p3}.
        /// </summary>
        private static bool TryConvert(
            IEnumerable<object> values,
            out List<ObjectProvider<ICrossSectionPoint>> from,
            out List<ObjectProvider<ICrossSectionPoint>> to)
        {
            from = new List<ObjectProvider<ICrossSectionPoint>>();
            to = new List<ObjectProvider<ICrossSectionPoint>>();
            var group = 0;

            foreach (var value in values)
            {
                // After a second separator, group is 2, and the scan stops at the next entry, so
                // everything past that separator is ignored.
                if (group > 1)
                {
                    break;
                }

                if (value is ObjectProvider<ICrossSectionPoint> objectProvider)
                {
                    if (group == 0)
                    {
                        from.Add(objectProvider);
                    }
                    else
                    {
                        to.Add(objectProvider);
                    }

                    continue;
                }

                if (value is IEnumerable<ObjectProvider<ICrossSectionPoint>> objectProviders)
                {
                    if (group == 0)
                    {
                        from.AddRange(objectProviders);
                    }
                    else
                    {
                        to.AddRange(objectProviders);
                    }

                    continue;
                }

                group++;
            }

            // True when either list has a point, so points may be present on only one side.
            return from.Count > 0 || to.Count > 0;
        }
    }
}
