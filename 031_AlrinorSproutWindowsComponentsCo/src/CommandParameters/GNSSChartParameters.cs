/*
 * Gathers the GNSS results a chart uses: a required kernel result, an optional processing result
 * and an optional parent kernel result, with the document context held by the base class. The
 * date-time format is not stored; it is read from the document's current GNSS settings each time
 * the property is read.
 */
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class GNSSChartParameters : BaseCommandParameters
    {
        public DateTimeFormat DateTimeFormat
        {
            get
            {
                // Any link in this chain may be null. A missing context, settings object, current
                // settings or format gives DateTimeFormat.Default instead of an exception.
                GNSSSettings gnssSettings = DocumentContext?.GNSSSettings?.Current;
                if (gnssSettings?.DateTimeFormat == null)
                {
                    return DateTimeFormat.Default;
                }

                return gnssSettings.DateTimeFormat;
            }
        }

        public IGNSSKernelResult GNSSKernelResult
        {
            get;
            private set;
        }

        public IGNSSProcessingResult GNSSProcessingResult
        {
            get;
            private set;
        }

        public IGNSSKernelResult ParentGNSSKernelResult
        {
            get;
            private set;
        }

        public GNSSChartParameters(IDocumentContext documentContext, IGNSSProcessingResult gnssProcessingResult, IGNSSKernelResult gnssKernelResult)
            : this(documentContext, gnssProcessingResult, gnssKernelResult, null)
        {
        }

        public GNSSChartParameters(IDocumentContext documentContext, IGNSSProcessingResult gnssProcessingResult, IGNSSKernelResult gnssKernelResult, IGNSSKernelResult parentGNSSKernelResult)
            : base(documentContext)
        {
            GNSSProcessingResult = gnssProcessingResult;
            ParentGNSSKernelResult = parentGNSSKernelResult;
            // Only the kernel result is required, and passing null throws. The processing and
            // parent results may be null, and the shorter constructor always passes null for the
            // parent.
            GNSSKernelResult = gnssKernelResult ?? throw new ArgumentNullException("Must pass a valid GNSS Kernel Result");
        }
    }
}
