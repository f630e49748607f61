/*
 * Builds TPSMeasureForesightApplicationParameters from a value array. Convert requires an
 * IDocumentContext as the first value. A second value is kept as the ObjectReference only when it
 * is an IObjectReference whose types fit. The static Converter exposes Convert through a lazily
 * created GenericOneWayConverter that hides the base class's Converter. ObjectReference can also
 * be set after construction.
 */
using System;
using System.Windows;

using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class TPSMeasureForesightApplicationParameters : GenericCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        private IObjectReference objectReference;

        public TPSMeasureForesightApplicationParameters(IDocumentContext documentContext)
            : this(documentContext, null)
        {
        }

        public TPSMeasureForesightApplicationParameters(IDocumentContext documentContext, IObjectReference objectReference)
            : base(documentContext)
        {
            ObjectReference = objectReference;
        }

        /// <summary>
        /// Returns a converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter => ConverterField.Value;

        public IObjectReference ObjectReference
        {
            get => objectReference;

            set => objectReference = value;
        }

        private static object Convert(object[] values)
        {
            // count
            var count = values.Length;

            // documentContext/parameters
            if (count == 0)
            {
                return null;
            }
            else if (count == 1)
            {
                // IDocumentContext
                var documentContext = values[0] as IDocumentContext;

                // With one value, anything other than an IDocumentContext gives null.
                if (documentContext is not null)
                {
                    return new TPSMeasureForesightApplicationParameters(documentContext);
                }
            }
            else if (count == 2)
            {
                // documentContext
                var documentContext = values[0] as IDocumentContext;

                if (documentContext is not null)
                {
                    // reference
                    var reference = values[1] as IObjectReference;

                    // parameters
                    if ((reference is not null) &&
                        typeof(TPSTraverseApplication).IsAssignableFrom(reference.RootType) &&
                        typeof(ITPSMeasureForesightApplication).IsAssignableFrom(reference.LeafType))
                    {
                        return new TPSMeasureForesightApplicationParameters(documentContext, reference);
                    }

                    return new TPSMeasureForesightApplicationParameters(documentContext);
                }
            }

            // A first value that is not an IDocumentContext gives null, and so does any count
            // above two.
            return null;
        }
    }
}
