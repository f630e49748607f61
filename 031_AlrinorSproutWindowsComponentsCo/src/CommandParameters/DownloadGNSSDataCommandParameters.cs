using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Provider to pass all parameters needed by the DownloadGNSSDataCommand.
    /// </summary>
    public class DownloadGNSSDataCommandParameters : BaseCommandParameters
    {
        /// <summary>
        /// The converter is created lazily on first access and then shared by every binding that
        /// uses it.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        public DownloadGNSSDataCommandParameters(IDocumentContext documentContext)
            : base(documentContext)
        {

        }

        public static object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets the duration which shall be downloaded starting from the current (GNSS) time.
        /// </summary>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// Gets or sets the GNSS download method that shall be used.
        /// </summary>
        public GNSSDownloadMethod GnssDownloadMethod { get; set; }

        /// <summary>
        /// Gets or sets the location which will be used to identify the nearest reference stations
        /// </summary>
        public IPosition Location { get; set; }
        /// <summary>
        /// Determines whether the download tool shall be started after adapter initialization.
        /// </summary>
        public bool StartDownloadTool { get; set; }

        /// <summary>
        /// Gets the start time from which the download shall be started.
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Expects exactly two bound values with the document context first. Any other count, or a
        /// first value that is not a context, returns null instead of throwing, so the command
        /// receives no parameter. The second value is counted but not read, and the properties
        /// below keep their defaults until set.
        /// </summary>
        private static object Convert(object values)
        {
            // The direct cast throws if the binding passes something other than an object array.
            var array = (object[])values;
            if (array.Length != 2)
            {
                return null;
            }

            var documentContext = array[0] as IDocumentContext;

            if (documentContext == null)
            {
                return null;
            }


            return new DownloadGNSSDataCommandParameters(documentContext);
        }
    }
}
