/*
 * Builds TPSTraverseApplicationParameters from a value array. Convert requires an IDocumentContext
 * as the first value and can take a sequence as the second, wrapping each item it can into an
 * ObjectProvider<TPSTraverseApplication>. The static Converter exposes Convert through a lazily
 * created GenericOneWayConverter that hides the base class's Converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class TPSTraverseApplicationParameters : GenericCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        public TPSTraverseApplicationParameters(IDocumentContext documentContext)
            : this(documentContext, null)
        {
        }

        public TPSTraverseApplicationParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<TPSTraverseApplication>> domainObjectProviders)
            : base(documentContext)
        {
            // The providers are stored as passed, so ObjectProviders is null after the
            // one-argument constructor.
            ObjectProviders = domainObjectProviders;
        }

        /// <summary>
        /// Returns a converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        public IEnumerable<ObjectProvider<TPSTraverseApplication>> ObjectProviders { get; set; }

        private static object Convert(object[] values)
        {
            // count
            var count = values.Length;

            if (count == 0)
            {
                return null;
            }

            // IDocumentContext
            var documentContext = values[0] as IDocumentContext;

            if (documentContext is null)
            {
                // Unlike MeasurementParameters, a first value that is not a context gives null,
                // not an object with a null context.
                return null;
            }

            // documentContext/parameters
            if (count == 1)
            {
                return new TPSTraverseApplicationParameters(documentContext);
            }
            else if (count == 2)
            {
                // collection
                var enumerable = values[1] as IEnumerable<object>;

                // A second value that is not a sequence of reference-type items still gives a
                // context-only result.
                if (enumerable is null)
                {
                    return new TPSTraverseApplicationParameters(documentContext);
                }

                // parameters
                var list = enumerable.Select(ObjectProvider<TPSTraverseApplication>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();

                if (list.Count != 0)
                {
                    return new TPSTraverseApplicationParameters(documentContext, list);
                }

                return new TPSTraverseApplicationParameters(documentContext);
            }

            // More than two values give null.
            return null;
        }
    }
}
