/*
 * Carries a document context together with the GNSS reference station whose properties are to be
 * edited, and offers a converter that builds such an instance from a two-element array. The
 * constructor rejects a null station, while Convert returns null instead of throwing when the
 * array has the wrong length or the wrong element types.
 */
using System;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Defines all parameters needed to edit the GNSS reference station properties
    /// </summary>
    public sealed class GNSSReferenceStationParameters : GenericCommandParameters
    {
        /// <summary>
        /// Lazy creates the converter once, on the first read of Converter, and its default
        /// initialization is thread-safe.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
        private readonly IGNSSReferenceStation gnssReferenceStation;

        public GNSSReferenceStationParameters(IDocumentContext documentContext, IGNSSReferenceStation station) : base(documentContext)
        {
            if (station == null)
            {
                throw new ArgumentNullException("station");
            }

            this.gnssReferenceStation = station;
        }

        public static object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets the GNSS reference station whose properties shall be edited.
        /// </summary>
        public IGNSSReferenceStation GNSSReferenceStation
        {
            get { return this.gnssReferenceStation; }
        }

        private static object Convert(object values)
        {
            // The direct cast throws InvalidCastException if values is not an object array; only
            // the length and element checks below return null.
            var array = (object[])values;

            if (array.Length != 2)
            {
                return null;
            }

            var documentContext= array[0] as IDocumentContext;

            if (documentContext == null)
            {
                return null;
            }

            var station = array[1] as IGNSSReferenceStation;

            if (station == null)
            {
                return null;
            }

            return new GNSSReferenceStationParameters(documentContext, station);
        }
    }
}
