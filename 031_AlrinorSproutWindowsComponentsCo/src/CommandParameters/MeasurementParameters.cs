/*
 * Turns a value array into measurement command parameters. Convert reads an IDocumentContext from
 * the first value and can take a sequence from the second, wrapping each item it can in an
 * ObjectProvider<IMeasurement>. The static Converter exposes Convert through a lazily created
 * GenericOneWayConverter. It hides the base class's Converter, so reading Converter on this class
 * gives a converter bound to this class's Convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class MeasurementParameters : GenericCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        private readonly List<ObjectProvider<IMeasurement>> measurements;

        public MeasurementParameters(IDocumentContext documentContext)
            : this(documentContext, null)
        {
        }

        public MeasurementParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<IMeasurement>> domainObjectProviders)
            : base(documentContext)
        {
            // The list is always created, so Measurements is never null; it is empty when no
            // providers are given.
            measurements = new List<ObjectProvider<IMeasurement>>();

            if (domainObjectProviders != null)
            {
                measurements.AddRange(domainObjectProviders);
            }
        }

        /// <summary>
        /// Returns a converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        public IEnumerable<ObjectProvider<IMeasurement>> Measurements => measurements;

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
                // A missing or wrongly typed context still yields an object, with a null context,
                // rather than null.
                return new MeasurementParameters(null);
            }

            // documentContext/parameters
            if (count == 1)
            {
                return new MeasurementParameters(documentContext);
            }
            else if (count == 2)
            {
                // collection
                var enumerable = values[1] as IEnumerable<object>;

                if (enumerable is null)
                {
                    return new MeasurementParameters(documentContext);
                }

                // parameters
                var list = enumerable.Select(ObjectProvider<IMeasurement>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();

                if (list.Count != 0)
                {
                    return new MeasurementParameters(documentContext, list);
                }

                return new MeasurementParameters(documentContext);
            }

            // More than two values give null.
            return null;
        }
    }
}
